/*
 * An internal document fixed to the failure margin report type, with default label and
 * upload-label format strings.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class FailureMarginReport : InternalDocument
    {
        internal FailureMarginReport(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
            : base(id, label, SqlDatabaseDef.Documents.Type_Values.FailureMarginReport, dateAdded, tag, database)
        {
        }

        public static string DefaultFailureMarginReportName = "Failure Margin Report {0:g}";
        /// <summary>
        /// {0:g} formats argument zero with the "g" specifier, and {1} inserts argument one after
        /// '#'.
        /// </summary>
        public static string DefaultFailureMarginReportUploadName = "Failure Margin Report #{1} {0:g}";
    }
}
