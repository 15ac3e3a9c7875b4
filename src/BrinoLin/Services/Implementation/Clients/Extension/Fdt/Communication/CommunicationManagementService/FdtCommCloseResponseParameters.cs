using System;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService
{
    /// <summary>
    /// The answer to a child DTM's FDT disconnect: the connection's communication reference and the
    /// FDT disconnect response document.
    /// </summary>
    [Serializable]
    public class FdtCommCloseResponseParameters : CloseResponseParameters
    {
        public readonly Guid CommunicationReference;
        public readonly string XmlDocument;

        public FdtCommCloseResponseParameters(Guid communicationReference, string xmlDocument)
        {
            CommunicationReference = communicationReference;
            XmlDocument = xmlDocument;
        }
    }
}
