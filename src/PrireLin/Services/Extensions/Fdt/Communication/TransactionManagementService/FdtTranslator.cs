/*
 * Translates between the protocol's transaction objects and FDT XML documents for one translation
 * client, leaving all document work to an FdtCommDocumentManager. Each request method answers the
 * client through a direct call before it returns; there is no queuing or sequence. Any exception
 * the manager throws is caught and reported as an InvalidTranslationDataException that wraps it. A
 * response document that fails schema validation is reported the same way, but with no inner
 * exception.
 */
using System;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService
{
    /// <summary>
    /// The translation service of one client over a protocol's FDT document manager: transaction
    /// requests become the request document, a response document becomes the responses. A
    /// document that does not conform to the protocol's schemas, or that the manager cannot
    /// translate, is answered with an InvalidTranslationDataException.
    /// </summary>
    public class FdtTranslator : IFdtCommunicationTranslationServer
    {
        private readonly IFdtCommunicationTranslationClient _client;
        private readonly FdtCommDocumentManager _docManager;

        public FdtTranslator(IFdtCommunicationTranslationClient client, FdtCommDocumentManager docManager)
        {
            // Both collaborators are required up front; the translator keeps no other state
            // between requests.
            DbC.RequireParameterNotNull(this, client, docManager);
            _client = client;
            _docManager = docManager;
        }

        public void TranslateTransactionRequestsRequest(int requestId, TransactionRequestBase[] transactionRequests, string commReference)
        {
            string transactionIdentifier = null;
            XmlDocument document;
            try
            {
                // Any exception from the manager is caught here, not only invalid data; it becomes
                // the inner exception of the reported failure, and the identifier and document are
                // then passed as null.
                document = _docManager.CreateDocument(transactionRequests, commReference, out transactionIdentifier);
            }
            catch (Exception e)
            {
                _client.TranslateTransactionRequestsResponse(requestId, new InvalidTranslationDataException("Transactions not translatable into an FDT document", e), null, null);
                return;
            }
            // The document reaches the client as text produced by XmlDocumentFormatter, together
            // with the transaction identifier the manager chose for it.
            _client.TranslateTransactionRequestsResponse(requestId, CoDIAException.Success, transactionIdentifier, XmlDocumentFormatter.Format(document));
        }

        public void TranslateTransactionResponseDocumentRequest(int requestId, string xmlDocument, TransactionRequestBase[] relatedTransactionRequests)
        {
            // Starts as success; ConvertTransactionResponses receives it by ref and may replace it
            // with the document's own failure, which is then what the client is told.
            CoDIAException result = CoDIAException.Success;
            TransactionResponseBase[] responses;
            bool abortConnection;
            try
            {
                XmlDocument document = _docManager.ValidateDocument(xmlDocument);
                // ValidateDocument signals a schema mismatch by returning null rather than
                // throwing, so this case is answered separately and the manager's conversion is
                // never reached.
                if (document == null)
                {
                    _client.TranslateTransactionResponseDocumentResponse(requestId, new InvalidTranslationDataException("FDT document does not conform to the protocol's schemas", null), null, false);
                    return;
                }
                responses = _docManager.ConvertTransactionResponses(document, relatedTransactionRequests, ref result, out abortConnection);
            }
            catch (Exception e)
            {
                // On any failure the client gets null responses and abortConnection false.
                _client.TranslateTransactionResponseDocumentResponse(requestId, new InvalidTranslationDataException("FDT document not translatable into transaction responses", e), null, false);
                return;
            }
            // A non-success result here still comes with the converted responses and the manager's
            // abort decision, so the client can act on both.
            _client.TranslateTransactionResponseDocumentResponse(requestId, result, responses, abortConnection);
        }
    }
}
