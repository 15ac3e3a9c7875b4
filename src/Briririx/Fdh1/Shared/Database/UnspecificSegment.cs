using System;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// The fixed segment that holds the documents of no segment of the plant (Fdh1Const.UnspecificSegmentUuid).
    /// </summary>
    public class UnspecificSegment : Segment
    {
        /// <summary>Label and description a new project gives this segment (localized by the host form).</summary>
        public static string DefaultLabel = "Unspecific Segment";

        public static string DefaultDescription = "Unspecific Segment Description";

        internal UnspecificSegment(int id, string label, string description, Guid uuid, SqlDatabaseDef.Segments.Status_Values status, SqlDatabase database)
            : base(id, label, description, uuid, status, database)
        {
        }
    }
}
