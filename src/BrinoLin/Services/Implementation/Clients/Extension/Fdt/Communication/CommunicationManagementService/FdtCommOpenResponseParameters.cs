using System;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService
{
    /// <summary>
    /// The answer to a child DTM's FDT connect: the connection's communication reference and the
    /// FDT connect response document.
    /// </summary>
    [Serializable]
    public class FdtCommOpenResponseParameters : OpenResponseParameters
    {
        public readonly Guid CommunicationReference;
        public readonly string XmlDocument;

        public FdtCommOpenResponseParameters(Guid communicationReference, string xmlDocument)
        {
            CommunicationReference = communicationReference;
            XmlDocument = xmlDocument;
        }
    }
}
