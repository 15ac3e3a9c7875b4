/*
 * Builds a two-tab parameter form on the BaseForm framework. The Topology tab shows a topology
 * control bound to SnapshotTopology. The Limits tab stacks the segment measurement limits bound to
 * Limits above two checkboxes bound to the coupler alarm and warning switches. Each bound control
 * is registered with guiManager, and its DataPath links it to the device data. The constructor
 * builds the layout and then hides the identification area, toolbars and status bar. The captions
 * are replaced with localized text once the resource manager provider initializes.
 */
namespace Briririx.Fdh1.Gui.CustomizedSegment
{
    using System;
    using System.Windows.Forms;

    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;

    using BrinoLin.Infrastructure.Localization;
    using Briririx.Adm.Controls.Parameterization.Offline;

    /// <summary>
    /// Customized Segment GUI
    /// </summary>
    public class CustomizedSegmentGui : BaseForm
    {
        /// <summary>
        /// Created first in InitializeComponent and passed to the function controller's
        /// constructor; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        /// <summary>
        /// Has no place in the layout; it is only handed to components and registered with
        /// guiManager.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        /// <summary>
        /// Fills panelContent inside its 4-pixel padding, with the Topology page added before the
        /// Limits page.
        /// </summary>
        private AdvancedTabControl advancedTabControl;
        /// <summary>
        /// Its designer caption is overwritten by the localized text when the resource manager
        /// initializes.
        /// </summary>
        private AdvancedTabPage pageTopology;
        private AdvancedTabPage pageLimits;
        /// <summary>
        /// Grows only vertically around both sections, so the AutoScroll on pageLimits can scroll
        /// once the content is taller than the page.
        /// </summary>
        private AdvancedPanel panelSegmentSettings;
        /// <summary>
        /// Only its header font is set in the designer; the header text comes from the localization
        /// step.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionCouplerAlarms;
        /// <summary>
        /// Bound to Limits.COUPLER_ALARMS.ALARM_ON_OFF; the OOS suffix names no separate parameter.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxCouplerOOS;
        /// <summary>
        /// Bound to Limits.COUPLER_ALARMS.WARNING_ON_OFF, not to an alarm switch.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxCouplerMR;
        /// <summary>
        /// Holds segmentConfMeasurements and shows its status column.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentLimits;
        /// <summary>
        /// Bound to the whole Limits path, so it shares that data branch with the coupler alarm
        /// checkboxes.
        /// </summary>
        private SegmentConfMeasurements segmentConfMeasurements;
        /// <summary>
        /// Bound to SnapshotTopology and set to show the expected field device count.
        /// </summary>
        private Briririx.Fdh1.Shared.Controls.Fdh1ExpertTopology expertTopology;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the function controller, so disposing it releases that
            // too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form always gets its own cleanup
            // call.
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Controls docked Top stack in reverse order of adding, so the second-added control ends
        /// up uppermost: segment limits above coupler alarms, and the warning checkbox above the
        /// alarm checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(components);
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.advancedTabControl = new AdvancedTabControl();
            this.pageTopology = new AdvancedTabPage();
            this.expertTopology = new Briririx.Fdh1.Shared.Controls.Fdh1ExpertTopology();
            this.pageLimits = new AdvancedTabPage();
            this.panelSegmentSettings = new AdvancedPanel();
            this.parameterSectionCouplerAlarms = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.booleanCheckboxCouplerOOS = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.booleanCheckboxCouplerMR = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.parameterSectionSegmentLimits = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.segmentConfMeasurements = new SegmentConfMeasurements();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTabControl)).BeginInit();
            this.advancedTabControl.SuspendLayout();
            this.pageTopology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).BeginInit();
            this.pageLimits.SuspendLayout();
            this.panelSegmentSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionCouplerAlarms)).BeginInit();
            this.parameterSectionCouplerAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerOOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerMR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentLimits)).BeginInit();
            this.parameterSectionSegmentLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentConfMeasurements)).BeginInit();
            this.SuspendLayout();
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.BlendColor = System.Drawing.SystemColors.Control;
            this.messageArea.Size = new System.Drawing.Size(800, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new System.Drawing.Size(800, 60);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(711, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(advancedTabControl);
            this.panelContent.Location = new System.Drawing.Point(0, 95);
            this.panelContent.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.panelContent.Size = new System.Drawing.Size(800, 437);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 532);
            this.panelActionArea.Size = new System.Drawing.Size(800, 45);
            //
            // dtmFunctionController
            //
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // actionArea
            // 
            this.actionArea.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.SetButtonActionSaveRestoreDTMCreate;
            this.actionArea.Dock = DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(800, 45);
            this.actionArea.TabIndex = 0;
            // 
            // advancedTabControl
            // 
            this.advancedTabControl.Controls.Add(this.pageTopology);
            this.advancedTabControl.Controls.Add(this.pageLimits);
            this.advancedTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedTabControl.Location = new System.Drawing.Point(4, 4);
            this.advancedTabControl.Name = "advancedTabControl";
            this.advancedTabControl.Size = new System.Drawing.Size(792, 433);
            this.advancedTabControl.TabIndex = 0;
            this.advancedTabControl.TabPageBorder = true;
            // 
            // pageTopology
            // 
            this.pageTopology.AutoScroll = true;
            this.pageTopology.Controls.Add(this.expertTopology);
            this.pageTopology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageTopology.Location = new System.Drawing.Point(2, 23);
            this.pageTopology.Name = "pageTopology";
            this.pageTopology.Size = new System.Drawing.Size(787, 407);
            this.pageTopology.TabIndex = 0;
            this.pageTopology.Text = "Topology";
            // 
            // expertTopology
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            this.expertTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SnapshotTopology");
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.expertTopology, true);
            this.expertTopology.Name = "expertTopology";
            this.expertTopology.ShowExpectedFieldDeviceCount = true;
            this.expertTopology.Size = new System.Drawing.Size(700, 268);
            this.expertTopology.TabIndex = 11;
            // 
            // pageLimits
            // 
            this.pageLimits.AutoScroll = true;
            this.pageLimits.Controls.Add(this.panelSegmentSettings);
            this.pageLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageLimits.Location = new System.Drawing.Point(2, 23);
            this.pageLimits.Name = "pageLimits";
            this.pageLimits.Size = new System.Drawing.Size(787, 407);
            this.pageLimits.TabIndex = 1;
            this.pageLimits.Text = "Limits";
            // 
            // panelSegmentSettings
            // 
            this.panelSegmentSettings.AutoSize = true;
            this.panelSegmentSettings.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.panelSegmentSettings.Controls.Add(this.parameterSectionCouplerAlarms);
            this.panelSegmentSettings.Controls.Add(this.parameterSectionSegmentLimits);
            this.panelSegmentSettings.Location = new System.Drawing.Point(8, 8);
            this.panelSegmentSettings.Name = "panelSegmentSettings";
            this.panelSegmentSettings.Size = new System.Drawing.Size(650, 226);
            this.panelSegmentSettings.TabIndex = 3;
            // 
            // parameterSectionCouplerAlarms
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionCouplerAlarms, true);
            this.parameterSectionCouplerAlarms.AutoSize = true;
            this.parameterSectionCouplerAlarms.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.parameterSectionCouplerAlarms.Controls.Add(this.booleanCheckboxCouplerOOS);
            this.parameterSectionCouplerAlarms.Controls.Add(this.booleanCheckboxCouplerMR);
            this.parameterSectionCouplerAlarms.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionCouplerAlarms.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionCouplerAlarms.Location = new System.Drawing.Point(0, 156);
            this.parameterSectionCouplerAlarms.Name = "parameterSectionCouplerAlarms";
            this.parameterSectionCouplerAlarms.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionCouplerAlarms.Size = new System.Drawing.Size(650, 70);
            this.parameterSectionCouplerAlarms.TabIndex = 3;
            // 
            // booleanCheckboxCouplerOOS
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxCouplerOOS, true);
            this.booleanCheckboxCouplerOOS.AutoSize = true;
            this.booleanCheckboxCouplerOOS.CheckboxOptions.Size = new System.Drawing.Size(360, 14);
            this.booleanCheckboxCouplerOOS.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Limits.COUPLER_ALARMS.ALARM_ON_OFF");
            this.booleanCheckboxCouplerOOS.DataPathValid = true;
            this.booleanCheckboxCouplerOOS.Dock = System.Windows.Forms.DockStyle.Top;
            this.booleanCheckboxCouplerOOS.LabelSettings.Width = 250;
            this.booleanCheckboxCouplerOOS.Location = new System.Drawing.Point(16, 32);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxCouplerOOS, true);
            this.booleanCheckboxCouplerOOS.Name = "booleanCheckboxCouplerOOS";
            this.booleanCheckboxCouplerOOS.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.booleanCheckboxCouplerOOS.ParameterStateVisibility = ControlVisibility.CreationVisibilityOnly;
            this.booleanCheckboxCouplerOOS.Size = new System.Drawing.Size(618, 22);
            this.booleanCheckboxCouplerOOS.TabIndex = 3;
            // 
            // booleanCheckboxCouplerMR
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxCouplerMR, true);
            this.booleanCheckboxCouplerMR.AutoSize = true;
            this.booleanCheckboxCouplerMR.CheckboxOptions.Size = new System.Drawing.Size(360, 14);
            this.booleanCheckboxCouplerMR.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Limits.COUPLER_ALARMS.WARNING_ON_OFF");
            this.booleanCheckboxCouplerMR.DataPathValid = true;
            this.booleanCheckboxCouplerMR.Dock = System.Windows.Forms.DockStyle.Top;
            this.booleanCheckboxCouplerMR.LabelSettings.Width = 250;
            this.booleanCheckboxCouplerMR.Location = new System.Drawing.Point(16, 10);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxCouplerMR, true);
            this.booleanCheckboxCouplerMR.Name = "booleanCheckboxCouplerMR";
            this.booleanCheckboxCouplerMR.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.booleanCheckboxCouplerMR.ParameterStateVisibility = ControlVisibility.CreationVisibilityOnly;
            this.booleanCheckboxCouplerMR.Size = new System.Drawing.Size(618, 22);
            this.booleanCheckboxCouplerMR.TabIndex = 4;
            // 
            // parameterSectionSegmentLimits
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentLimits, true);
            this.parameterSectionSegmentLimits.AutoSize = true;
            this.parameterSectionSegmentLimits.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.parameterSectionSegmentLimits.Controls.Add(this.segmentConfMeasurements);
            this.parameterSectionSegmentLimits.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionSegmentLimits.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionSegmentLimits.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionSegmentLimits.Name = "parameterSectionSegmentLimits";
            this.parameterSectionSegmentLimits.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionSegmentLimits.Size = new System.Drawing.Size(650, 156);
            this.parameterSectionSegmentLimits.TabIndex = 1;
            // 
            // segmentConfMeasurements
            // 
            codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentConfMeasurements, true);
            this.segmentConfMeasurements.AutoSize = true;
            this.segmentConfMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Limits");
            this.segmentConfMeasurements.DataPathValid = true;
            this.segmentConfMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentConfMeasurements.Location = new System.Drawing.Point(16, 10);
            this.guiManager.SetManagedByGuiFramework(this.segmentConfMeasurements, true);
            this.segmentConfMeasurements.Name = "segmentConfMeasurements";
            this.segmentConfMeasurements.Size = new System.Drawing.Size(618, 130);
            this.segmentConfMeasurements.StatusColumnVisible = true;
            this.segmentConfMeasurements.TabIndex = 0;
            // 
            // CustomizedSegmentGui
            // 
            this.Name = "CustomizedSegmentGui";
            this.Size = new System.Drawing.Size(800, 600);
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTabControl)).EndInit();
            this.advancedTabControl.ResumeLayout(false);
            this.pageTopology.ResumeLayout(false);
            this.pageTopology.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).EndInit();
            this.pageLimits.ResumeLayout(false);
            this.pageLimits.PerformLayout();
            this.panelSegmentSettings.ResumeLayout(false);
            this.panelSegmentSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionCouplerAlarms)).EndInit();
            this.parameterSectionCouplerAlarms.ResumeLayout(false);
            this.parameterSectionCouplerAlarms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerOOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerMR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentLimits)).EndInit();
            this.parameterSectionSegmentLimits.ResumeLayout(false);
            this.parameterSectionSegmentLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentConfMeasurements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomizedSegmentGui"/> class.
        /// </summary>
        public CustomizedSegmentGui()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Set after InitializeComponent so the designer layout cannot turn these areas back
            // on.
            IdentificationAreaAvailable = false;
            // With these areas hidden, only the tab control and the action area remain in view.
            ToolbarsVisible = false;
            StatusBarVisible = false;
        }

        #endregion

        /// <summary>
        /// set the texts in the GUI of this diagnostic
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base call runs first so resourceManagerProvider is ready before any lookup.
            base.OnResourceManagerProviderInitialization(sender, e);
            // The same string table is used for all four captions, each looked up under its own
            // key.
            IResourceManager resourceManager = resourceManagerProvider.ResourceManager;
            // Replaces the designer caption "Limits"; the fourth argument is the fallback text
            // when no translation is found.
            pageLimits.Text = resourceManager.GetString(@"CustomizedSegmentGui.Strings", @"TabPage.SegmentLimits", @"65e4c213-05e7-4084-8058-7a575f18ec54", @"Segment Limits", @"Segment Limits tab in Customized Segment Gui");
            // The fallback matches the designer caption, so an untranslated tab keeps reading
            // "Topology".
            pageTopology.Text = resourceManager.GetString(@"CustomizedSegmentGui.Strings", @"TabPage.TopologySettings", @"a34a7a88-8b73-4eed-989d-2bd4961320a9", "Topology", "Topology settings tab in Customized Segment Gui");
            // This is the only place the coupler section gets a header caption.
            parameterSectionCouplerAlarms.HeaderCaption.Text = resourceManager.GetString(@"CustomizedSegmentGui.Strings", @"ParameterSection.CouplerAlarms", @"02b457be-586c-4234-95b1-6f17f189d3d2", "Coupler Alarm Settings", "Title of Coupler Alarms Parameter Section");
            // Uses the same fallback text as the Limits tab but a separate key, so the two can be
            // translated differently.
            parameterSectionSegmentLimits.HeaderCaption.Text = resourceManager.GetString(@"CustomizedSegmentGui.Strings", @"ParameterSection.SegmentLimits", @"8ed22000-0d57-4a4f-984b-cb73783dcdea", @"Segment Limits", @"Title of Limits Parameter Section");
        }
    } // Gui
} // Namespace
