using System;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// The fixed segment of the customized segment's documents (Fdh1Const.CustomizedSegmentUuid).
    /// </summary>
    public class CustomizedSegment : Segment
    {
        /// <summary>Label and description a new project gives this segment (localized by the host form).</summary>
        public static string DefaultLabel = "Customized Segment";

        public static string DefaultDescription = "Customized Segment Description";

        internal CustomizedSegment(int id, string label, string description, Guid uuid, SqlDatabaseDef.Segments.Status_Values status, SqlDatabase database)
            : base(id, label, description, uuid, status, database)
        {
        }
    }
}
