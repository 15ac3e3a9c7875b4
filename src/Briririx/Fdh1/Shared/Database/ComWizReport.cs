/*
 * A snapshot report whose document type is fixed to the commissioning wizard value, and which
 * carries default label format strings.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class ComWizReport : SnapshotReport
    {
        internal ComWizReport(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
            : base(id, label, SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport, dateAdded, tag, database)
        {
        }

        public static string DefaultCommissioningReportName = "Commissioning Report {0:g}";
        /// <summary>
        /// {0:g} formats argument zero with the "g" specifier, and {1} inserts argument one after a
        /// '#'.
        /// </summary>
        public static string DefaultCommissioningReportUploadName = "Commissioning Report #{1} {0:g}";
    }
}
