using System;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// The fixed segment that holds the documents of no segment of the plant (Fdh1Const.UnspecificSegmentUuid).
    /// </summary>
    public class UnspecificSegment : Segment
    {
        internal UnspecificSegment(int id, string label, string description, Guid uuid, SqlDatabaseDef.Segments.Status_Values status, SqlDatabase database)
            : base(id, label, description, uuid, status, database)
        {
        }
    }
}
