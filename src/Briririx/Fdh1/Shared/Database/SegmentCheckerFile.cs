/*
 * An external document of the segment-checker type, carrying the file extension it uses.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class SegmentCheckerFile : ExternalDocument
    {
        /// <summary>
        /// Given without a leading dot.
        /// </summary>
        public const string FileExtension = "pfp";

        internal SegmentCheckerFile(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
               : base(id, label, SqlDatabaseDef.Documents.Type_Values.SegmentChecker, dateAdded, tag, database)
        {
        }

        public override int MaxDocumentsPerSegment
        {
            get
            {
                // One per segment. Segment.Add enforces this only when
                // CheckDocumentCountConstraints is true.
                return 1;
            }
        }
    }
}
