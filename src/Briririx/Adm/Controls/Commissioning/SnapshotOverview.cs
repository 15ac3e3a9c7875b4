/*
 * A wizard page that lays out three data-bound sections: report warnings, a report description and
 * oscilloscope shots. InitializeComponent builds the control tree. OnInitialize then replaces the
 * section captions with localized text and registers a warning message in a message area that
 * starts hidden. Two events on the ignore-warnings checkbox re-evaluate whether that message
 * shows. The properties read the oscilloscope checkbox and forward timestamp visibility to the
 * diagnostics view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

using Briririx.Services;

using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.Controls.Commissioning
{
	/// <summary>
	/// Summary description for SnapshotOverview.
	/// </summary>
	public class SnapshotOverview : ManagedControlContainerBase
	{
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created in OnInitialize and null before it runs; it is the only message added to
		/// messageAreaIgnoreAllReportWarnings.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate messageIgnoreAllReportWarnings;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelSegmentWizardSnapshotOverviewPage;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentSnapshotOverviewPageOsciRecords;
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxOsciRecords;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentSnapshotOverviewPageDescription;
		private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxSnapshotOverviewPageSnapshotReportDescription;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentSnapshotOverviewPageWarnings;
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageAreaIgnoreAllReportWarnings;
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxIgnoreAllReportWarnings;
		/// <summary>
		/// Lists the entries found under the "ReportMessages" data path, with message details
		/// hidden.
		/// </summary>
		private Briririx.Adm.Controls.Monitoring.ExpertDiagnostics expertDiagnosticsOverview;

        protected override void Dispose(bool disposing)
        {
		    if( disposing && components != null ) components.Dispose();

		    base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary>
        /// Each bound control's RootPathProvider is its enclosing section, each section's is the
        /// panel, and the panel's is this control. Paths such as "DoOsciRecords" therefore resolve
        /// through that chain. The Location values stack the docked sections as Warnings, then
        /// Description, then Osci Shots.
        /// </summary>
        private void InitializeComponent()
        {
			this.dataPathPanelSegmentWizardSnapshotOverviewPage = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.booleanCheckboxOsciRecords = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.parameterSectionSegmentSnapshotOverviewPageDescription = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
			this.parameterSectionSegmentSnapshotOverviewPageWarnings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.messageAreaIgnoreAllReportWarnings = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.booleanCheckboxIgnoreAllReportWarnings = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.expertDiagnosticsOverview = new Briririx.Adm.Controls.Monitoring.ExpertDiagnostics();
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelSegmentWizardSnapshotOverviewPage)).BeginInit();
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentSnapshotOverviewPageOsciRecords)).BeginInit();
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxOsciRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentSnapshotOverviewPageDescription)).BeginInit();
			this.parameterSectionSegmentSnapshotOverviewPageDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stringTextboxSnapshotOverviewPageSnapshotReportDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentSnapshotOverviewPageWarnings)).BeginInit();
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxIgnoreAllReportWarnings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsOverview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// dataPathPanelSegmentWizardSnapshotOverviewPage
			// 
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.AutoSize = true;
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.Controls.Add(this.parameterSectionSegmentSnapshotOverviewPageOsciRecords);
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.Controls.Add(this.parameterSectionSegmentSnapshotOverviewPageDescription);
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.Controls.Add(this.parameterSectionSegmentSnapshotOverviewPageWarnings);
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.DataPathValid = true;
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.Location = new System.Drawing.Point(0, 0);
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.Name = "dataPathPanelSegmentWizardSnapshotOverviewPage";
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.Padding = new System.Windows.Forms.Padding(8);
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.RootPathProvider = this;
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.Size = new System.Drawing.Size(700, 318);
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.TabIndex = 1;
			// 
			// parameterSectionSegmentSnapshotOverviewPageOsciRecords
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentSnapshotOverviewPageOsciRecords, true);
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.AutoHide = true;
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.AutoSize = true;
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.Controls.Add(this.booleanCheckboxOsciRecords);
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.DataPathValid = true;
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.HeaderCaption.Text = "Osci Shots";
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.Location = new System.Drawing.Point(8, 256);
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.Name = "parameterSectionSegmentSnapshotOverviewPageOsciRecords";
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.RootPathProvider = this.dataPathPanelSegmentWizardSnapshotOverviewPage;
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.Size = new System.Drawing.Size(684, 54);
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.TabIndex = 2;
			// 
			// booleanCheckboxOsciRecords
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.booleanCheckboxOsciRecords, true);
			this.booleanCheckboxOsciRecords.AutoSize = true;
			this.booleanCheckboxOsciRecords.CheckboxOptions.Size = new System.Drawing.Size(628, 17);
			this.booleanCheckboxOsciRecords.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Custom;
			this.booleanCheckboxOsciRecords.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DoOsciRecords");
			this.booleanCheckboxOsciRecords.DataPathValid = true;
			this.booleanCheckboxOsciRecords.Dock = System.Windows.Forms.DockStyle.Top;
			this.booleanCheckboxOsciRecords.LabelSettings.Visible = false;
			this.booleanCheckboxOsciRecords.Location = new System.Drawing.Point(16, 21);
			this.booleanCheckboxOsciRecords.Name = "booleanCheckboxOsciRecords";
			this.booleanCheckboxOsciRecords.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(24, 0, 0, 0);
			this.booleanCheckboxOsciRecords.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Normal;
			this.booleanCheckboxOsciRecords.RootPathProvider = this.parameterSectionSegmentSnapshotOverviewPageOsciRecords;
			this.booleanCheckboxOsciRecords.Size = new System.Drawing.Size(652, 17);
			this.booleanCheckboxOsciRecords.TabIndex = 1;
			// 
			// parameterSectionSegmentSnapshotOverviewPageDescription
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentSnapshotOverviewPageDescription, true);
			this.parameterSectionSegmentSnapshotOverviewPageDescription.AutoSize = true;
			this.parameterSectionSegmentSnapshotOverviewPageDescription.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionSegmentSnapshotOverviewPageDescription.Controls.Add(this.stringTextboxSnapshotOverviewPageSnapshotReportDescription);
			this.parameterSectionSegmentSnapshotOverviewPageDescription.DataPathValid = true;
			this.parameterSectionSegmentSnapshotOverviewPageDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionSegmentSnapshotOverviewPageDescription.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionSegmentSnapshotOverviewPageDescription.HeaderCaption.Text = "Snapshot Report Description";
			this.parameterSectionSegmentSnapshotOverviewPageDescription.Location = new System.Drawing.Point(8, 119);
			this.parameterSectionSegmentSnapshotOverviewPageDescription.Name = "parameterSectionSegmentSnapshotOverviewPageDescription";
			this.parameterSectionSegmentSnapshotOverviewPageDescription.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionSegmentSnapshotOverviewPageDescription.RootPathProvider = this.dataPathPanelSegmentWizardSnapshotOverviewPage;
			this.parameterSectionSegmentSnapshotOverviewPageDescription.Size = new System.Drawing.Size(684, 137);
			this.parameterSectionSegmentSnapshotOverviewPageDescription.TabIndex = 1;
			// 
			// stringTextboxSnapshotOverviewPageSnapshotReportDescription
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextboxSnapshotOverviewPageSnapshotReportDescription, true);
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.AutoSize = true;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SnapshotReportDescription");
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.DataPathValid = true;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.LabelSettings.Visible = false;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.Location = new System.Drawing.Point(16, 21);
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.Name = "stringTextboxSnapshotOverviewPageSnapshotReportDescription";
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.RootPathProvider = this.parameterSectionSegmentSnapshotOverviewPageDescription;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.Size = new System.Drawing.Size(652, 100);
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.TabIndex = 1;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.TextboxOptions.MultiLine = true;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.TextboxOptions.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.stringTextboxSnapshotOverviewPageSnapshotReportDescription.TextboxOptions.Size = new System.Drawing.Size(628, 100);
			// 
			// parameterSectionSegmentSnapshotOverviewPageWarnings
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentSnapshotOverviewPageWarnings, true);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.AutoHide = true;
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.AutoSize = true;
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.Controls.Add(this.messageAreaIgnoreAllReportWarnings);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.Controls.Add(this.booleanCheckboxIgnoreAllReportWarnings);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.Controls.Add(this.expertDiagnosticsOverview);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.DataPathValid = true;
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.HeaderCaption.Text = "Warnings";
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.Location = new System.Drawing.Point(8, 8);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.Name = "parameterSectionSegmentSnapshotOverviewPageWarnings";
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.RootPathProvider = this.dataPathPanelSegmentWizardSnapshotOverviewPage;
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.Size = new System.Drawing.Size(684, 111);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.TabIndex = 0;
			// 
			// messageAreaIgnoreAllReportWarnings
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageAreaIgnoreAllReportWarnings, true);
			this.messageAreaIgnoreAllReportWarnings.AutoSize = true;
			this.messageAreaIgnoreAllReportWarnings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.messageAreaIgnoreAllReportWarnings.DefaultMessageLayout = PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.RightBottom;
			this.messageAreaIgnoreAllReportWarnings.Dock = System.Windows.Forms.DockStyle.Top;
			this.messageAreaIgnoreAllReportWarnings.Location = new System.Drawing.Point(40, 95);
			this.messageAreaIgnoreAllReportWarnings.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
			this.messageAreaIgnoreAllReportWarnings.Name = "messageAreaIgnoreAllReportWarnings";
			this.messageAreaIgnoreAllReportWarnings.Size = new System.Drawing.Size(628, 0);
			this.messageAreaIgnoreAllReportWarnings.TabIndex = 3;
			this.messageAreaIgnoreAllReportWarnings.Visible = false;
			// 
			// booleanCheckboxIgnoreAllReportWarnings
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.booleanCheckboxIgnoreAllReportWarnings, true);
			this.booleanCheckboxIgnoreAllReportWarnings.AutoSize = true;
			this.booleanCheckboxIgnoreAllReportWarnings.CheckboxOptions.Size = new System.Drawing.Size(628, 17);
			this.booleanCheckboxIgnoreAllReportWarnings.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Custom;
			this.booleanCheckboxIgnoreAllReportWarnings.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IgnoreAllReportWarnings");
			this.booleanCheckboxIgnoreAllReportWarnings.DataPathValid = true;
			this.booleanCheckboxIgnoreAllReportWarnings.Dock = System.Windows.Forms.DockStyle.Top;
			this.booleanCheckboxIgnoreAllReportWarnings.LabelSettings.Visible = false;
			this.booleanCheckboxIgnoreAllReportWarnings.Location = new System.Drawing.Point(16, 70);
			this.booleanCheckboxIgnoreAllReportWarnings.Name = "booleanCheckboxIgnoreAllReportWarnings";
			this.booleanCheckboxIgnoreAllReportWarnings.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(24, 0, 0, 8);
			this.booleanCheckboxIgnoreAllReportWarnings.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Normal;
			this.booleanCheckboxIgnoreAllReportWarnings.RootPathProvider = this.parameterSectionSegmentSnapshotOverviewPageWarnings;
			this.booleanCheckboxIgnoreAllReportWarnings.Size = new System.Drawing.Size(652, 25);
			this.booleanCheckboxIgnoreAllReportWarnings.TabIndex = 2;
			this.booleanCheckboxIgnoreAllReportWarnings.ValueUpdated += new System.EventHandler(this.BooleanCheckboxIgnoreAllReportWarningsValueUpdated);
			this.booleanCheckboxIgnoreAllReportWarnings.VisibleChanged += new System.EventHandler(this.BooleanCheckboxIgnoreAllReportWarningsVisibleChanged);
			// 
			// expertDiagnosticsOverview
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.expertDiagnosticsOverview, true);
			this.expertDiagnosticsOverview.AutoSize = true;
			this.expertDiagnosticsOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ReportMessages");
			this.expertDiagnosticsOverview.DataPathValid = true;
			this.expertDiagnosticsOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.expertDiagnosticsOverview.Location = new System.Drawing.Point(16, 21);
			this.expertDiagnosticsOverview.MessageDetailsVisible = false;
			this.expertDiagnosticsOverview.Name = "expertDiagnosticsOverview";
			this.expertDiagnosticsOverview.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.expertDiagnosticsOverview.RootPathProvider = this.parameterSectionSegmentSnapshotOverviewPageWarnings;
			this.expertDiagnosticsOverview.Size = new System.Drawing.Size(652, 49);
			this.expertDiagnosticsOverview.TabIndex = 1;
			// 
			// SnapshotOverview
			// 
			this.AutoSize = true;
			this.Controls.Add(this.dataPathPanelSegmentWizardSnapshotOverviewPage);
			this.Name = "SnapshotOverview";
			this.Size = new System.Drawing.Size(700, 318);
			((System.ComponentModel.ISupportInitialize)(this.dataPathPanelSegmentWizardSnapshotOverviewPage)).EndInit();
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.ResumeLayout(false);
			this.dataPathPanelSegmentWizardSnapshotOverviewPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentSnapshotOverviewPageOsciRecords)).EndInit();
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.ResumeLayout(false);
			this.parameterSectionSegmentSnapshotOverviewPageOsciRecords.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxOsciRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentSnapshotOverviewPageDescription)).EndInit();
			this.parameterSectionSegmentSnapshotOverviewPageDescription.ResumeLayout(false);
			this.parameterSectionSegmentSnapshotOverviewPageDescription.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.stringTextboxSnapshotOverviewPageSnapshotReportDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentSnapshotOverviewPageWarnings)).EndInit();
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.ResumeLayout(false);
			this.parameterSectionSegmentSnapshotOverviewPageWarnings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxIgnoreAllReportWarnings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsOverview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public SnapshotOverview()
		{
			// Must run before OnInitialize, which writes to the child controls created here.
			InitializeComponent();
		}

		/// <summary>
		/// OnInit uses the CoDIA Resource Manager for obtaining localized elements and adopting.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The captions set below replace the designer's fixed text, such as "Osci Shots", with
			// localized strings.
			var resourceManager = ResourceManager;

            parameterSectionSegmentSnapshotOverviewPageDescription.HeaderCaption.Text = resourceManager.GetString(
                "Commissioning.Strings",
                "WizardSegmentSnapshotOverviewPage.ParameterSection.Description",
                "1be16612-3b89-42cf-83ae-476046838393",
                "Snapshot Report Description",
                "Parameter Section Title");

            parameterSectionSegmentSnapshotOverviewPageWarnings.HeaderCaption.Text = resourceManager.GetString(
                "Commissioning.Strings",
                "WizardSegmentSnapshotOverviewPage.ParameterSection.Warnings",
                "43f054e6-6bde-4c31-926e-52ba03bd6ed2",
                "Warnings",
                "Parameter Section Title");

            parameterSectionSegmentSnapshotOverviewPageOsciRecords.HeaderCaption.Text = resourceManager.GetString(
                "Commissioning.Strings",
                "WizardSegmentSnapshotOverviewPage.ParameterSection.OsciRecords",
                "eaf2d42a-3c14-404a-a3a0-9b2cec107b4b",
                "Oscilloscope Recordings",
                "Parameter Section Title");

			var message = resourceManager.GetString(
				"Commissioning.Strings",
                "WizardSegmentSnapshotOverviewPage.IgnoreAllReportWarnings.MessageTemplate",
				"be9035e5-f106-4d15-a510-5ef59c6be363",
                "If you proceed without ignoring all report warnings, the report will not be used as a baseline!",
				"Ignore all warnings message");
			
			// Uses the information icon for the warning message.
			var image = resourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information");

			messageIgnoreAllReportWarnings = 
				new MessageTemplate(message, string.Empty, image);

			// The message area is created with Visible = false, so adding the message does not
			// show it; IgnoreMessageVisibilityHandling decides that.
			messageAreaIgnoreAllReportWarnings.Messages.Add(messageIgnoreAllReportWarnings);
		}

		private void BooleanCheckboxIgnoreAllReportWarningsValueUpdated(object sender, EventArgs e)
		{
			// Any sender that is not a BooleanCheckbox arrives as null and fails the check in
			// IgnoreMessageVisibilityHandling.
			IgnoreMessageVisibilityHandling(sender as BooleanCheckbox);
		}

		private void BooleanCheckboxIgnoreAllReportWarningsVisibleChanged(object sender, EventArgs e)
		{
			// Hiding or showing the checkbox must also update the message, or it could stay
			// visible next to a hidden option.
			IgnoreMessageVisibilityHandling(sender as BooleanCheckbox);
		}

		private void IgnoreMessageVisibilityHandling(BooleanCheckbox bc)
		{
			DbC.RequireParameterNotNull(this, bc);

			// The message shows only when the checkbox is visible and unchecked. Visible and
			// unchecked shows it; checked or hidden hides it. Convert.ToBoolean(null) returns
			// false, so a missing value counts as unchecked.
			if( bc.Visible && ! Convert.ToBoolean(bc.Value) )
				messageAreaIgnoreAllReportWarnings.Visible = true;
			else
				messageAreaIgnoreAllReportWarnings.Visible = false;
		}

		#region Properties

		/// <summary>
		/// Value that indicates if the option to do Oscillogram Recozrds should be selected.
		/// </summary>
		public bool DoOsciRecordsChecked
		{
            get {
                var checkbox = booleanCheckboxOsciRecords;
                // A null checkbox value yields false.
                return Convert.ToBoolean(checkbox.Value);
            }
		}
		
		/// <summary>
		/// Value that indicates if the timestamp shoud be visible.
		/// </summary>
		[Category("Codia Appearance")]
		[DefaultValue(true)]
		public bool TimestampVisible
		{
			// Holds no state of its own; it reads and writes the diagnostics view directly.
			get { return expertDiagnosticsOverview.TimestampVisible; }
			set { expertDiagnosticsOverview.TimestampVisible = value; }
		}
		#endregion
	}
}
