/*
 * Receives outcome notifications from device model communication sequences and turns them into
 * logs or contract failures. Open responses drive a single flag, so a warning is logged only when
 * an open fails after a success (or at start), and repeats stay silent until an open succeeds
 * again. Transaction responses are checked to match their requests in count; on a mismatch, every
 * request and response is written into the failure message. Conversion failures are only traced,
 * and the messaging and timer setters keep nothing.
 */
using System;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;

using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFenComm.DeviceModelCommunication
{
    public class ZenraFenCommUserInteraction : ITransactionErrorUserInteraction
    {
        /// <summary>
        /// Both setters ignore the server they are given; no messaging or timer state is stored.
        /// </summary>
        public void SetMessagingServer(IMessagingServer server)
        {
        }

        public void SetTimerServer(IModuleTimerServer timerServer)
        {
            
        }

        /// <summary>
        /// Starts true so the first failed open is logged; it then suppresses repeats, e.g.
        /// success, fail (warning), fail (silent), success, fail (warning again).
        /// </summary>
        private bool lastOpenSuccessful = true;

        public void Sequence_OpenResponseReceived(SequenceContext context, CoDIAException result, OpenResponseParameters parameters, OpenRequestParameters relatedRequestParameters)
        {
            //--- Sequence entry ---

            LogTrace.Method.Enter(this, "Sequence_OpenResponseReceived", context, result, parameters, relatedRequestParameters);

            // Only the change from success to failure is logged; a failure while the flag is
            // already false falls through with no action.
            if (result.IsSuccess())

                lastOpenSuccessful = true;

            else if (lastOpenSuccessful)
            {
                string errorDetails;

                // The cast yields null for null or non-FF parameters, which selects the generic
                // text below instead of the FF error description.
                FFOpenResponseParameters ffOpenRspParameters = parameters as FFOpenResponseParameters;

                if (ffOpenRspParameters != null)

                    errorDetails = ffOpenRspParameters.ErrorDescription.DefaultText;

                else

                    errorDetails = "Open connection failed. No further info available";

                Log.Warn(this, errorDetails);

                lastOpenSuccessful = false;
            }

            //--- Sequence exit ---

            LogTrace.Method.TerminateNormally(this, "Sequence_OpenResponseReceived");
        }

        public void Sequence_TransactionResponseReceived(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            //--- Sequence entry ---

            LogTrace.Method.Enter(this, "Sequence_TransactionResponseReceived", relatedTransactionRequests, transactionResponses, result);

            // A null response array skips the check; otherwise counts must match, e.g. two
            // requests with one response builds a message listing all three items and raises a
            // contract failure.
            if (transactionResponses != null && transactionResponses.Length != relatedTransactionRequests.Length)
            {
                string dbcmsg = "Port: TransactionRequest/Response array length mismatch: expected " + relatedTransactionRequests.Length +
                                " but got " + transactionResponses.Length + "." + Environment.NewLine;

                dbcmsg += "Requests:";
                foreach (TransactionRequestBase request in relatedTransactionRequests)
                {
                    dbcmsg += request+Environment.NewLine;
                }

                dbcmsg += "Responses:" + Environment.NewLine;
                foreach (TransactionResponseBase response in transactionResponses)
                {
                    dbcmsg += response+Environment.NewLine;
                }

                DbC.Fail(this, dbcmsg);
            }
            //--- Sequence exit ---

            LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseReceived");
        }

        /// <summary>
        /// Conversion failures are traced on entry and exit only; nothing is logged as a warning
        /// and no state changes.
        /// </summary>
        public void Sequence_TransactionResponseConversionFailed(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests)
        {
            //--- Sequence entry ---

            LogTrace.Method.Enter(this, "Sequence_TransactionResponseConversionFailed", relatedTransactionRequests, transactionResponses, result);

            //--- Sequence exit ---

            LogTrace.Method.TerminateNormally(this, "Sequence_TransactionResponseConversionFailed");
        }
    }
}
