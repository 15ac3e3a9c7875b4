using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService
{
    /// <summary>
    /// The answers of IFdtCommunicationTranslationServer.
    /// </summary>
    public interface IFdtCommunicationTranslationClient : IAbstractClient
    {
        /// <param name="transactionIdentifier">the id of the transaction document (the frame's
        /// answer names it)</param>
        void TranslateTransactionRequestsResponse(int requestId, CoDIAException result, string transactionIdentifier, string xmlDocument);

        /// <param name="abortConnection">the document tells that the connection is gone</param>
        void TranslateTransactionResponseDocumentResponse(int requestId, CoDIAException result, TransactionResponseBase[] transactionResponses, bool abortConnection);
    }
}
