using System;
using System.Xml;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService
{
    /// <summary>
    /// An open request a child DTM sent through one of this DTM's FDT channels: its FDT connect
    /// document, parsed, and the channel.
    /// </summary>
    [Serializable]
    public class TranslatedOpenRequestParameters : OpenRequestParameters
    {
        public readonly XmlDocument XmlDocument;
        public readonly DtmChannel DtmChannel;

        public TranslatedOpenRequestParameters(string channel, XmlDocument xmlDocument, DtmChannel dtmChannel)
            : base(channel)
        {
            XmlDocument = xmlDocument;
            DtmChannel = dtmChannel;
        }
    }
}
