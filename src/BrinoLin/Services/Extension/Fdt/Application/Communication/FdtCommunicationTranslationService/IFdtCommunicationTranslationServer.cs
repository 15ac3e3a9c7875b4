using BrinoLin.Services.AbstractService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService
{
    /// <summary>
    /// Translates between a protocol's transactions and the FDT communication documents of the
    /// protocol (the frame's XML): a DTM's transaction requests into the request document it sends
    /// through its channel, and the channel's response document into the transactions' responses.
    /// The answers come through IFdtCommunicationTranslationClient.
    /// </summary>
    public interface IFdtCommunicationTranslationServer : IAbstractServer
    {
        void TranslateTransactionRequestsRequest(int requestId, TransactionRequestBase[] transactionRequests, string commReference);

        void TranslateTransactionResponseDocumentRequest(int requestId, string xmlDocument, TransactionRequestBase[] relatedTransactionRequests);
    }
}
