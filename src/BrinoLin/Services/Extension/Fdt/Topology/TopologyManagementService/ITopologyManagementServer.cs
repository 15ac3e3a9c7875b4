using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService
{
    /// <summary>
    /// The FDT frame's topology as a DTM sees it: its parents, the children on a channel, the DTM
    /// types it can create; a DTM is allocated before its channels, parameters and services are
    /// used and released after. Answers come through ITopologyManagementClient. A null nested call
    /// handle starts a call of its own.
    /// </summary>
    public interface ITopologyManagementServer : IAbstractServer
    {
        void GetParentDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm);
        void GetChildDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel);
        void AllocateDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm);
        void ReleaseDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance);
        void GetDtmChannelsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance);
        void GetDtmParametersRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance, string filter);
        void GetDtmTypesRequest(int requestId, NestedCallHandle nestedCallHandle);
        void CreateChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel, DtmType dtmType);
        void DeleteChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm, DtmChannel channel);
    }
}
