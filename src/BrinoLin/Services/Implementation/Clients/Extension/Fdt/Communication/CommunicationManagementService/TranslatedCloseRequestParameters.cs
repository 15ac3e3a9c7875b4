using System;
using System.Xml;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService
{
    /// <summary>
    /// A close request a child DTM sent through an FDT channel: its FDT disconnect document, parsed.
    /// </summary>
    [Serializable]
    public class TranslatedCloseRequestParameters : CloseRequestParameters
    {
        public readonly XmlDocument XmlDocument;

        public TranslatedCloseRequestParameters(XmlDocument xmlDocument)
        {
            XmlDocument = xmlDocument;
        }
    }
}
