#region Using Directives


using BrinoLin.Services.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;

using PrireLin.Services.Application.DataAccess.PrintService;

#endregion

namespace PrireLin.Services.Implementation.Application.DataAccess.PrintService
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
	/// Implementation class for class PrintClient
    /// Class for Client sided implementation of the PrintService service interface
    /// </summary>
	public class PrintClient : StimulusServiceBase
		, IPrintClient
    {
        #region IPrintClient Members

		#region Public Methods

		/// <summary>
		/// Implementation of GetPrintDataResponse
		/// </summary>
        void IPrintClient.GetPrintDataResponse(int requestId,
        	CoDIAException result,
        	PrintTreenode rootNode)
        {
            // The tree root is traced and handed on as it is, even when it is null.
            LogTrace.Method.Enter(this, "GetPrintDataResponse", requestId, result, rootNode);
            PrintClientData.GetPrintDataResponse response = new PrintClientData.GetPrintDataResponse(requestId, result, rootNode);
            // The sequence resumes before the stimulus is marked as finished.
            CoRoutine.ContinueSequence(requestId, response);

            // Ends the stimulus that this response belongs to; it must run once per response, and
            // only after the sequence has been continued.
            StimulusFinished();
        }

		#endregion Public Methods

		#endregion
    }
}
