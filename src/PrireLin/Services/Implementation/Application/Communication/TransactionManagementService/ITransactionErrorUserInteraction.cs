/*
 * Declares the user-interaction hook that transaction management calls with open and transaction
 * responses, passing each response together with the request it answers. The messaging and timer
 * servers are handed in through setters rather than method parameters.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.Implementation.Application.Communication.TransactionManagementService
{
	/// <summary>
	/// Public interface for a concrete implementation of the transaction error user interaction.
	/// </summary>
	public interface ITransactionErrorUserInteraction
	{
		void SetMessagingServer(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer server);
		void SetTimerServer(PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer timerServer);

        /// <summary>
        /// The related request parameters come with the response, so the open result can be matched
        /// to what was requested.
        /// </summary>
        void Sequence_OpenResponseReceived(SequenceContext context, CoDIAException result, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenResponseParameters parameters,
            BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters relatedRequestParameters);

        /// <summary>
        /// Responses and related requests are passed as two separate arrays.
        /// </summary>
        void Sequence_TransactionResponseReceived(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests);

        /// <summary>
        /// Receives the same arguments as Sequence_TransactionResponseReceived, for the case where
        /// converting the responses failed.
        /// </summary>
        void Sequence_TransactionResponseConversionFailed(SequenceContext context, CoDIAException result, TransactionResponseBase[] transactionResponses, TransactionRequestBase[] relatedTransactionRequests);
	}
}
