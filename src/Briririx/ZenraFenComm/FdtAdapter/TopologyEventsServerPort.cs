using System;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;

namespace Briririx.ZenraFenComm.FdtAdapter
{
    /// <summary>
    /// The FDT adapter's topology port: what the frame tells the DTM of the children on its
    /// channel (the FF H1 devices below the gateway, whose communication the FdtToFF port carries).
    /// The gateway keeps no project data of its children, so it takes every child the frame places
    /// on its channel, lets each go and acknowledges their parameter changes.
    /// </summary>
    [ProvidedService(typeof(ITopologyEventsServer), typeof(ITopologyEventsClient))]
    public class TopologyEventsServerPort : DynamicPortBase
    {
        private sealed class Server : ITopologyEventsServer
        {
            private readonly ITopologyEventsClient _client;

            public Server(ITopologyEventsClient client)
            {
                _client = client;
            }

            public void ValidateAddChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
            {
                _client.ValidateAddChildDtmResponse(requestId, CoDIAException.Success);
            }

            public void AddChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
            {
                _client.AddChildDtmResponse(requestId, CoDIAException.Success);
            }

            public void ValidateRemoveChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
            {
                _client.ValidateRemoveChildDtmResponse(requestId, CoDIAException.Success);
            }

            public void RemoveChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference)
            {
                _client.RemoveChildDtmResponse(requestId, CoDIAException.Success);
            }

            public void ChildDtmParametersChangedRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference)
            {
                _client.ChildDtmParametersChangedResponse(requestId, CoDIAException.Success);
            }
        }

        public TopologyEventsServerPort()
            : base(false)
        {
        }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(ITopologyEventsServer))
                return new Server((ITopologyEventsClient)client);
            return base.GetService(serviceName, client);
        }
    }
}
