/*
 * Callbacks carrying a DTM's replies to the frame's child add, remove and parameter-change events,
 * each tied to its request through requestId.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService
{
    /// <summary>
    /// The answers of ITopologyEventsServer; a failure refuses the change.
    /// </summary>
    public interface ITopologyEventsClient : IAbstractClient
    {
        /// <summary>
        /// Answers the validate step that comes before AddChildDtmRequest for the same child and
        /// channel.
        /// </summary>
        void ValidateAddChildDtmResponse(int requestId, CoDIAException result);
        void AddChildDtmResponse(int requestId, CoDIAException result);
        void ValidateRemoveChildDtmResponse(int requestId, CoDIAException result);
        void RemoveChildDtmResponse(int requestId, CoDIAException result);
        void ChildDtmParametersChangedResponse(int requestId, CoDIAException result);
    }
}
