using System;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace Briririx.Shared.FdtTopologyAdapter
{
    /// <summary>
    /// DTM Managers can use this interface cache mapping ADM UUIDs to DTM  UUIDs
    /// </summary>
    public interface IUuid2DtmReferenceTable
    {
        /// <summary>
        /// Indexer over ADM UUIDs; GetDtmReference and GetUuid give lookup in both directions,
        /// Remove and Contains act on the UUID key.
        /// </summary>
        DtmReference this[Guid index] { get; set; }
        DtmReference GetDtmReference(Guid uuid);
        Guid GetUuid(DtmReference dtmReference);
        void Remove(Guid uuid);
        bool Contains(Guid uuid);
        Int32 Count { get; }
    }
}
