/*
 * Drives FdtTranslator through a full round trip with one Modbus read request. The request is
 * turned into an FDT XML document. The same AdmFdtCommDocumentManager then builds a response
 * document, which the translator turns back into register values. Last, a document in an unknown
 * schema must come back as an InvalidTranslationDataException. Every outcome is reported through
 * the recording Client, and each assert runs straight after its call, so the test expects each
 * callback before the translator method returns.
 */
using AlleLix;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Shared.FdtAdmModbusAdapter;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;
using Xunit;

namespace Suite.Tests.FdtAdapter
{
    /// <summary>
    /// The FDT communication translation service over the FDT Modbus adapter's documents (012):
    /// Modbus transactions to the FDT request document and the FDT response document (checked
    /// against the adapter's schemas) back to the transactions' responses.
    /// </summary>
    public class FdtTranslatorTests
    {
        /// <summary>
        /// Keeps only the latest callback's values: both callbacks overwrite Result, so each assert
        /// checks the most recent translation; requestId and abortConnection are ignored.
        /// </summary>
        private sealed class Client : IFdtCommunicationTranslationClient
        {
            public CoDIAException Result;
            public string TransactionIdentifier;
            public string Document;
            public TransactionResponseBase[] Responses;
            public void TranslateTransactionRequestsResponse(int requestId, CoDIAException result, string transactionIdentifier, string xmlDocument)
            {
                Result = result;
                TransactionIdentifier = transactionIdentifier;
                Document = xmlDocument;
            }
            public void TranslateTransactionResponseDocumentResponse(int requestId, CoDIAException result, TransactionResponseBase[] transactionResponses, bool abortConnection)
            {
                Result = result;
                Responses = transactionResponses;
            }
        }

        [Fact]
        public void ModbusTransactionsGoIntoTheFdtDocumentAndTheResponseDocumentComesBack()
        {
            // This one manager both backs the translator and builds the response document below,
            // so the response is made by the same code the translator parses it with.
            AdmFdtCommDocumentManager documents = new AdmFdtCommDocumentManager("FdtTranslatorTests", null);
            Client client = new Client();
            FdtTranslator translator = new FdtTranslator(client, documents);
            TransactionRequestBase[] requests = { new ModbusTransactionRequest("COM3", new MBReadHoldingRegistersReq(7, 42, 1, 0x100, 2)) };

            translator.TranslateTransactionRequestsRequest(1, requests, "CR1");
            Assert.True(client.Result.IsSuccess());
            // The expected "42" is the value given as the second argument of both the request and
            // the response constructors.
            Assert.Equal("42", client.TransactionIdentifier);
            Assert.Contains("ReadHoldingRegisterRequest", client.Document);

            string transactionIdentifier;
            // The out transaction identifier is not checked; only the document's OuterXml string
            // goes to the translator.
            string response = documents.CreateDocument(new TransactionResponseBase[] { new ModbusTransactionResponse("COM3", new MBReadHoldingRegistersRes(7, 42, new ushort[] { 0x1234, 0x5678 })) }, "CR1", out transactionIdentifier).OuterXml;
            // The original requests array is passed alongside the response document.
            translator.TranslateTransactionResponseDocumentRequest(2, response, requests);
            Assert.True(client.Result.IsSuccess());
            // Assert.Single fails unless exactly one response comes back; the casts throw if it is
            // not a Modbus holding-register response.
            MBReadHoldingRegistersRes registers = (MBReadHoldingRegistersRes)((ModbusTransactionResponse)Assert.Single(client.Responses)).ModbusProtocolItem;
            Assert.Equal(new ushort[] { 0x1234, 0x5678 }, registers.InData);

            // The failure arrives as the Result passed to the client, not as a thrown exception,
            // so the test checks its type there.
            translator.TranslateTransactionResponseDocumentRequest(3, "<FDT xmlns='x-schema:Unknown.xml' />", requests);
            Assert.IsType<InvalidTranslationDataException>(client.Result);
        }
    }
}
