/*
 * Hosts a four-page wizard: pick a report type and comment, gather data with a progress page, then
 * show either the report or a failure page. The designer code builds the pages and gives the
 * combobox, textbox and progress page data paths under "ReportWizard". The progress page starts
 * the "CreateReport" command. Its cancel and connection-break actions both run
 * "ReportWizard.Progress.CancelReport". OnInitialize registers the data-bound controls with the
 * control manager and fills in the localized texts and the failure image. The Next handler on the
 * progress page then routes a failed run to the error page.
 */
namespace Briririx.Adm.Controls.ReportWizard
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using BrinoLin.Infrastructure.Localization;
	using PrireLin.DataTypes;
	using PrireLin.Frameworks.GUIBase;
	using PrireLin.Frameworks.GUIBase.BaseControls;
	using PrireLin.Frameworks.GUIBase.StandardControls;
	using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;


	/// <summary>
	/// The wizard form that takes the user step by step through the process of
	/// creating a report.
	/// </summary>
	public class ReportWizard : ManagedControlContainerBase
	{
		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Pages are added as select, progress, report, error, and that order gives each page the
		/// Index the Next handler relies on.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizard;
		private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage page1ReportSelect;
		/// <summary>
		/// Back and Next are disabled here, so while the command runs the user can only cancel.
		/// Cancel runs CancelReport without closing the wizard.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage page2Progress;
		private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage page3ShowReport;
		/// <summary>
		/// Like page3ShowReport, this page disables Back and shows Close and Restart, so a finished
		/// run can be restarted but not stepped back into.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage page3Error;
		/// <summary>
		/// Uses this control as its RootPathProvider. Unlike the other data-bound controls, it gets
		/// no DataPath in the designer code.
		/// </summary>
		private SimpleReportViewer simpleReportViewer;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumCombobox;
		private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxReportComment;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelPage1Controls;
		private PrireLin.Components.GUI.NativeControls.AdvancedPictureBox advancedPictureBoxReportFailed;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel advancedLabelReportFailed;

		/// <summary>
		/// Owned components are released only when disposing is true. The base call runs in both
		/// cases so the base class can clean up too.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null )
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.wizard = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
			this.page1ReportSelect = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.advancedPanelPage1Controls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.stringTextboxReportComment = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
			this.enumCombobox = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.page2Progress = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.page3ShowReport = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.simpleReportViewer = new Briririx.Adm.Controls.ReportWizard.SimpleReportViewer();
			this.page3Error = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.advancedLabelReportFailed = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.advancedPictureBoxReportFailed = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
			this.wizard.SuspendLayout();
			this.page1ReportSelect.PanelContent.SuspendLayout();
			this.page1ReportSelect.SuspendLayout();
			this.advancedPanelPage1Controls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stringTextboxReportComment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumCombobox)).BeginInit();
			this.page2Progress.SuspendLayout();
			this.page3ShowReport.PanelContent.SuspendLayout();
			this.page3ShowReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.simpleReportViewer)).BeginInit();
			this.page3Error.PanelContent.SuspendLayout();
			this.page3Error.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advancedPictureBoxReportFailed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// wizard
			// 
			this.wizard.Location = new System.Drawing.Point(0, 0);
			this.wizard.Name = "wizard";
			this.wizard.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
																											   this.page1ReportSelect,
																											   this.page2Progress,
																											   this.page3ShowReport,
																											   this.page3Error});
			this.wizard.Size = new System.Drawing.Size(840, 584);
			this.wizard.TabIndex = 0;
			// 
			// page1ReportSelect
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.page1ReportSelect, true);
			this.page1ReportSelect.CloseVisible = true;
			this.page1ReportSelect.Location = new System.Drawing.Point(0, 0);
			this.page1ReportSelect.Name = "page1ReportSelect";
			this.page1ReportSelect.NextAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.Cancel;
			// 
			// page1ReportSelect.PanelContent
			// 
			this.page1ReportSelect.PanelContent.AutoScroll = true;
			this.page1ReportSelect.PanelContent.Controls.Add(this.advancedPanelPage1Controls);
			this.page1ReportSelect.Size = new System.Drawing.Size(840, 536);
			this.page1ReportSelect.TabIndex = 1;
			// 
			// advancedPanelPage1Controls
			// 
			this.advancedPanelPage1Controls.AutoSize = true;
			this.advancedPanelPage1Controls.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalShrink;
			this.advancedPanelPage1Controls.Controls.Add(this.stringTextboxReportComment);
			this.advancedPanelPage1Controls.Controls.Add(this.enumCombobox);
			this.advancedPanelPage1Controls.Location = new System.Drawing.Point(0, 0);
			this.advancedPanelPage1Controls.Name = "advancedPanelPage1Controls";
			this.advancedPanelPage1Controls.Padding = new System.Windows.Forms.Padding(16, 16, 8, 8);
			this.advancedPanelPage1Controls.Size = new System.Drawing.Size(608, 206);
			this.advancedPanelPage1Controls.TabIndex = 3;
			// 
			// stringTextboxReportComment
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextboxReportComment, true);
			this.stringTextboxReportComment.AutoSize = true;
			this.stringTextboxReportComment.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ReportWizard.ReportComment");
			this.stringTextboxReportComment.DataPathValid = true;
			this.stringTextboxReportComment.Dock = System.Windows.Forms.DockStyle.Top;
			this.stringTextboxReportComment.Location = new System.Drawing.Point(16, 40);
			this.stringTextboxReportComment.Name = "stringTextboxReportComment";
			this.stringTextboxReportComment.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 8, 0, 0);
			this.stringTextboxReportComment.Size = new System.Drawing.Size(584, 158);
			this.stringTextboxReportComment.TabIndex = 2;
			this.stringTextboxReportComment.TextboxOptions.MultiLine = true;
			this.stringTextboxReportComment.TextboxOptions.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.stringTextboxReportComment.TextboxOptions.Size = new System.Drawing.Size(402, 150);
			// 
			// enumCombobox
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCombobox, true);
			this.enumCombobox.ComboboxOptions.Size = new System.Drawing.Size(402, 21);
			this.enumCombobox.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ReportWizard.ReportTypes");
			this.enumCombobox.DataPathValid = true;
			this.enumCombobox.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumCombobox.Location = new System.Drawing.Point(16, 16);
			this.enumCombobox.Name = "enumCombobox";
			this.enumCombobox.Size = new System.Drawing.Size(584, 24);
			this.enumCombobox.TabIndex = 1;
			// 
			// page2Progress
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.page2Progress, true);
			this.page2Progress.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.page2Progress.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ReportWizard.Progress.CancelReport");
			this.page2Progress.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DoNotCloseOnRunning;
			this.page2Progress.CancelAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
			this.page2Progress.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.IndicateIsRunning;
			this.page2Progress.ConnectionBreakAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ReportWizard.Progress.CancelReport");
			this.page2Progress.ConnectionBreakAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.RequireSuccessPriorCheckDataState;
			this.page2Progress.ConnectionBreakAction.SwitchTo = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.DefinedPageIndex;
			this.page2Progress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ReportWizard.Progress");
			this.page2Progress.DataPathValid = true;
			this.page2Progress.Location = new System.Drawing.Point(0, 0);
			this.page2Progress.Name = "page2Progress";
			this.page2Progress.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.page2Progress.ShowEstimatedRemainingTime = true;
			this.page2Progress.Size = new System.Drawing.Size(840, 536);
			this.page2Progress.StartCommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("CreateReport");
			this.page2Progress.TabIndex = 3;
			// 
			// page3ShowReport
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.page3ShowReport, true);
			this.page3ShowReport.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.page3ShowReport.CloseVisible = true;
			this.page3ShowReport.Location = new System.Drawing.Point(0, 0);
			this.page3ShowReport.Name = "page3ShowReport";
			this.page3ShowReport.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			// 
			// page3ShowReport.PanelContent
			// 
			this.page3ShowReport.PanelContent.Controls.Add(this.simpleReportViewer);
			this.page3ShowReport.RestartVisible = true;
			this.page3ShowReport.Size = new System.Drawing.Size(840, 536);
			this.page3ShowReport.TabIndex = 5;
			// 
			// simpleReportViewer
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.simpleReportViewer, true);
			this.simpleReportViewer.DataPathValid = true;
			this.simpleReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simpleReportViewer.Location = new System.Drawing.Point(0, 0);
			this.simpleReportViewer.Name = "simpleReportViewer";
			this.simpleReportViewer.RootPathProvider = this;
			this.simpleReportViewer.Size = new System.Drawing.Size(840, 480);
			this.simpleReportViewer.TabIndex = 1;
			// 
			// page3Error
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.page3Error, true);
			this.page3Error.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.page3Error.CloseVisible = true;
			this.page3Error.Location = new System.Drawing.Point(0, 0);
			this.page3Error.Name = "page3Error";
			this.page3Error.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			// 
			// page3Error.PanelContent
			// 
			this.page3Error.PanelContent.AutoScroll = true;
			this.page3Error.PanelContent.Controls.Add(this.advancedLabelReportFailed);
			this.page3Error.PanelContent.Controls.Add(this.advancedPictureBoxReportFailed);
			this.page3Error.RestartVisible = true;
			this.page3Error.Size = new System.Drawing.Size(840, 536);
			this.page3Error.TabIndex = 7;
			// 
			// advancedLabelReportFailed
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.advancedLabelReportFailed, true);
			this.advancedLabelReportFailed.AutoSize = true;
			this.advancedLabelReportFailed.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalShrink;
			this.advancedLabelReportFailed.Location = new System.Drawing.Point(256, 80);
			this.advancedLabelReportFailed.Name = "advancedLabelReportFailed";
			this.advancedLabelReportFailed.Size = new System.Drawing.Size(408, 3);
			this.advancedLabelReportFailed.TabIndex = 3;
			this.advancedLabelReportFailed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// advancedPictureBoxReportFailed
			// 
			this.advancedPictureBoxReportFailed.Location = new System.Drawing.Point(16, 16);
			this.advancedPictureBoxReportFailed.Name = "advancedPictureBoxReportFailed";
			this.advancedPictureBoxReportFailed.Size = new System.Drawing.Size(160, 128);
			this.advancedPictureBoxReportFailed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.advancedPictureBoxReportFailed.TabIndex = 2;
			this.advancedPictureBoxReportFailed.TabStop = false;
			// 
			// ReportWizard
			// 
			this.Controls.Add(this.wizard);
			this.Name = "ReportWizard";
			this.Size = new System.Drawing.Size(840, 584);
			this.wizard.ResumeLayout(false);
			this.page1ReportSelect.PanelContent.ResumeLayout(false);
			this.page1ReportSelect.PanelContent.PerformLayout();
			this.page1ReportSelect.ResumeLayout(false);
			this.advancedPanelPage1Controls.ResumeLayout(false);
			this.advancedPanelPage1Controls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.stringTextboxReportComment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumCombobox)).EndInit();
			this.page2Progress.ResumeLayout(false);
			this.page3ShowReport.PanelContent.ResumeLayout(false);
			this.page3ShowReport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.simpleReportViewer)).EndInit();
			this.page3Error.PanelContent.ResumeLayout(false);
			this.page3Error.PanelContent.PerformLayout();
			this.page3Error.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advancedPictureBoxReportFailed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public ReportWizard()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Subscribed once, in the constructor after InitializeComponent, because page2Progress
			// only exists after that call. Removing this handler sends failed runs to the report
			// page.
			this.page2Progress.Next += new ExtActionPageSwitchEventHandler(page2Progress_Next);		
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The base initialization runs first, so ControlManager is used only after it is set
			// up. These three controls carry data paths and are registered here rather than in the
			// designer code.
			this.ControlManager.RegisterManageableControl(this.simpleReportViewer);
			// The combobox is bound to "ReportWizard.ReportTypes" and supplies the report type
			// chosen on the first page.
			this.ControlManager.RegisterManageableControl(this.enumCombobox);
			// The textbox is bound to "ReportWizard.ReportComment", so whatever the user types is
			// stored at that data path.
			this.ControlManager.RegisterManageableControl(this.stringTextboxReportComment);

			// Each lookup passes a resource set, a key, an id, fallback text and a note for
			// translators. The fallback text is what appears when no localized entry exists.
			IResourceManager rm = this.ResourceManager;
			// Every step title gives its step as n/3. The report page and the error page both say
			// 3/3 because a run ends on just one of them.
			this.page1ReportSelect.StepTitle = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.Step1.Title", 
				"0b9d260b-6a7d-4556-a294-09b9d48adcb8", 
				"Step 1/3: Select report type", "Report wizard title of step 1");
			this.page1ReportSelect.StepDescription = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.Step1.Description",
				"1e6fa165-577c-4a7e-a1c1-dc6ad65f3fea", "Select the type of report you want to create",
				"Report wizard description of step 1");

			this.page2Progress.StepTitle = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.Step2.Title", 
				"e76a299c-6a53-4fef-9650-4a009b054aa1", 
				"Step 2/3: Gathering report data...", "Report wizard title of step 2");
			// The progress page also shows an estimated remaining time beneath this description.
			this.page2Progress.StepDescription = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.Step2.Description",
				"04404ec0-689a-4e62-a431-c8540e996de3", 
				"Please wait while report data is being assembled",
				"Report wizard description of step 2");


			this.page3ShowReport.StepTitle = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.Step3.Title", 
				"b6635ac9-a381-433a-a9dc-5de5c7eb349e", 
				"Step 3/3: Report created", "Report wizard title of step 3");
			this.page3ShowReport.StepDescription = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.Step3.Description",
				"9955dd0b-f401-40e0-bd14-cef86569fc79", 
				"You can review, print and save your report here",
				"Report wizard description of step 3");

			this.page3Error.StepTitle = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.StepError.Title", 
				"06c5447e-658f-4c0b-8251-e562d7e1518c", 
				"Step 3/3: Report creation failed", "Report wizard title of error page");
			this.page3Error.StepDescription = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.StepError.Description",
				"0719d8b9-d5f4-4bbe-9f3d-10c5d68bc318", 
				"It was not possible to create the desired report",
				"Report wizard description of error page");
			// The label is the only text on the error page. It sits to the right of the failure
			// image, which is placed at 16,16 and is 160 wide.
			this.advancedLabelReportFailed.Text = 
				rm.GetString("Adm2Controls.Strings", "ReportWizard.StepError.Message", 
				"93ac7b59-9a83-434d-a462-cb707fd2d3a2", 
				"Report creation failed", "Report wizard message on error page");
			// The failure image is loaded here and not in InitializeComponent, like the texts
			// above, because it comes from the resource manager.
			this.advancedPictureBoxReportFailed.Image = rm.GetImage("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
		}

		/// <summary>
		/// Runs when the progress page switches onward after its start command ends. It chooses
		/// between the report page and the error page.
		/// </summary>
		private void page2Progress_Next(object sender, ExtActionPageSwitchEventArgs e)
		{
			// Only an Error result redirects the wizard. Any other result keeps the default
			// switch, which follows the order of wizard.Pages, so page3ShowReport must stay
			// directly after page2Progress.
			if (this.page2Progress.CommandResult == ECommandState.Error) 
			{
				// The error page is picked by its own index rather than a fixed number, so
				// reordering the pages does not break this redirect.
				e.NewIndex = this.page3Error.Index;
			}
		}
	}
}
