/*
 * Shows a segment's details in three stacked sections whose controls are bound by data paths.
 * OnInitialize sets the localized section headers. Each ValueChanged event from the diagnosis area
 * placed in the quality section decides whether the general and diagnosis sections are shown.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase;
using Briririx.ZenraFen.Controls.Online;

namespace Briririx.ZenraFen.Controls.Online
{
    public partial class TBAdmSegmentDetails : ManagedControlContainerBase
    {
        public TBAdmSegmentDetails()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the base first, then sets the header text of all three sections from the localized
        /// string resources.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            BrinoLin.Infrastructure.Localization.IResourceManager rm = ResourceManager;
            sectionSegmentGeneral.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.General", "53efd1ca-7119-442d-8d97-9286fdb15fbe", "General", "Section header Segment General");
            sectionSegmentQuality.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Quality", "bb700298-2ea1-42f9-8e59-4616175dd624", "Segment Quality", "Section header Segment Quality");
            sectionSegmentDiagnosis.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Diagnosis", "cb67a1fe-5c2e-4b34-82dc-ad01c0f221fd", "Segment Diagnosis", "Section header Segment Diagnosis");
        }

        private void DgwSegmentDiagnosis_ValueChanged(object sender, EventArgs e)
        {
            // Only the general and diagnosis sections are toggled, and the quality section stays
            // visible in every case. For example, OverallStatus 35 hides both; any other value,
            // such as 0, shows them.
            bool configSegment = ((dgwSegmentDiagnosis.OverallStatus != 34) && (dgwSegmentDiagnosis.OverallStatus != 35)); // 34: DGW_SEGMENT_QUALITY_SUSPENDED and not 35: DGW_SEGMENT_QUALITY_ERROR_CONFIG ('to be configured')
            sectionSegmentGeneral.Visible = configSegment;
            sectionSegmentDiagnosis.Visible = configSegment;
        }

        /// <summary>
        /// Gives callers the diagnosis area that sits in the quality section.
        /// </summary>
        public DgwSegmentDiagnosisArea SegmentDiagnosis
        {
            get { return this.dgwSegmentDiagnosis; }
        }
    }
}
