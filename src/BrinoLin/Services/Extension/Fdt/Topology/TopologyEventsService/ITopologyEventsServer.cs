using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService
{
    /// <summary>
    /// What the FDT frame tells a DTM about its children: a child is to be added or removed on
    /// one of its channels (first to validate, then to do), a child's parameters changed. Answers
    /// come through ITopologyEventsClient.
    /// </summary>
    public interface ITopologyEventsServer : IAbstractServer
    {
        void ValidateAddChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference);
        void AddChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference);
        void ValidateRemoveChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference);
        void RemoveChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel dtmChannel, DtmReference dtmReference);
        void ChildDtmParametersChangedRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtmReference);
    }
}
