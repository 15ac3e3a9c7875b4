using System;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService
{
    /// <summary>
    /// A DTM's transactions for its parent's FDT channel: the FDT transaction request document and
    /// the identifier of the transaction it holds.
    /// </summary>
    [Serializable]
    public class FdtTransactionRequestParameters : TransactionRequestBase
    {
        public readonly string TransactionIdentifier;
        public readonly string XmlDocument;

        public FdtTransactionRequestParameters(string transactionIdentifier, string xmlDocument)
        {
            TransactionIdentifier = transactionIdentifier;
            XmlDocument = xmlDocument;
        }
    }
}
