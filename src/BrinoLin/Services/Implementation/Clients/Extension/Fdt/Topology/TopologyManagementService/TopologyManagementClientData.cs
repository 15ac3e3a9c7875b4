using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService
{
    /// <summary>
    /// The answers of the topology management service as a sequence receives them.
    /// </summary>
    public static class TopologyManagementClientData
    {
        /// <summary>
        /// Reply to a parent request: the DTM's parent.
        /// </summary>
        public sealed class GetParentDtmsResponse : ServiceClientBaseData
        {
            public readonly DtmReference ParentDtm;

            public GetParentDtmsResponse(int requestId, CoDIAException result, DtmReference parentDtm)
                : base(requestId, result)
            {
                ParentDtm = parentDtm;
            }
        }

        /// <summary>
        /// Reply to a children request: the DTMs on the channel, in channel order.
        /// </summary>
        public sealed class GetChildDtmsResponse : ServiceClientBaseData
        {
            public readonly DtmReference[] ChildDtms;

            public GetChildDtmsResponse(int requestId, CoDIAException result, DtmReference[] childDtms)
                : base(requestId, result)
            {
                ChildDtms = childDtms;
            }
        }

        /// <summary>
        /// Reply to an allocation: the allocated DTM.
        /// </summary>
        public sealed class AllocateDtmInstanceResponse : ServiceClientBaseData
        {
            public readonly DtmInstance DtmInstance;

            public AllocateDtmInstanceResponse(int requestId, CoDIAException result, DtmInstance dtmInstance)
                : base(requestId, result)
            {
                DtmInstance = dtmInstance;
            }
        }

        /// <summary>
        /// Reply to a release.
        /// </summary>
        public sealed class ReleaseDtmInstanceResponse : ServiceClientBaseData
        {
            public ReleaseDtmInstanceResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }

        /// <summary>
        /// Reply to a channels request: the DTM's channels.
        /// </summary>
        public sealed class GetDtmChannelsResponse : ServiceClientBaseData
        {
            public readonly DtmChannel[] Channels;

            public GetDtmChannelsResponse(int requestId, CoDIAException result, DtmChannel[] channels)
                : base(requestId, result)
            {
                Channels = channels;
            }
        }

        /// <summary>
        /// Reply to a parameters request: the DTM's parameter document.
        /// </summary>
        public sealed class GetDtmParametersResponse : ServiceClientBaseData
        {
            public readonly string FdtDtmParametersDocument;

            public GetDtmParametersResponse(int requestId, CoDIAException result, string fdtDtmParametersDocument)
                : base(requestId, result)
            {
                FdtDtmParametersDocument = fdtDtmParametersDocument;
            }
        }

        /// <summary>
        /// Reply to a DTM types request: the frame's catalogue document.
        /// </summary>
        public sealed class GetDtmTypesResponse : ServiceClientBaseData
        {
            public readonly string DtmTypes;

            public GetDtmTypesResponse(int requestId, CoDIAException result, string dtmTypes)
                : base(requestId, result)
            {
                DtmTypes = dtmTypes;
            }
        }

        /// <summary>
        /// Reply to a child creation: the new child.
        /// </summary>
        public sealed class CreateChildDtmResponse : ServiceClientBaseData
        {
            public readonly DtmReference DtmReference;

            public CreateChildDtmResponse(int requestId, CoDIAException result, DtmReference dtmReference)
                : base(requestId, result)
            {
                DtmReference = dtmReference;
            }
        }

        /// <summary>
        /// Reply to a child deletion.
        /// </summary>
        public sealed class DeleteChildDtmResponse : ServiceClientBaseData
        {
            public DeleteChildDtmResponse(int requestId, CoDIAException result)
                : base(requestId, result)
            {
            }
        }
    }
}
