using System;
using System.Xml;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.TransactionManagementService
{
    /// <summary>
    /// A transaction a child DTM sent through an FDT channel: its FDT transaction request document,
    /// parsed.
    /// </summary>
    [Serializable]
    public class TranslatedTransactionRequestBase : TransactionRequestBase
    {
        public readonly XmlDocument XmlDocument;

        public TranslatedTransactionRequestBase(XmlDocument xmlDocument)
        {
            XmlDocument = xmlDocument;
        }
    }
}
