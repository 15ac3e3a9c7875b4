using System;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService
{
    /// <summary>
    /// The answer to a child DTM's FDT transaction: the connection's communication reference and the
    /// FDT transaction response document.
    /// </summary>
    [Serializable]
    public class FdtCommTransactionResponseParameters : TransactionResponseBase
    {
        public readonly string TransactionIdentifier;
        public readonly Guid CommunicationReference;
        public readonly string XmlDocument;

        public FdtCommTransactionResponseParameters(string transactionIdentifier, Guid communicationReference, string xmlDocument)
        {
            TransactionIdentifier = transactionIdentifier;
            CommunicationReference = communicationReference;
            XmlDocument = xmlDocument;
        }
    }
}
