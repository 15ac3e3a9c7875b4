/*
 * Receives each answer of the topology management service as a call with a request id, an
 * exception-typed result and, for most answers, a payload. Every method packs its arguments into
 * the matching TopologyManagementClientData reply and hands it to CoRoutine.ContinueSequence. The
 * request id serves both as the key of that call and as a field of the reply. The methods keep no
 * state and neither check nor convert their arguments.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService
{
    /// <summary>
    /// Continues the requesting sequence with each answer of the topology management service.
    /// </summary>
    public class TopologyManagementClient : ServiceBase, ITopologyManagementClient
    {
        /// <summary>
        /// The parent comes back as a single reference, not as an array like the children in
        /// GetChildDtmsResponse.
        /// </summary>
        public void GetParentDtmsResponse(int requestId, CoDIAException result, DtmReference parentDtm)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.GetParentDtmsResponse(requestId, result, parentDtm));
        }

        public void GetChildDtmsResponse(int requestId, CoDIAException result, DtmReference[] childDtms)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.GetChildDtmsResponse(requestId, result, childDtms));
        }

        public void AllocateDtmInstanceResponse(int requestId, CoDIAException result, DtmInstance dtmInstance)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.AllocateDtmInstanceResponse(requestId, result, dtmInstance));
        }

        public void ReleaseDtmInstanceResponse(int requestId, CoDIAException result)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.ReleaseDtmInstanceResponse(requestId, result));
        }

        public void GetDtmChannelsResponse(int requestId, CoDIAException result, DtmChannel[] channels)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.GetDtmChannelsResponse(requestId, result, channels));
        }

        /// <summary>
        /// Both the parameters document here and the DTM types below arrive as strings and are
        /// passed on unparsed, so reading them is left to the receiving sequence.
        /// </summary>
        public void GetDtmParametersResponse(int requestId, CoDIAException result, string fdtDtmParametersDocument)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.GetDtmParametersResponse(requestId, result, fdtDtmParametersDocument));
        }

        public void GetDtmTypesResponse(int requestId, CoDIAException result, string dtmTypes)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.GetDtmTypesResponse(requestId, result, dtmTypes));
        }

        public void CreateChildDtmResponse(int requestId, CoDIAException result, DtmReference dtmReference)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.CreateChildDtmResponse(requestId, result, dtmReference));
        }

        /// <summary>
        /// Release and deletion replies carry only the request id and the result, so their outcome
        /// is known from the result alone.
        /// </summary>
        public void DeleteChildDtmResponse(int requestId, CoDIAException result)
        {
            CoRoutine.ContinueSequence(requestId, new TopologyManagementClientData.DeleteChildDtmResponse(requestId, result));
        }
    }
}
