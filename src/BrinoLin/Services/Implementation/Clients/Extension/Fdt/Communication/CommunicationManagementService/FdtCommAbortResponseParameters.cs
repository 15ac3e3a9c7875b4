using System;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Communication.CommunicationManagementService
{
    /// <summary>
    /// A child DTM's FDT connection given up: the channel and the connection's communication
    /// reference.
    /// </summary>
    [Serializable]
    public class FdtCommAbortResponseParameters : AbortResponseParameters
    {
        public readonly DtmChannel DtmChannel;
        public readonly Guid CommunicationReference;

        public FdtCommAbortResponseParameters(DtmChannel dtmChannel, Guid communicationReference)
        {
            DtmChannel = dtmChannel;
            CommunicationReference = communicationReference;
        }
    }
}
