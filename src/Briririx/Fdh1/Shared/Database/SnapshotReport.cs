/*
 * The internal document type for snapshot reports. The second constructor lets subclasses such as
 * the commissioning report supply their own document type.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class SnapshotReport : InternalDocument
    {
        internal SnapshotReport(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
            : this(id, label, SqlDatabaseDef.Documents.Type_Values.SnapshotReport, dateAdded, tag, database)
        {
        }

        internal SnapshotReport(int id, string label, SqlDatabaseDef.Documents.Type_Values type, DateTime dateAdded, string tag, SqlDatabase database)
           : base(id, label, type, dateAdded, tag, database)
        {
        }

        public static string DefaultSnapshotReportName = "Snapshot Report {0:g}";
        /// <summary>
        /// {0:g} formats argument zero with the "g" specifier, and {1} inserts argument one after
        /// '#'.
        /// </summary>
        public static string DefaultSnapshotReportUploadName = "Snapshot Report #{1} {0:g}";
    }
}
