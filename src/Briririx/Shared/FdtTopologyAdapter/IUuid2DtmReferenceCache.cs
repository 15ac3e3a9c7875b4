using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace Briririx.Shared.FdtTopologyAdapter
{
    /// <summary>
    /// DTM Managers can use this interface cache mapping ADM UUIDs to DTM  UUIDs
    /// </summary>
    public interface IUuid2DtmReferenceCache : IUuid2DtmReferenceTable
    {
        /// <summary>
        /// Runs as a resumable sequence, so initialization may suspend on responses and finish
        /// later rather than completing within this call.
        /// </summary>
        void Sequence_Initialize(SequenceContext context, NestedCallHandle nestedCallHandle);
    }
}
