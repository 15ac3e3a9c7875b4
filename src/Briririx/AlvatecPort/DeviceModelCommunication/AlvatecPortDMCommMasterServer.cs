/*
 * Adapts the generic device-model master server to the ALVATEC port. Each transaction entry
 * becomes an FmsRead or FmsWrite transaction, chosen from a type stored on its transaction and
 * stamped with the request id and a running reference number. Each response is checked against the
 * request id and reference of its device transaction. Error responses become an
 * FFCommunicationException with a localized text, and read responses are parsed into values. Open
 * parameters whose context names a COM port become Modbus open parameters, the matching close
 * parameters are derived from the same context, and response parameters pass through unchanged.
 */
using System;
using System.Collections.Specialized;
using PrireLin.Components.FFDMComm;
using PrireLin.Components.FFDMComm.Transactions;
using PrireLin.Frameworks.Communication;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using Briririx.Services;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Implementation.Application.UserInteraction.MessagingService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

namespace Briririx.AlvatecPort.DeviceModelCommunication
{
	public class AlvatecPortDMCommMasterServer : DMCommMasterServer
	{
		/// <summary>
		/// Key under which PrepareTransactionTypes stores the transaction class and
		/// TransactionEntries2DeviceTransactions reads it back.
		/// </summary>
		private const string TypeKey = "type";

		private readonly IResourceManager _resourceManager;

		/// <summary>
		/// Running reference handed to each created device transaction, starting at 1 and shared by
		/// all calls on this instance; responses must carry the same reference as their request.
		/// </summary>
		protected UInt32 _reference = 1;

		/// <summary>
		/// Der Konstruktor ruft den Konstruktor der Basisklasse auf.
		/// </summary>
		/// <param name="sequenceDomain"> sequence domain</param>
        /// <param name="resourceManager"> Resource manager to retrieve good strings</param>
        /// <param name="lowPriorityTransactionsPerCycle"> numer of low priority transaction per cycle</param>
		/// <param name="transactionErrorUI"> a transaction error user interaction</param>
		public AlvatecPortDMCommMasterServer(string sequenceDomain, IResourceManager resourceManager, int lowPriorityTransactionsPerCycle, ITransactionErrorUserInteraction transactionErrorUI)
			: base(sequenceDomain, 1, lowPriorityTransactionsPerCycle, transactionErrorUI)
		{
			// Used to look up the text of FF error responses in ProcessTransactionResponse.
			_resourceManager = resourceManager;
			Initialize(FmsDeviceCommunication.Create());
		}


		/// <summary>
		/// Hilfsmethode zum Erzeugen der Pointerliste 't._types'
		/// </summary>
		/// <param name="t">eine Transaction, für die die Listen erzeigt werden.<see cref="Transaction"/></param>
		protected override void PrepareTransactionTypes(Transaction t)
		{
			// A fresh dictionary replaces any earlier one; read maps to FmsRead, write to
			// FmsWrite, and a transaction that is neither is left with an empty dictionary.
			t._types = new HybridDictionary();
			if (t.IsRead)  t._types.Add(TypeKey, typeof(FmsRead));
			else if (t.IsWrite) t._types.Add(TypeKey, typeof(FmsWrite));
		}

		protected override DeviceTransactionBase[] TransactionEntries2DeviceTransactions(TransactionEntry[] transactions, int transactionId)
		{
			// One slot per entry in the same order, so deviceTransBases[i] belongs to
			// transactions[i].
			var deviceTransBases = new DeviceTransactionBase[transactions.Length];

			for (int i = 0; i < transactions.Length; i++)
			{
				var t = transactions[i];
				DbC.Assert(this, t != null, "TransactionEntries2DeviceTransactions: TransactionEntry is null");

				FFTransaction devTrans = null;
				// The type comes from the dictionary that PrepareTransactionTypes filled for the
				// entry's transaction.
				var type = (Type) t.Transaction._types[TypeKey];
				try
				{
					// CreateInstance needs a constructor on the stored type that takes the entry
					// and the reference; the post-increment gives, for example, three entries
					// starting at 5 the references 5, 6 and 7 and leaves 8. All entries of one
					// call share transactionId.
					devTrans = (FFTransaction) Activator.CreateInstance(type, t, _reference++);
					devTrans.RequestId = transactionId;
				}
				catch (Exception e)
				{
					// devTrans stays null here, so if DbC.Fail returns, the slot for this entry is
					// null.
					DbC.Fail(this, e.Message, e);
				}

				deviceTransBases[i] = devTrans;
			}
			return deviceTransBases;
		}

	    protected override CoDIAException ProcessTransactionResponse(int requestId, TransactionResponseBase transactionResponse, DeviceTransactionBase devTrans,
            out CoDIAValue[] values)
        {
			LogTrace.Trace(this, "ExecuteTransactionResponse");

			var devTransaction = (FFTransaction) devTrans;

			Log.Debug(this, "Processing FFResponse: " + transactionResponse + "; matching to FFTransaction: " + devTransaction.TransactionRequest);
			// Responses must arrive in request order: both the request id and the reference have
			// to match the device transaction they are paired with.
			DbC.Assert(this, devTransaction.RequestId == requestId, "wrong transaction response order: Got request ID " + requestId + " instead of " + devTransaction.RequestId);
			DbC.Assert(this, devTransaction.TransactionRequest.Reference == transactionResponse.Reference, "wrong reference response order: Got reference " +
				transactionResponse.Reference + " instead of " + devTransaction.TransactionRequest.Reference);
            LogTrace.Trace(this, "Response for Transaction " + devTransaction.CommRequest.Transaction.id);
            values = null;
			// Stays Success unless the response is an FF error.
			var exc = CoDIAException.Success;
            // An error response is handled first whatever the direction, and values stays null.
            if (transactionResponse is FFErrorResponse)
            {
                var errorResponse = transactionResponse as FFErrorResponse;
                // ErrorDescription is used as the resource key for the message text.
                exc = new FFCommunicationException(_resourceManager.GetString(errorResponse.ErrorDescription), errorResponse.ErrorClass, errorResponse.ErrorCode);
            }
            else if (devTransaction.CommRequest.Direction == TransactionEntry.TransactionDirection.Read)
            {
                try
                {
                    values = devTransaction.GetResponseValues(transactionResponse);
                }
                catch (Exception e)
                {
                    DbC.Fail(this, "Exception while parsing response for request: " + devTransaction.TransactionRequest + "; Response: " + transactionResponse, e);
                }

                DbC.Assert(this, values != null, "no response?");
            }
            return exc;
        }

	    /// <summary>
	    /// A device model that opens by itself hands its port (the context entry of its COM port)
	    /// and the connect type (and Modbus address) of its open parameters: the comm server opens
	    /// that port of the ALVATEC with them.
	    /// </summary>
	    protected override OpenRequestParameters ConvertOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters parameters)
	    {
	        // Without a context, or without a StringDataObject under the COM port key, the base
	        // conversion is used.
	        var port = parameters.Context == null ? null : parameters.Context["AlvatecPort.ComPort"] as PrireLin.Frameworks.DataObjects.StringDataObject;
	        if (port == null)
	            return base.ConvertOpenRequestParameters(parameters);
	        // Missing address or connect type default to 0, so a context with a port and address 7
	        // only yields Modbus parameters (port, 7, 0).
	        var address = parameters.Context["Adm.ModbusAddress"] as U8Value;
	        var connectType = parameters.Context["Adm.ModbusConnectType"] as U32Value;
	        return new Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusOpenRequestParameters(port.Value,
	            address == null ? (byte)0 : address.Value, connectType == null ? 0u : connectType.Value);
	    }

	    /// <summary>
	    /// A device model that opened by itself (and hands no close parameters of its own) closes
	    /// the port it opened.
	    /// </summary>
	    protected override CloseRequestParameters CreateCloseRequestParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
	    {
	        // Reusing ConvertOpenRequestParameters makes the close name the same port and address
	        // as the open; a null input, or a base conversion that is not Modbus, gives no close
	        // parameters.
	        var open = openParameters == null ? null : ConvertOpenRequestParameters(openParameters) as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusOpenRequestParameters;
	        return open == null ? null : new Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusCloseRequestParameters(open.ComPortName, open.ModbusAddress);
	    }

	    /// <summary>
	    /// Returns the response parameters unchanged; the request, result and handle are not used.
	    /// </summary>
	    public override OpenResponseParameters ConvertOpenResponseParameters(
	        OpenRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle,
	        OpenResponseParameters responseParameters) =>  responseParameters;

	    /// <summary>
	    /// Returns the close response parameters unchanged.
	    /// </summary>
	    public override CloseResponseParameters ConvertCloseResponseParameters(
	        CloseRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle,
	        CloseResponseParameters responseParameters) => responseParameters;

	    public override AbortRequestParameters ConvertAbortRequestParameters(DeviceModelCommunicationAbortRequestParameters parameters)
	    {
	        DbC.Fail(this, "Not implemented");
	        return null;
	    }

	    /// <summary>
	    /// Returns the abort response parameters unchanged.
	    /// </summary>
	    public override AbortResponseParameters ConvertAbortResponseParameters(
	        AbortRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle,
	        AbortResponseParameters responseParameters) =>  responseParameters;

	}
}
