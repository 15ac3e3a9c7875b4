/*
 * Callbacks carrying the results of topology queries and of DTM allocation, creation and deletion,
 * each tied to its request through requestId.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService
{
    /// <summary>
    /// The answers of ITopologyManagementServer.
    /// </summary>
    public interface ITopologyManagementClient : IAbstractClient
    {
        void GetParentDtmsResponse(int requestId, CoDIAException result, DtmReference parentDtm);
        void GetChildDtmsResponse(int requestId, CoDIAException result, DtmReference[] childDtms);
        /// <summary>
        /// The DtmInstance returned here is what later channel, parameter and release requests
        /// take.
        /// </summary>
        void AllocateDtmInstanceResponse(int requestId, CoDIAException result, DtmInstance dtmInstance);
        void ReleaseDtmInstanceResponse(int requestId, CoDIAException result);
        void GetDtmChannelsResponse(int requestId, CoDIAException result, DtmChannel[] channels);
        /// <summary>
        /// The parameters arrive as one document string for the filter given in
        /// GetDtmParametersRequest.
        /// </summary>
        void GetDtmParametersResponse(int requestId, CoDIAException result, string fdtDtmParametersDocument);
        /// <summary>
        /// The DTM types arrive as one string rather than as DtmType objects.
        /// </summary>
        void GetDtmTypesResponse(int requestId, CoDIAException result, string dtmTypes);
        void CreateChildDtmResponse(int requestId, CoDIAException result, DtmReference dtmReference);
        void DeleteChildDtmResponse(int requestId, CoDIAException result);
    }
}
