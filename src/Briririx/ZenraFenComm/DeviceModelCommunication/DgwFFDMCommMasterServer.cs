using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;

using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;

namespace Briririx.ZenraFenComm.DeviceModelCommunication
{
    /// <summary>
    /// Master server for this gateway. Only open, close and abort-request conversions pass values
    /// through. All device transaction handling ends in a contract failure.
    /// </summary>
    public class DgwFFDMCommMasterServer : DMCommMasterServer
    {
        /// <summary>
        /// The output forwarder queue size is fixed at 1, so at most one forwarded output is held
        /// at a time.
        /// </summary>
        public DgwFFDMCommMasterServer(string sequenceDomain, ITransactionErrorUserInteraction transactionErrorUI) : base(sequenceDomain, 1 /*default OutputForwarderQ-size*/, transactionErrorUI)
        {}

        /// <summary>
        /// Every transaction preparation path fails here, so cyclic or acyclic device transactions
        /// cannot run through this server.
        /// </summary>
        protected override void PrepareTransactionTypes(Transaction t)
        {
            DbC.Fail(this, "DMComm is not implemented for ZENRAFEN Comm, yet");
        }

        protected override DeviceTransactionBase[] TransactionEntries2DeviceTransactions(TransactionEntry[] transactions, int transactionId)
        {
            DbC.Fail(this, "DMComm is not implemented for ZENRAFEN Comm, yet");
            // This is reached only if the contract failure does not throw. Callers then receive
            // null rather than an array.
            return null;
        }

        protected override CoDIAException ProcessTransactionResponse(int requestId, TransactionResponseBase transactionResponse, DeviceTransactionBase devTrans, out CoDIAValue[] values)
        {
            // The out parameter must be assigned before the failure, because C# requires it on
            // every return path.
            values = null;

            DbC.Fail(this, "DMComm is not implemented for ZENRAFEN Comm, yet");
            return null;
        }


        #region Static conversion functions for Response Parameters

        /// <summary>
        /// Implementation of abstract Communication Open response conversion
        /// </summary>
        /// <param name="relatedRequestParameters"> the corresponding request parameters</param>
        /// <param name="result">primary result information of the underlying communication open request</param>
        /// <param name="handle">communication endpoint handle as returned by the lower layers</param>
        /// <param name="responseParameters">response parameters that can be converted</param>
        /// <returns>converted response parameters</returns>
        public override OpenResponseParameters ConvertOpenResponseParameters(OpenRequestParameters relatedRequestParameters, CoDIAException result,
                                                                             ConnectionHandle handle, OpenResponseParameters responseParameters)
        {
            // Open responses are passed through unchanged. This keeps FF-specific parameters
            // intact, so the user interaction can read the FF error description from them.
            return(responseParameters);
        }


        /// <summary>
        /// Implementation of abstract Communication Close response conversion
        /// </summary>
        /// <param name="relatedRequestParameters"> the corresponding request parameters</param>
        /// <param name="result">primary result information of the underlying communication close request</param>
        /// <param name="handle">communication endpoint handle as returned by the lower layers</param>
        /// <param name="responseParameters">response parameters that can be converted</param>
        /// <returns>converted response parameters</returns>
        public override CloseResponseParameters ConvertCloseResponseParameters(CloseRequestParameters relatedRequestParameters, CoDIAException result,
                                                                               ConnectionHandle handle, CloseResponseParameters responseParameters)
        {
            // Close responses are also passed through unchanged, with no FF-specific handling.
            return(responseParameters);
        } 

        #endregion


        #region Static conversion functions for AbortRequestParameters and AbortResponseParameters

        /// <summary>
        /// Implementation of abstract Communication Abort request conversion
        /// </summary>
        /// <param name="parameters">abort request parameters that can be converted</param>
        /// <returns>converted request parameters</returns>
        public override AbortRequestParameters ConvertAbortRequestParameters(DeviceModelCommunicationAbortRequestParameters parameters)
        {
            //Abort parameters don't need any conversion at all.
            return (parameters);
        }

        /// <summary>
        /// Implementation of abstract Communication Abort response conversion
        /// </summary>
        /// <param name="relatedRequestParameters"> the corresponding request parameters</param>
        /// <param name="result">primary result information of the underlying communication abort request</param>
        /// <param name="handle">communication endpoint handle as returned by the lower layers</param>
        /// <param name="responseParameters">response parameters that can be converted</param>
        /// <returns>converted response parameters</returns>
        public override AbortResponseParameters ConvertAbortResponseParameters(AbortRequestParameters relatedRequestParameters, CoDIAException result,
                                                                               ConnectionHandle handle, AbortResponseParameters responseParameters)
        {
            // Unlike abort requests, abort responses hit a contract failure. The pass-through
            // return below is used only if that failure does not throw.
            DbC.Fail(this, "DMComm is not implemented for ZENRAFEN Comm, yet");
            return (responseParameters);
        } 

        #endregion
    

        #region Static helper functions for filling userdefined information

        /// <summary>
        /// No close parameters can be derived from open parameters, so closes that need them will
        /// fail the contract.
        /// </summary>
        protected override CloseRequestParameters CreateCloseRequestParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
        {
            DbC.Fail(this, "DMComm is not implemented for ZENRAFEN Comm, yet");
            return null;
        }

        protected override AbortResponseParameters CreateAbortNotificationParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
        {
           // Abort notifications built from open parameters are likewise unsupported. Null is
           // returned if the contract failure does not throw.
           DbC.Fail(this, "DMComm is not implemented for ZENRAFEN Comm, yet");
            return null;
        } 

        #endregion
    }
}
