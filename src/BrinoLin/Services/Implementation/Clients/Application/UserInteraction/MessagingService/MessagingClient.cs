using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Implementation.Clients;

namespace BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService
{
    /// <summary>
    /// <para>Service that processes the asynchronous operations. Mainly this comprehends the conditional waiting
    /// that must be done in the generated code for requests.</para>
    /// <para>[Design-Text]: Service (Client): 'Messaging'</para>
    /// <para>[Design-Text]: Service-URI(s), seperated by a semicolon: 'CoDIA:/Messaging;'</para>
    /// <para>[Design-Text]: Service-GUID: 'c6efed22-5ff4-411e-8f80-d15b13cd89ac'</para>
    /// </summary>
    /// <version> $Revision: 1.0 $ </version>
    public sealed class MessagingClient : 
        StimulusServiceBase
        , IMessagingClient // Abstract Service: Messaging client
        , IAbstractClient
    {
        #region Service Client methods

        #region Asynchronous methods

        /// <summary> This message window should be used for inputs
        /// </summary>
        public void ShowInputDialogResponse(
            int requestId
            , CoDIAException result
            , InputDialogButton messageBoxButton
            )
        {
            // Client stub for the messaging service; each response resumes the sequence waiting on
            // requestId and then ends the stimulus.
            LogTrace.Method.Enter(this, "ShowInputDialogResponse", requestId, result, messageBoxButton);
            MessagingClientData.ShowInputDialogResponse responseData = new MessagingClientData.ShowInputDialogResponse(
                requestId
                , result
                , messageBoxButton
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }

        /// <summary> Display an error message
        /// </summary>
        public void ShowErrorMessageResponse(
            int requestId
            , CoDIAException result
            )
        {
            // Same pattern as the input dialog response, but there is no button, only the error
            // result.
            LogTrace.Method.Enter(this, "ShowErrorMessageResponse", requestId, result);
            MessagingClientData.ShowErrorMessageResponse responseData = new MessagingClientData.ShowErrorMessageResponse(
                requestId
                , result
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }


        #endregion

        #endregion

    }
    
}
