using Briririx.Adm.Controls.ReportWizard;
using Briririx.Alvatec.Controls.IdentificationArea;

namespace Briririx.Alvatec.ReportsGui {
    /// <summary>
    /// The ALVATEC reports GUI: the device's identification above the report wizard, which works
    /// on the reports port's "ReportWizard" data.
    /// </summary>
    public partial class AlvatecReportsGui {
        private IdentificationAreaOnline identificationAreaOnline;
        private ReportWizard reportWizard;
    }
}
