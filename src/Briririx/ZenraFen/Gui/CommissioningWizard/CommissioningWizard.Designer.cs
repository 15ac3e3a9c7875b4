using System;
using Briririx.ZenraFen.Controls;
using PrireLin;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using PrireLin.Components.GUI.Xceed;
using Briririx.Services;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Frameworks.GUIBase;
using Briririx.DataTypes;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Gui.CommissioningWizard
{
   public partial class CommissioningWizard : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
   {
      /// <summary>
      /// Builds the form's layout. The wizard starts hidden and the navigation tree starts
      /// disabled; page order follows the Pages.AddRange list, so reordering it changes the step
      /// sequence.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
         this.identificationAreaOffline = new Briririx.ZenraFen.Controls.IdentificationAreaOnline();
         this.wizardCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
         this.wizardPage1 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage();
         this.progressWizardPageInitCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
         this.defaultWizardPageSegmentTopology = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
         this.expertTopology = new Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
         this.segmentDataPathProvider = new Briririx.ZenraFen.Controls.AdmSegmentDataPathProvider(this.components);
         this.progressWizardPageInitFieldDeviceTagging = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
         this.defaultWizardPageFieldDeviceTagging = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
         this.dataPathPanelWizardPageFieldDeviceTagging = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
         this.fieldDeviceTagging = new Briririx.Adm.Controls.Commissioning.FieldDeviceTagging();
         this.parameterSectionFieldDeviceTaggingSystemTags = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.stringTextboxSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
         this.stringTextboxAdmBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
         this.progressWizardPageInitMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
         this.defaultWizardPageMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
         this.dataPathPanelWizardPageMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
         this.advancedTabControlMonitoring = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
         this.advancedTabPageMonitoringOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
         this.dataPathPanelMonitoringOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
         this.parameterSectionMonitoringExpertMessages = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.panelClearOutdatedMessages = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
         this.commandButtonClearOutdatedMessages = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
         this.expertDiagnosticsMonitoringOverview = new Briririx.Adm.Controls.Monitoring.ExpertDiagnostics();
         this.parameterSectionMonitoringSegmentQuality = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.dgwSegmentDiagnosisMonitoringOverview = new Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea();
         this.advancedTabPageMonitoringSystemSegmentMeasurements = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
         this.segmentDeviceDetailsView = new Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView();
         this.systemSegmentMeasurements = new Briririx.ZenraFen.Controls.Measurement.SystemSegmentMeasurements();
         this.advancedTabPageMonitoringDeviceSignalLevels = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
         this.deviceMeasurements = new Briririx.ZenraFen.Controls.Measurement.DeviceMeasurements();
         this.progressWizardPageSnapshot = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
         this.defaultWizardPageSnapshotOverview = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
         this.snapshotOverview = new Briririx.Adm.Controls.Commissioning.SnapshotOverview();
         this.progressWizardPageOsciRecords = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
         this.defaultWizardPageSnapshotReport = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
         this.snapshotReportViewer = new Briririx.Adm.Controls.Reporting.ReportViewer();
         this.defaultWizardPageConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
         this.dataPathPanelWizardPageConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
         this.parameterSectionNodeSignalLevelLimitValues = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.fdConfMeasurements = new Briririx.ZenraFen.Controls.Parameterization.FDConfMeasurements();
         this.parameterSectionSegmentLimitValues = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.dgwSegmentConfMeasurementsOnline = new Briririx.ZenraFen.Controls.Parameterization.DgwSegmentConfMeasurementsOnline();
         this.parameterSectionConfigurationSegmentAlarms = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.booleanCheckboxTrunkAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
         this.booleanCheckboxPSB = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
         this.booleanCheckboxPSA = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
         this.parameterSectionConfigurationGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.universalLabelConfiguartionBoardType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
         this.universalLabelConfigurationSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
         this.universalLabelConfigurationAdmTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
         this.defaultWizardPageCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
         this.dataPathPanelWizardPageCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
         this.parameterSectionCommissioningResultSummary = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.advancedPanelCommissioningResultSummary = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
         this.enumPictureboxCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
         this.universalLabelCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
         this.progressWizardPageCancelCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
         this.panelMain = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
         this.dataPathPanelCommissioningAdmOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
         this.panelCommissioningAdmOverviewLayout = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
         this.parameterSectionSegmentCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.segmentCommissioningControl4 = new Briririx.ZenraFen.Controls.SegmentCommissioningControl();
         this.segmentCommissioningControl3 = new Briririx.ZenraFen.Controls.SegmentCommissioningControl();
         this.segmentCommissioningControl2 = new Briririx.ZenraFen.Controls.SegmentCommissioningControl();
         this.segmentCommissioningControl1 = new Briririx.ZenraFen.Controls.SegmentCommissioningControl();
         this.messageareaStartCommissionHint = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
         this.sectionSystemGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.enumXDStatusSystem = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
         this.stringInformationTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
         this.dataPathPanelCommissioningOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
         this.sectionCommissioned = new PrireLin.Components.GUI.NativeControls.GroupingSection();
         this.tbAdmOverviewCommissionedGrid = new Briririx.ZenraFen.Controls.Parameterization.Online.TBAdmOverviewCommissionedGrid();
         this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
         this.expandoTreeNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
         this.treeViewAdmSelector = new Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline(this.components);
         this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
         this.panelIdentificationArea.SuspendLayout();
         this.panelContent.SuspendLayout();
         this.panelActionArea.SuspendLayout();
         this.wizardCommissioning.SuspendLayout();
         this.progressWizardPageInitCommissioning.SuspendLayout();
         this.defaultWizardPageSegmentTopology.PanelContent.SuspendLayout();
         this.defaultWizardPageSegmentTopology.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentDataPathProvider)).BeginInit();
         this.progressWizardPageInitFieldDeviceTagging.SuspendLayout();
         this.defaultWizardPageFieldDeviceTagging.PanelContent.SuspendLayout();
         this.defaultWizardPageFieldDeviceTagging.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageFieldDeviceTagging)).BeginInit();
         this.dataPathPanelWizardPageFieldDeviceTagging.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.fieldDeviceTagging)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDeviceTaggingSystemTags)).BeginInit();
         this.parameterSectionFieldDeviceTaggingSystemTags.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.stringTextboxSegmentTag)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.stringTextboxAdmBlockTag)).BeginInit();
         this.progressWizardPageInitMonitoring.SuspendLayout();
         this.defaultWizardPageMonitoring.PanelContent.SuspendLayout();
         this.defaultWizardPageMonitoring.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageMonitoring)).BeginInit();
         this.dataPathPanelWizardPageMonitoring.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.advancedTabControlMonitoring)).BeginInit();
         this.advancedTabControlMonitoring.SuspendLayout();
         this.advancedTabPageMonitoringOverview.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelMonitoringOverview)).BeginInit();
         this.dataPathPanelMonitoringOverview.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionMonitoringExpertMessages)).BeginInit();
         this.parameterSectionMonitoringExpertMessages.SuspendLayout();
         this.panelClearOutdatedMessages.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.commandButtonClearOutdatedMessages)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsMonitoringOverview)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionMonitoringSegmentQuality)).BeginInit();
         this.parameterSectionMonitoringSegmentQuality.SuspendLayout();
         this.advancedTabPageMonitoringSystemSegmentMeasurements.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.systemSegmentMeasurements)).BeginInit();
         this.advancedTabPageMonitoringDeviceSignalLevels.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).BeginInit();
         this.progressWizardPageSnapshot.SuspendLayout();
         this.defaultWizardPageSnapshotOverview.PanelContent.SuspendLayout();
         this.defaultWizardPageSnapshotOverview.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.snapshotOverview)).BeginInit();
         this.progressWizardPageOsciRecords.SuspendLayout();
         this.defaultWizardPageSnapshotReport.PanelContent.SuspendLayout();
         this.defaultWizardPageSnapshotReport.SuspendLayout();
         this.defaultWizardPageConfiguration.PanelContent.SuspendLayout();
         this.defaultWizardPageConfiguration.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageConfiguration)).BeginInit();
         this.dataPathPanelWizardPageConfiguration.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionNodeSignalLevelLimitValues)).BeginInit();
         this.parameterSectionNodeSignalLevelLimitValues.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.fdConfMeasurements)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentLimitValues)).BeginInit();
         this.parameterSectionSegmentLimitValues.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dgwSegmentConfMeasurementsOnline)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionConfigurationSegmentAlarms)).BeginInit();
         this.parameterSectionConfigurationSegmentAlarms.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxTrunkAlarm)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxPSB)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxPSA)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionConfigurationGeneral)).BeginInit();
         this.parameterSectionConfigurationGeneral.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelConfiguartionBoardType)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelConfigurationSegmentTag)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelConfigurationAdmTag)).BeginInit();
         this.defaultWizardPageCommissioningResult.PanelContent.SuspendLayout();
         this.defaultWizardPageCommissioningResult.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageCommissioningResult)).BeginInit();
         this.dataPathPanelWizardPageCommissioningResult.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionCommissioningResultSummary)).BeginInit();
         this.parameterSectionCommissioningResultSummary.SuspendLayout();
         this.advancedPanelCommissioningResultSummary.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxCommissioningResult)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelCommissioningResult)).BeginInit();
         this.progressWizardPageCancelCommissioning.SuspendLayout();
         this.panelMain.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelCommissioningAdmOverview)).BeginInit();
         this.dataPathPanelCommissioningAdmOverview.SuspendLayout();
         this.panelCommissioningAdmOverviewLayout.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentCommissioning)).BeginInit();
         this.parameterSectionSegmentCommissioning.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.sectionSystemGeneral)).BeginInit();
         this.sectionSystemGeneral.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.enumXDStatusSystem)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.stringInformationTag)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelCommissioningOverview)).BeginInit();
         this.dataPathPanelCommissioningOverview.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.sectionCommissioned)).BeginInit();
         this.sectionCommissioned.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.tbAdmOverviewCommissionedGrid)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
         this.taskPane.SuspendLayout();
         this.expandoTreeNavigation.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
         this.SuspendLayout();
         // 
         // guiManager
         // 
         this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.CallByApplicationToolsDll;
         // 
         // codiaTooltip
         // 
         this.codiaTooltip.InitialDelay = 2000;
         // 
         // messageArea
         // 
         this.messageArea.Size = new System.Drawing.Size(880, 9);
         // 
         // panelIdentificationArea
         // 
         this.panelIdentificationArea.AutoSize = true;
         this.panelIdentificationArea.Controls.Add(this.identificationAreaOffline);
         this.panelIdentificationArea.Size = new System.Drawing.Size(880, 71);
         // 
         // panelUserToolbar
         // 
         this.panelUserToolbar.Size = new System.Drawing.Size(791, 25);
         // 
         // panelContent
         // 
         this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.panelContent.Controls.Add(this.panelMain);
         this.panelContent.Controls.Add(this.wizardCommissioning);
         this.panelContent.Location = new System.Drawing.Point(0, 106);
         this.panelContent.Size = new System.Drawing.Size(880, 522);
         // 
         // panelActionArea
         // 
         this.panelActionArea.AutoSize = true;
         this.panelActionArea.Controls.Add(this.actionArea);
         this.panelActionArea.Location = new System.Drawing.Point(0, 628);
         this.panelActionArea.Size = new System.Drawing.Size(880, 45);
         // 
         // splitter
         // 
         this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Standard;
         this.splitter.Location = new System.Drawing.Point(208, 0);
         this.splitter.Name = "splitter";
         this.splitter.ShowArrows = true;
         this.splitter.Size = new System.Drawing.Size(5, 520);
         this.splitter.TabIndex = 13;
         this.splitter.TabStop = false;
         // 
         // identificationAreaOffline
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOffline, true);
         this.identificationAreaOffline.AutoSize = true;
         this.identificationAreaOffline.BackColor = System.Drawing.Color.White;
         this.identificationAreaOffline.Dock = System.Windows.Forms.DockStyle.Top;
         this.identificationAreaOffline.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.identificationAreaOffline, true);
         this.identificationAreaOffline.Name = "identificationAreaOffline";
         this.identificationAreaOffline.Size = new System.Drawing.Size(880, 71);
         this.identificationAreaOffline.TabIndex = 0;
         // 
         // wizardCommissioning
         // 
         this.wizardCommissioning.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.wizardCommissioning, true);
         this.wizardCommissioning.Name = "wizardCommissioning";
         this.wizardCommissioning.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
            this.wizardPage1,
            this.progressWizardPageInitCommissioning,
            this.defaultWizardPageSegmentTopology,
            this.progressWizardPageInitFieldDeviceTagging,
            this.defaultWizardPageFieldDeviceTagging,
            this.progressWizardPageInitMonitoring,
            this.defaultWizardPageMonitoring,
            this.progressWizardPageSnapshot,
            this.defaultWizardPageSnapshotOverview,
            this.progressWizardPageOsciRecords,
            this.defaultWizardPageSnapshotReport,
            this.defaultWizardPageConfiguration,
            this.defaultWizardPageCommissioningResult,
            this.progressWizardPageCancelCommissioning});
         this.wizardCommissioning.Size = new System.Drawing.Size(878, 520);
         this.wizardCommissioning.TabIndex = 0;
         this.wizardCommissioning.Visible = false;
         // 
         // wizardPage1
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardPage1, true);
         this.wizardPage1.Location = new System.Drawing.Point(0, 0);
         this.wizardPage1.Name = "wizardPage1";
         this.wizardPage1.Size = new System.Drawing.Size(878, 472);
         this.wizardPage1.TabIndex = 31;
         // 
         // progressWizardPageInitCommissioning
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageInitCommissioning, true);
         this.progressWizardPageInitCommissioning.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageInitCommissioning.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.progressWizardPageInitCommissioning, true);
         this.progressWizardPageInitCommissioning.Name = "progressWizardPageInitCommissioning";
         this.progressWizardPageInitCommissioning.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageInitCommissioning.Size = new System.Drawing.Size(878, 472);
         this.progressWizardPageInitCommissioning.TabIndex = 27;
         // 
         // defaultWizardPageSegmentTopology
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageSegmentTopology, true);
         this.defaultWizardPageSegmentTopology.Location = new System.Drawing.Point(0, 0);
         this.defaultWizardPageSegmentTopology.Name = "defaultWizardPageSegmentTopology";
         this.defaultWizardPageSegmentTopology.PanelContent.AutoScroll = true;
         this.defaultWizardPageSegmentTopology.PanelContent.Controls.Add(this.expertTopology);
         this.defaultWizardPageSegmentTopology.Size = new System.Drawing.Size(878, 472);
         this.defaultWizardPageSegmentTopology.TabIndex = 5;
         // 
         // expertTopology
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
         this.expertTopology.AutoSize = true;
         this.expertTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Topology");
         this.expertTopology.Location = new System.Drawing.Point(8, 8);
         this.guiManager.SetManagedByGuiFramework(this.expertTopology, true);
         this.expertTopology.Name = "expertTopology";
         this.expertTopology.RootPathProvider = this.segmentDataPathProvider;
         this.expertTopology.Size = new System.Drawing.Size(584, 303);
         this.expertTopology.TabIndex = 0;
         // 
         // segmentDataPathProvider
         // 
         this.segmentDataPathProvider.AdmIndex = 0;
         this.segmentDataPathProvider.SegmentIndex = 0;
         // 
         // progressWizardPageInitFieldDeviceTagging
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageInitFieldDeviceTagging, true);
         this.progressWizardPageInitFieldDeviceTagging.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageInitFieldDeviceTagging.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.progressWizardPageInitFieldDeviceTagging, true);
         this.progressWizardPageInitFieldDeviceTagging.Name = "progressWizardPageInitFieldDeviceTagging";
         this.progressWizardPageInitFieldDeviceTagging.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageInitFieldDeviceTagging.Size = new System.Drawing.Size(878, 472);
         this.progressWizardPageInitFieldDeviceTagging.TabIndex = 7;
         // 
         // defaultWizardPageFieldDeviceTagging
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageFieldDeviceTagging, true);
         this.defaultWizardPageFieldDeviceTagging.Location = new System.Drawing.Point(0, 0);
         this.defaultWizardPageFieldDeviceTagging.Name = "defaultWizardPageFieldDeviceTagging";
         this.defaultWizardPageFieldDeviceTagging.PanelContent.AutoScroll = true;
         this.defaultWizardPageFieldDeviceTagging.PanelContent.Controls.Add(this.dataPathPanelWizardPageFieldDeviceTagging);
         this.defaultWizardPageFieldDeviceTagging.Size = new System.Drawing.Size(878, 472);
         this.defaultWizardPageFieldDeviceTagging.TabIndex = 9;
         // 
         // dataPathPanelWizardPageFieldDeviceTagging
         // 
         this.dataPathPanelWizardPageFieldDeviceTagging.AutoSize = true;
         this.dataPathPanelWizardPageFieldDeviceTagging.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.dataPathPanelWizardPageFieldDeviceTagging.Controls.Add(this.fieldDeviceTagging);
         this.dataPathPanelWizardPageFieldDeviceTagging.Controls.Add(this.parameterSectionFieldDeviceTaggingSystemTags);
         this.dataPathPanelWizardPageFieldDeviceTagging.Location = new System.Drawing.Point(0, 0);
         this.dataPathPanelWizardPageFieldDeviceTagging.Name = "dataPathPanelWizardPageFieldDeviceTagging";
         this.dataPathPanelWizardPageFieldDeviceTagging.Padding = new System.Windows.Forms.Padding(8);
         this.dataPathPanelWizardPageFieldDeviceTagging.RootPathProvider = this.segmentDataPathProvider;
         this.dataPathPanelWizardPageFieldDeviceTagging.Size = new System.Drawing.Size(700, 252);
         this.dataPathPanelWizardPageFieldDeviceTagging.TabIndex = 1;
         // 
         // fieldDeviceTagging
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fieldDeviceTagging, true);
         this.fieldDeviceTagging.AutoSize = true;
         this.fieldDeviceTagging.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$");
         this.fieldDeviceTagging.DataPathValid = true;
         this.fieldDeviceTagging.DisplayMode = Briririx.Adm.Controls.Commissioning.FieldDeviceTagging.Mode.ReviewOnlyLeaveHistory;
         this.fieldDeviceTagging.Dock = System.Windows.Forms.DockStyle.Top;
         this.fieldDeviceTagging.Location = new System.Drawing.Point(8, 93);
         this.guiManager.SetManagedByGuiFramework(this.fieldDeviceTagging, true);
         this.fieldDeviceTagging.Name = "fieldDeviceTagging";
         this.fieldDeviceTagging.RootPathProvider = this.dataPathPanelWizardPageFieldDeviceTagging;
         this.fieldDeviceTagging.Size = new System.Drawing.Size(684, 151);
         this.fieldDeviceTagging.TabIndex = 4;
         this.fieldDeviceTagging.NodeTagImportActive += new Briririx.Adm.Controls.Commissioning.FieldDeviceTagging.IsActiveEventHander(this.FieldDeviceTagging_NodeTagImportActive);
         this.fieldDeviceTagging.NodeWarningsActive += new Briririx.Adm.Controls.Commissioning.FieldDeviceTagging.IsActiveEventHander(this.FieldDeviceTagging_NodeWarningsActive);
         // 
         // parameterSectionFieldDeviceTaggingSystemTags
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionFieldDeviceTaggingSystemTags, true);
         this.parameterSectionFieldDeviceTaggingSystemTags.AutoSize = true;
         this.parameterSectionFieldDeviceTaggingSystemTags.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionFieldDeviceTaggingSystemTags.Controls.Add(this.stringTextboxSegmentTag);
         this.parameterSectionFieldDeviceTaggingSystemTags.Controls.Add(this.stringTextboxAdmBlockTag);
         this.parameterSectionFieldDeviceTaggingSystemTags.DataPathValid = true;
         this.parameterSectionFieldDeviceTaggingSystemTags.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionFieldDeviceTaggingSystemTags.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionFieldDeviceTaggingSystemTags.HeaderCaption.Text = "System Tags";
         this.parameterSectionFieldDeviceTaggingSystemTags.Location = new System.Drawing.Point(8, 8);
         this.parameterSectionFieldDeviceTaggingSystemTags.Name = "parameterSectionFieldDeviceTaggingSystemTags";
         this.parameterSectionFieldDeviceTaggingSystemTags.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
         this.parameterSectionFieldDeviceTaggingSystemTags.RootPathProvider = this.dataPathPanelWizardPageFieldDeviceTagging;
         this.parameterSectionFieldDeviceTaggingSystemTags.Size = new System.Drawing.Size(684, 85);
         this.parameterSectionFieldDeviceTaggingSystemTags.TabIndex = 3;
         // 
         // stringTextboxSegmentTag
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxSegmentTag, true);
         this.stringTextboxSegmentTag.AutoSize = true;
         this.stringTextboxSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_TAG");
         this.stringTextboxSegmentTag.DataPathValid = true;
         this.stringTextboxSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
         this.stringTextboxSegmentTag.Location = new System.Drawing.Point(16, 49);
         this.guiManager.SetManagedByGuiFramework(this.stringTextboxSegmentTag, true);
         this.stringTextboxSegmentTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
         this.stringTextboxSegmentTag.Name = "stringTextboxSegmentTag";
         this.stringTextboxSegmentTag.RootPathProvider = this.parameterSectionFieldDeviceTaggingSystemTags;
         this.stringTextboxSegmentTag.Size = new System.Drawing.Size(652, 20);
         this.stringTextboxSegmentTag.TabIndex = 11;
         this.stringTextboxSegmentTag.TextboxOptions.Size = new System.Drawing.Size(470, 20);
         // 
         // stringTextboxAdmBlockTag
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxAdmBlockTag, true);
         this.stringTextboxAdmBlockTag.AutoSize = true;
         this.stringTextboxAdmBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.BLOCK_TAG");
         this.stringTextboxAdmBlockTag.DataPathValid = true;
         this.stringTextboxAdmBlockTag.Dock = System.Windows.Forms.DockStyle.Top;
         this.stringTextboxAdmBlockTag.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.stringTextboxAdmBlockTag, true);
         this.stringTextboxAdmBlockTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
         this.stringTextboxAdmBlockTag.Name = "stringTextboxAdmBlockTag";
         this.stringTextboxAdmBlockTag.RootPathProvider = this.dataPathPanelWizardPageFieldDeviceTagging;
         this.stringTextboxAdmBlockTag.Size = new System.Drawing.Size(652, 20);
         this.stringTextboxAdmBlockTag.TabIndex = 12;
         this.stringTextboxAdmBlockTag.TextboxOptions.Size = new System.Drawing.Size(470, 20);
         // 
         // progressWizardPageInitMonitoring
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageInitMonitoring, true);
         this.progressWizardPageInitMonitoring.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageInitMonitoring.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.progressWizardPageInitMonitoring, true);
         this.progressWizardPageInitMonitoring.Name = "progressWizardPageInitMonitoring";
         this.progressWizardPageInitMonitoring.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageInitMonitoring.Size = new System.Drawing.Size(878, 472);
         this.progressWizardPageInitMonitoring.TabIndex = 11;
         // 
         // defaultWizardPageMonitoring
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageMonitoring, true);
         this.defaultWizardPageMonitoring.Location = new System.Drawing.Point(0, 0);
         this.defaultWizardPageMonitoring.Name = "defaultWizardPageMonitoring";
         this.defaultWizardPageMonitoring.PanelContent.AutoScroll = true;
         this.defaultWizardPageMonitoring.PanelContent.Controls.Add(this.dataPathPanelWizardPageMonitoring);
         this.defaultWizardPageMonitoring.Size = new System.Drawing.Size(878, 472);
         this.defaultWizardPageMonitoring.TabIndex = 13;
         // 
         // dataPathPanelWizardPageMonitoring
         // 
         this.dataPathPanelWizardPageMonitoring.Controls.Add(this.advancedTabControlMonitoring);
         this.dataPathPanelWizardPageMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dataPathPanelWizardPageMonitoring.Location = new System.Drawing.Point(0, 0);
         this.dataPathPanelWizardPageMonitoring.Name = "dataPathPanelWizardPageMonitoring";
         this.dataPathPanelWizardPageMonitoring.RootPathProvider = this.segmentDataPathProvider;
         this.dataPathPanelWizardPageMonitoring.Size = new System.Drawing.Size(878, 416);
         this.dataPathPanelWizardPageMonitoring.TabIndex = 1;
         // 
         // advancedTabControlMonitoring
         // 
         this.advancedTabControlMonitoring.Controls.Add(this.advancedTabPageMonitoringOverview);
         this.advancedTabControlMonitoring.Controls.Add(this.advancedTabPageMonitoringSystemSegmentMeasurements);
         this.advancedTabControlMonitoring.Controls.Add(this.advancedTabPageMonitoringDeviceSignalLevels);
         this.advancedTabControlMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
         this.advancedTabControlMonitoring.Location = new System.Drawing.Point(0, 0);
         this.advancedTabControlMonitoring.Name = "advancedTabControlMonitoring";
         this.advancedTabControlMonitoring.Size = new System.Drawing.Size(878, 416);
         this.advancedTabControlMonitoring.TabIndex = 0;
         // 
         // advancedTabPageMonitoringOverview
         // 
         this.advancedTabPageMonitoringOverview.AutoScroll = true;
         this.advancedTabPageMonitoringOverview.Controls.Add(this.dataPathPanelMonitoringOverview);
         this.advancedTabPageMonitoringOverview.Dock = System.Windows.Forms.DockStyle.Fill;
         this.advancedTabPageMonitoringOverview.Location = new System.Drawing.Point(0, 22);
         this.advancedTabPageMonitoringOverview.Name = "advancedTabPageMonitoringOverview";
         this.advancedTabPageMonitoringOverview.Size = new System.Drawing.Size(878, 394);
         this.advancedTabPageMonitoringOverview.TabIndex = 3;
         this.advancedTabPageMonitoringOverview.Text = "Overview";
         // 
         // dataPathPanelMonitoringOverview
         // 
         this.dataPathPanelMonitoringOverview.AutoSize = true;
         this.dataPathPanelMonitoringOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.dataPathPanelMonitoringOverview.Controls.Add(this.parameterSectionMonitoringExpertMessages);
         this.dataPathPanelMonitoringOverview.Controls.Add(this.parameterSectionMonitoringSegmentQuality);
         this.dataPathPanelMonitoringOverview.DataPathValid = true;
         this.dataPathPanelMonitoringOverview.Location = new System.Drawing.Point(0, 0);
         this.dataPathPanelMonitoringOverview.Name = "dataPathPanelMonitoringOverview";
         this.dataPathPanelMonitoringOverview.Padding = new System.Windows.Forms.Padding(8);
         this.dataPathPanelMonitoringOverview.RootPathProvider = this.dataPathPanelWizardPageMonitoring;
         this.dataPathPanelMonitoringOverview.Size = new System.Drawing.Size(632, 254);
         this.dataPathPanelMonitoringOverview.TabIndex = 1;
         // 
         // parameterSectionMonitoringExpertMessages
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionMonitoringExpertMessages, true);
         this.parameterSectionMonitoringExpertMessages.AutoSize = true;
         this.parameterSectionMonitoringExpertMessages.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionMonitoringExpertMessages.Controls.Add(this.panelClearOutdatedMessages);
         this.parameterSectionMonitoringExpertMessages.Controls.Add(this.expertDiagnosticsMonitoringOverview);
         this.parameterSectionMonitoringExpertMessages.DataPathValid = true;
         this.parameterSectionMonitoringExpertMessages.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionMonitoringExpertMessages.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionMonitoringExpertMessages.HeaderCaption.Text = "Segment Diagnosis";
         this.parameterSectionMonitoringExpertMessages.Location = new System.Drawing.Point(8, 37);
         this.parameterSectionMonitoringExpertMessages.Name = "parameterSectionMonitoringExpertMessages";
         this.parameterSectionMonitoringExpertMessages.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
         this.parameterSectionMonitoringExpertMessages.RootPathProvider = this.dataPathPanelMonitoringOverview;
         this.parameterSectionMonitoringExpertMessages.Size = new System.Drawing.Size(616, 209);
         this.parameterSectionMonitoringExpertMessages.TabIndex = 4;
         // 
         // panelClearOutdatedMessages
         // 
         this.panelClearOutdatedMessages.AutoHide = true;
         this.panelClearOutdatedMessages.AutoSize = true;
         this.panelClearOutdatedMessages.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.panelClearOutdatedMessages.Controls.Add(this.commandButtonClearOutdatedMessages);
         this.panelClearOutdatedMessages.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelClearOutdatedMessages.Location = new System.Drawing.Point(16, 178);
         this.panelClearOutdatedMessages.Name = "panelClearOutdatedMessages";
         this.panelClearOutdatedMessages.Size = new System.Drawing.Size(584, 23);
         this.panelClearOutdatedMessages.TabIndex = 21;
         // 
         // commandButtonClearOutdatedMessages
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonClearOutdatedMessages, true);
         this.commandButtonClearOutdatedMessages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
         this.commandButtonClearOutdatedMessages.AutoSize = true;
         this.commandButtonClearOutdatedMessages.ButtonOptions.Size = new System.Drawing.Size(200, 23);
         this.commandButtonClearOutdatedMessages.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ClearOutdatedMessages");
         this.commandButtonClearOutdatedMessages.DataPathValid = true;
         this.commandButtonClearOutdatedMessages.LabelSettings.Visible = false;
         this.commandButtonClearOutdatedMessages.Location = new System.Drawing.Point(384, 0);
         this.guiManager.SetManagedByGuiFramework(this.commandButtonClearOutdatedMessages, true);
         this.commandButtonClearOutdatedMessages.Name = "commandButtonClearOutdatedMessages";
         this.commandButtonClearOutdatedMessages.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
         this.commandButtonClearOutdatedMessages.RootPathProvider = this.parameterSectionMonitoringExpertMessages;
         this.commandButtonClearOutdatedMessages.Size = new System.Drawing.Size(200, 23);
         this.commandButtonClearOutdatedMessages.TabIndex = 0;
         // 
         // expertDiagnosticsMonitoringOverview
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertDiagnosticsMonitoringOverview, true);
         this.expertDiagnosticsMonitoringOverview.AutoSize = true;
         this.expertDiagnosticsMonitoringOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM.Messages");
         this.expertDiagnosticsMonitoringOverview.DataPathValid = true;
         this.expertDiagnosticsMonitoringOverview.Dock = System.Windows.Forms.DockStyle.Top;
         this.expertDiagnosticsMonitoringOverview.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
         this.expertDiagnosticsMonitoringOverview.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.expertDiagnosticsMonitoringOverview, true);
         this.expertDiagnosticsMonitoringOverview.Name = "expertDiagnosticsMonitoringOverview";
         this.expertDiagnosticsMonitoringOverview.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
         this.expertDiagnosticsMonitoringOverview.RootPathProvider = this.parameterSectionMonitoringExpertMessages;
         this.expertDiagnosticsMonitoringOverview.Size = new System.Drawing.Size(584, 157);
         this.expertDiagnosticsMonitoringOverview.TabIndex = 22;
         this.expertDiagnosticsMonitoringOverview.TimestampVisible = false;
         // 
         // parameterSectionMonitoringSegmentQuality
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionMonitoringSegmentQuality, true);
         this.parameterSectionMonitoringSegmentQuality.AutoSize = true;
         this.parameterSectionMonitoringSegmentQuality.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionMonitoringSegmentQuality.Controls.Add(this.dgwSegmentDiagnosisMonitoringOverview);
         this.parameterSectionMonitoringSegmentQuality.DataPathValid = true;
         this.parameterSectionMonitoringSegmentQuality.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionMonitoringSegmentQuality.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionMonitoringSegmentQuality.HeaderCaption.Text = "Segment Quality";
         this.parameterSectionMonitoringSegmentQuality.Location = new System.Drawing.Point(8, 8);
         this.parameterSectionMonitoringSegmentQuality.Name = "parameterSectionMonitoringSegmentQuality";
         this.parameterSectionMonitoringSegmentQuality.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
         this.parameterSectionMonitoringSegmentQuality.RootPathProvider = this.dataPathPanelMonitoringOverview;
         this.parameterSectionMonitoringSegmentQuality.Size = new System.Drawing.Size(616, 29);
         this.parameterSectionMonitoringSegmentQuality.TabIndex = 3;
         // 
         // dgwSegmentDiagnosisMonitoringOverview
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosisMonitoringOverview, true);
         this.dgwSegmentDiagnosisMonitoringOverview.AutoSize = true;
         this.dgwSegmentDiagnosisMonitoringOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.dgwSegmentDiagnosisMonitoringOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM");
         this.dgwSegmentDiagnosisMonitoringOverview.DataPathValid = true;
         this.dgwSegmentDiagnosisMonitoringOverview.Dock = System.Windows.Forms.DockStyle.Top;
         this.dgwSegmentDiagnosisMonitoringOverview.Location = new System.Drawing.Point(16, 22);
         this.guiManager.SetManagedByGuiFramework(this.dgwSegmentDiagnosisMonitoringOverview, true);
         this.dgwSegmentDiagnosisMonitoringOverview.Name = "dgwSegmentDiagnosisMonitoringOverview";
         this.dgwSegmentDiagnosisMonitoringOverview.RootPathProvider = this.parameterSectionMonitoringSegmentQuality;
         this.dgwSegmentDiagnosisMonitoringOverview.ShowBaseLineActive = false;
         this.dgwSegmentDiagnosisMonitoringOverview.ShowBaseLineInactive = false;
         this.dgwSegmentDiagnosisMonitoringOverview.Size = new System.Drawing.Size(584, 0);
         this.dgwSegmentDiagnosisMonitoringOverview.TabIndex = 19;
         // 
         // advancedTabPageMonitoringSystemSegmentMeasurements
         // 
         this.advancedTabPageMonitoringSystemSegmentMeasurements.AutoScroll = true;
         this.advancedTabPageMonitoringSystemSegmentMeasurements.Controls.Add(this.segmentDeviceDetailsView);
         this.advancedTabPageMonitoringSystemSegmentMeasurements.Controls.Add(this.systemSegmentMeasurements);
         this.advancedTabPageMonitoringSystemSegmentMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
         this.advancedTabPageMonitoringSystemSegmentMeasurements.Location = new System.Drawing.Point(0, 0);
         this.advancedTabPageMonitoringSystemSegmentMeasurements.Name = "advancedTabPageMonitoringSystemSegmentMeasurements";
         this.advancedTabPageMonitoringSystemSegmentMeasurements.Size = new System.Drawing.Size(0, 0);
         this.advancedTabPageMonitoringSystemSegmentMeasurements.TabIndex = 1;
         this.advancedTabPageMonitoringSystemSegmentMeasurements.Text = "System & Segment Measurements";
         // 
         // segmentDeviceDetailsView
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentDeviceDetailsView, true);
         this.segmentDeviceDetailsView.AutoSize = true;
         this.segmentDeviceDetailsView.DataPathValid = true;
         this.segmentDeviceDetailsView.DetailDataPath = null;
         this.segmentDeviceDetailsView.Location = new System.Drawing.Point(608, 192);
         this.guiManager.SetManagedByGuiFramework(this.segmentDeviceDetailsView, true);
         this.segmentDeviceDetailsView.Name = "segmentDeviceDetailsView";
         this.segmentDeviceDetailsView.Size = new System.Drawing.Size(256, 17);
         this.segmentDeviceDetailsView.TabIndex = 2;
         this.segmentDeviceDetailsView.Visible = false;
         // 
         // systemSegmentMeasurements
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.systemSegmentMeasurements, true);
         this.systemSegmentMeasurements.AutoSize = true;
         this.systemSegmentMeasurements.DataPathValid = true;
         this.systemSegmentMeasurements.Location = new System.Drawing.Point(8, 8);
         this.guiManager.SetManagedByGuiFramework(this.systemSegmentMeasurements, true);
         this.systemSegmentMeasurements.Name = "systemSegmentMeasurements";
         this.systemSegmentMeasurements.RootPathProvider = this.dataPathPanelWizardPageMonitoring;
         this.systemSegmentMeasurements.ShowBaseLineActive = false;
         this.systemSegmentMeasurements.ShowBaseLineInactive = false;
         this.systemSegmentMeasurements.Size = new System.Drawing.Size(600, 331);
         this.systemSegmentMeasurements.TabIndex = 1;
         this.systemSegmentMeasurements.DetailViewDataPathChanged += new System.EventHandler(this.SegmentMeasurements_DetailViewDataPathChanged);
         this.systemSegmentMeasurements.LocationChanged += new System.EventHandler(this.SegmentMeasurements_LocationChanged);
         // 
         // advancedTabPageMonitoringDeviceSignalLevels
         // 
         this.advancedTabPageMonitoringDeviceSignalLevels.AutoScroll = true;
         this.advancedTabPageMonitoringDeviceSignalLevels.Controls.Add(this.deviceMeasurements);
         this.advancedTabPageMonitoringDeviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Fill;
         this.advancedTabPageMonitoringDeviceSignalLevels.Location = new System.Drawing.Point(0, 0);
         this.advancedTabPageMonitoringDeviceSignalLevels.Name = "advancedTabPageMonitoringDeviceSignalLevels";
         this.advancedTabPageMonitoringDeviceSignalLevels.Size = new System.Drawing.Size(0, 0);
         this.advancedTabPageMonitoringDeviceSignalLevels.TabIndex = 2;
         this.advancedTabPageMonitoringDeviceSignalLevels.Text = "Device Signal Levels";
         // 
         // deviceMeasurements
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceMeasurements, true);
         this.deviceMeasurements.AutoSize = true;
         this.deviceMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$");
         this.deviceMeasurements.DataPathValid = true;
         this.deviceMeasurements.Location = new System.Drawing.Point(8, 8);
         this.guiManager.SetManagedByGuiFramework(this.deviceMeasurements, true);
         this.deviceMeasurements.Name = "deviceMeasurements";
         this.deviceMeasurements.RootPathProvider = this.dataPathPanelWizardPageMonitoring;
         this.deviceMeasurements.Size = new System.Drawing.Size(600, 68);
         this.deviceMeasurements.TabIndex = 1;
         // 
         // progressWizardPageSnapshot
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageSnapshot, true);
         this.progressWizardPageSnapshot.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageSnapshot.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.progressWizardPageSnapshot, true);
         this.progressWizardPageSnapshot.Name = "progressWizardPageSnapshot";
         this.progressWizardPageSnapshot.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageSnapshot.Size = new System.Drawing.Size(878, 472);
         this.progressWizardPageSnapshot.TabIndex = 15;
         // 
         // defaultWizardPageSnapshotOverview
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageSnapshotOverview, true);
         this.defaultWizardPageSnapshotOverview.Location = new System.Drawing.Point(0, 0);
         this.defaultWizardPageSnapshotOverview.Name = "defaultWizardPageSnapshotOverview";
         this.defaultWizardPageSnapshotOverview.PanelContent.AutoScroll = true;
         this.defaultWizardPageSnapshotOverview.PanelContent.Controls.Add(this.snapshotOverview);
         this.defaultWizardPageSnapshotOverview.Size = new System.Drawing.Size(878, 472);
         this.defaultWizardPageSnapshotOverview.TabIndex = 17;
         // 
         // snapshotOverview
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.snapshotOverview, true);
         this.snapshotOverview.AutoSize = true;
         this.snapshotOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning");
         this.snapshotOverview.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.snapshotOverview, true);
         this.snapshotOverview.Name = "snapshotOverview";
         this.snapshotOverview.Size = new System.Drawing.Size(704, 304);
         this.snapshotOverview.TabIndex = 0;
         // 
         // progressWizardPageOsciRecords
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageOsciRecords, true);
         this.progressWizardPageOsciRecords.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageOsciRecords.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.progressWizardPageOsciRecords, true);
         this.progressWizardPageOsciRecords.Name = "progressWizardPageOsciRecords";
         this.progressWizardPageOsciRecords.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageOsciRecords.Size = new System.Drawing.Size(878, 472);
         this.progressWizardPageOsciRecords.StepDescription = "Description";
         this.progressWizardPageOsciRecords.StepTitle = "Title";
         this.progressWizardPageOsciRecords.TabIndex = 29;
         // 
         // defaultWizardPageSnapshotReport
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageSnapshotReport, true);
         this.defaultWizardPageSnapshotReport.Location = new System.Drawing.Point(0, 0);
         this.defaultWizardPageSnapshotReport.Name = "defaultWizardPageSnapshotReport";
         this.defaultWizardPageSnapshotReport.PanelContent.Controls.Add(this.snapshotReportViewer);
         this.defaultWizardPageSnapshotReport.Size = new System.Drawing.Size(878, 472);
         this.defaultWizardPageSnapshotReport.TabIndex = 19;
         // 
         // snapshotReportViewer
         // 
         this.snapshotReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
         this.snapshotReportViewer.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.snapshotReportViewer, true);
         this.snapshotReportViewer.Name = "snapshotReportViewer";
         this.snapshotReportViewer.Size = new System.Drawing.Size(878, 416);
         this.snapshotReportViewer.TabIndex = 1;
         // 
         // defaultWizardPageConfiguration
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageConfiguration, true);
         this.defaultWizardPageConfiguration.Location = new System.Drawing.Point(0, 0);
         this.defaultWizardPageConfiguration.Name = "defaultWizardPageConfiguration";
         this.defaultWizardPageConfiguration.PanelContent.AutoScroll = true;
         this.defaultWizardPageConfiguration.PanelContent.Controls.Add(this.dataPathPanelWizardPageConfiguration);
         this.defaultWizardPageConfiguration.Size = new System.Drawing.Size(878, 472);
         this.defaultWizardPageConfiguration.TabIndex = 21;
         // 
         // dataPathPanelWizardPageConfiguration
         // 
         this.dataPathPanelWizardPageConfiguration.AutoSize = true;
         this.dataPathPanelWizardPageConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.dataPathPanelWizardPageConfiguration.Controls.Add(this.parameterSectionNodeSignalLevelLimitValues);
         this.dataPathPanelWizardPageConfiguration.Controls.Add(this.parameterSectionSegmentLimitValues);
         this.dataPathPanelWizardPageConfiguration.Controls.Add(this.parameterSectionConfigurationSegmentAlarms);
         this.dataPathPanelWizardPageConfiguration.Controls.Add(this.parameterSectionConfigurationGeneral);
         this.dataPathPanelWizardPageConfiguration.Location = new System.Drawing.Point(0, 0);
         this.dataPathPanelWizardPageConfiguration.Name = "dataPathPanelWizardPageConfiguration";
         this.dataPathPanelWizardPageConfiguration.Padding = new System.Windows.Forms.Padding(8);
         this.dataPathPanelWizardPageConfiguration.RootPathProvider = this.segmentDataPathProvider;
         this.dataPathPanelWizardPageConfiguration.Size = new System.Drawing.Size(624, 437);
         this.dataPathPanelWizardPageConfiguration.TabIndex = 0;
         // 
         // parameterSectionNodeSignalLevelLimitValues
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionNodeSignalLevelLimitValues, true);
         this.parameterSectionNodeSignalLevelLimitValues.AutoSize = true;
         this.parameterSectionNodeSignalLevelLimitValues.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionNodeSignalLevelLimitValues.Controls.Add(this.fdConfMeasurements);
         this.parameterSectionNodeSignalLevelLimitValues.DataPathValid = true;
         this.parameterSectionNodeSignalLevelLimitValues.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionNodeSignalLevelLimitValues.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionNodeSignalLevelLimitValues.HeaderCaption.Text = "Field Device Signal Level Limit Values";
         this.parameterSectionNodeSignalLevelLimitValues.Location = new System.Drawing.Point(8, 375);
         this.parameterSectionNodeSignalLevelLimitValues.Name = "parameterSectionNodeSignalLevelLimitValues";
         this.parameterSectionNodeSignalLevelLimitValues.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
         this.parameterSectionNodeSignalLevelLimitValues.RootPathProvider = this.dataPathPanelWizardPageConfiguration;
         this.parameterSectionNodeSignalLevelLimitValues.Size = new System.Drawing.Size(608, 54);
         this.parameterSectionNodeSignalLevelLimitValues.TabIndex = 4;
         // 
         // fdConfMeasurements
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fdConfMeasurements, true);
         this.fdConfMeasurements.AutoSize = true;
         this.fdConfMeasurements.DataPathValid = true;
         this.fdConfMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
         this.fdConfMeasurements.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.fdConfMeasurements, true);
         this.fdConfMeasurements.Name = "fdConfMeasurements";
         this.fdConfMeasurements.RootPathProvider = this.parameterSectionNodeSignalLevelLimitValues;
         this.fdConfMeasurements.Size = new System.Drawing.Size(576, 17);
         this.fdConfMeasurements.StatusColumnVisible = true;
         this.fdConfMeasurements.TabIndex = 1;
         // 
         // parameterSectionSegmentLimitValues
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentLimitValues, true);
         this.parameterSectionSegmentLimitValues.AutoSize = true;
         this.parameterSectionSegmentLimitValues.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionSegmentLimitValues.Controls.Add(this.dgwSegmentConfMeasurementsOnline);
         this.parameterSectionSegmentLimitValues.DataPathValid = true;
         this.parameterSectionSegmentLimitValues.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionSegmentLimitValues.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionSegmentLimitValues.HeaderCaption.Text = "Segment Limit Values";
         this.parameterSectionSegmentLimitValues.Location = new System.Drawing.Point(8, 210);
         this.parameterSectionSegmentLimitValues.Name = "parameterSectionSegmentLimitValues";
         this.parameterSectionSegmentLimitValues.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
         this.parameterSectionSegmentLimitValues.RootPathProvider = this.dataPathPanelWizardPageConfiguration;
         this.parameterSectionSegmentLimitValues.Size = new System.Drawing.Size(608, 165);
         this.parameterSectionSegmentLimitValues.TabIndex = 0;
         // 
         // dgwSegmentConfMeasurementsOnline
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.dgwSegmentConfMeasurementsOnline, true);
         this.dgwSegmentConfMeasurementsOnline.AutoSize = true;
         this.dgwSegmentConfMeasurementsOnline.DataPathValid = true;
         this.dgwSegmentConfMeasurementsOnline.Dock = System.Windows.Forms.DockStyle.Top;
         this.dgwSegmentConfMeasurementsOnline.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.dgwSegmentConfMeasurementsOnline, true);
         this.dgwSegmentConfMeasurementsOnline.Name = "dgwSegmentConfMeasurementsOnline";
         this.dgwSegmentConfMeasurementsOnline.RootPathProvider = this.parameterSectionSegmentLimitValues;
         this.dgwSegmentConfMeasurementsOnline.ShowCurrentValueColumn = false;
         this.dgwSegmentConfMeasurementsOnline.Size = new System.Drawing.Size(576, 128);
         this.dgwSegmentConfMeasurementsOnline.StatusColumnVisible = true;
         this.dgwSegmentConfMeasurementsOnline.TabIndex = 1;
         // 
         // parameterSectionConfigurationSegmentAlarms
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionConfigurationSegmentAlarms, true);
         this.parameterSectionConfigurationSegmentAlarms.AutoSize = true;
         this.parameterSectionConfigurationSegmentAlarms.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionConfigurationSegmentAlarms.Controls.Add(this.booleanCheckboxTrunkAlarm);
         this.parameterSectionConfigurationSegmentAlarms.Controls.Add(this.booleanCheckboxPSB);
         this.parameterSectionConfigurationSegmentAlarms.Controls.Add(this.booleanCheckboxPSA);
         this.parameterSectionConfigurationSegmentAlarms.DataPathValid = true;
         this.parameterSectionConfigurationSegmentAlarms.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionConfigurationSegmentAlarms.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionConfigurationSegmentAlarms.HeaderCaption.Text = "Segment Alarms";
         this.parameterSectionConfigurationSegmentAlarms.Location = new System.Drawing.Point(8, 109);
         this.parameterSectionConfigurationSegmentAlarms.Name = "parameterSectionConfigurationSegmentAlarms";
         this.parameterSectionConfigurationSegmentAlarms.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
         this.parameterSectionConfigurationSegmentAlarms.RootPathProvider = this.dataPathPanelWizardPageConfiguration;
         this.parameterSectionConfigurationSegmentAlarms.Size = new System.Drawing.Size(608, 101);
         this.parameterSectionConfigurationSegmentAlarms.TabIndex = 19;
         // 
         // booleanCheckboxTrunkAlarm
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxTrunkAlarm, true);
         this.booleanCheckboxTrunkAlarm.AutoSize = true;
         this.booleanCheckboxTrunkAlarm.CheckboxOptions.Size = new System.Drawing.Size(384, 14);
         this.booleanCheckboxTrunkAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_TRUNK_ALARM");
         this.booleanCheckboxTrunkAlarm.DataPathValid = true;
         this.booleanCheckboxTrunkAlarm.Dock = System.Windows.Forms.DockStyle.Top;
         this.booleanCheckboxTrunkAlarm.LabelSettings.Width = 160;
         this.booleanCheckboxTrunkAlarm.Location = new System.Drawing.Point(16, 69);
         this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxTrunkAlarm, true);
         this.booleanCheckboxTrunkAlarm.Name = "booleanCheckboxTrunkAlarm";
         this.booleanCheckboxTrunkAlarm.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
         this.booleanCheckboxTrunkAlarm.RootPathProvider = this.parameterSectionConfigurationSegmentAlarms;
         this.booleanCheckboxTrunkAlarm.Size = new System.Drawing.Size(576, 24);
         this.booleanCheckboxTrunkAlarm.TabIndex = 18;
         // 
         // booleanCheckboxPSB
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxPSB, true);
         this.booleanCheckboxPSB.AutoSize = true;
         this.booleanCheckboxPSB.CheckboxOptions.Size = new System.Drawing.Size(384, 14);
         this.booleanCheckboxPSB.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PS_MODULE_SUPERVISION.PS_B");
         this.booleanCheckboxPSB.DataPathValid = true;
         this.booleanCheckboxPSB.Dock = System.Windows.Forms.DockStyle.Top;
         this.booleanCheckboxPSB.LabelSettings.FixedText = "PS_B";
         this.booleanCheckboxPSB.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
         this.booleanCheckboxPSB.LabelSettings.Width = 160;
         this.booleanCheckboxPSB.Location = new System.Drawing.Point(16, 45);
         this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxPSB, true);
         this.booleanCheckboxPSB.Name = "booleanCheckboxPSB";
         this.booleanCheckboxPSB.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
         this.booleanCheckboxPSB.RootPathProvider = this.parameterSectionConfigurationSegmentAlarms;
         this.booleanCheckboxPSB.Size = new System.Drawing.Size(576, 24);
         this.booleanCheckboxPSB.TabIndex = 17;
         // 
         // booleanCheckboxPSA
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxPSA, true);
         this.booleanCheckboxPSA.AutoSize = true;
         this.booleanCheckboxPSA.CheckboxOptions.Size = new System.Drawing.Size(384, 14);
         this.booleanCheckboxPSA.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PS_MODULE_SUPERVISION.PS_A");
         this.booleanCheckboxPSA.DataPathValid = true;
         this.booleanCheckboxPSA.Dock = System.Windows.Forms.DockStyle.Top;
         this.booleanCheckboxPSA.LabelSettings.FixedText = "PS_A";
         this.booleanCheckboxPSA.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
         this.booleanCheckboxPSA.LabelSettings.Width = 160;
         this.booleanCheckboxPSA.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxPSA, true);
         this.booleanCheckboxPSA.Name = "booleanCheckboxPSA";
         this.booleanCheckboxPSA.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
         this.booleanCheckboxPSA.RootPathProvider = this.parameterSectionConfigurationSegmentAlarms;
         this.booleanCheckboxPSA.Size = new System.Drawing.Size(576, 24);
         this.booleanCheckboxPSA.TabIndex = 16;
         // 
         // parameterSectionConfigurationGeneral
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionConfigurationGeneral, true);
         this.parameterSectionConfigurationGeneral.AutoSize = true;
         this.parameterSectionConfigurationGeneral.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionConfigurationGeneral.Controls.Add(this.universalLabelConfiguartionBoardType);
         this.parameterSectionConfigurationGeneral.Controls.Add(this.universalLabelConfigurationSegmentTag);
         this.parameterSectionConfigurationGeneral.Controls.Add(this.universalLabelConfigurationAdmTag);
         this.parameterSectionConfigurationGeneral.DataPathValid = true;
         this.parameterSectionConfigurationGeneral.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionConfigurationGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionConfigurationGeneral.HeaderCaption.Text = "General";
         this.parameterSectionConfigurationGeneral.Location = new System.Drawing.Point(8, 8);
         this.parameterSectionConfigurationGeneral.Name = "parameterSectionConfigurationGeneral";
         this.parameterSectionConfigurationGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
         this.parameterSectionConfigurationGeneral.RootPathProvider = this.dataPathPanelWizardPageConfiguration;
         this.parameterSectionConfigurationGeneral.Size = new System.Drawing.Size(608, 101);
         this.parameterSectionConfigurationGeneral.TabIndex = 3;
         // 
         // universalLabelConfiguartionBoardType
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelConfiguartionBoardType, true);
         this.universalLabelConfiguartionBoardType.AutoSize = true;
         this.universalLabelConfiguartionBoardType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.System.BOARD_TYPE");
         this.universalLabelConfiguartionBoardType.DataPathValid = true;
         this.universalLabelConfiguartionBoardType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Enumeration;
         this.universalLabelConfiguartionBoardType.Dock = System.Windows.Forms.DockStyle.Top;
         this.universalLabelConfiguartionBoardType.LabelOptions.Size = new System.Drawing.Size(384, 13);
         this.universalLabelConfiguartionBoardType.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
         this.universalLabelConfiguartionBoardType.LabelSettings.Width = 160;
         this.universalLabelConfiguartionBoardType.Location = new System.Drawing.Point(16, 69);
         this.guiManager.SetManagedByGuiFramework(this.universalLabelConfiguartionBoardType, true);
         this.universalLabelConfiguartionBoardType.Name = "universalLabelConfiguartionBoardType";
         this.universalLabelConfiguartionBoardType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
         this.universalLabelConfiguartionBoardType.RootPathProvider = this.parameterSectionConfigurationGeneral;
         this.universalLabelConfiguartionBoardType.Size = new System.Drawing.Size(576, 24);
         this.universalLabelConfiguartionBoardType.TabIndex = 12;
         // 
         // universalLabelConfigurationSegmentTag
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelConfigurationSegmentTag, true);
         this.universalLabelConfigurationSegmentTag.AutoSize = true;
         this.universalLabelConfigurationSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_TAG");
         this.universalLabelConfigurationSegmentTag.DataPathValid = true;
         this.universalLabelConfigurationSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
         this.universalLabelConfigurationSegmentTag.LabelOptions.Size = new System.Drawing.Size(384, 13);
         this.universalLabelConfigurationSegmentTag.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
         this.universalLabelConfigurationSegmentTag.LabelSettings.Width = 160;
         this.universalLabelConfigurationSegmentTag.Location = new System.Drawing.Point(16, 45);
         this.guiManager.SetManagedByGuiFramework(this.universalLabelConfigurationSegmentTag, true);
         this.universalLabelConfigurationSegmentTag.Name = "universalLabelConfigurationSegmentTag";
         this.universalLabelConfigurationSegmentTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
         this.universalLabelConfigurationSegmentTag.RootPathProvider = this.parameterSectionConfigurationGeneral;
         this.universalLabelConfigurationSegmentTag.Size = new System.Drawing.Size(576, 24);
         this.universalLabelConfigurationSegmentTag.TabIndex = 11;
         // 
         // universalLabelConfigurationAdmTag
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelConfigurationAdmTag, true);
         this.universalLabelConfigurationAdmTag.AutoSize = true;
         this.universalLabelConfigurationAdmTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.BLOCK_TAG");
         this.universalLabelConfigurationAdmTag.DataPathValid = true;
         this.universalLabelConfigurationAdmTag.Dock = System.Windows.Forms.DockStyle.Top;
         this.universalLabelConfigurationAdmTag.LabelOptions.Size = new System.Drawing.Size(384, 13);
         this.universalLabelConfigurationAdmTag.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
         this.universalLabelConfigurationAdmTag.LabelSettings.Width = 160;
         this.universalLabelConfigurationAdmTag.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.universalLabelConfigurationAdmTag, true);
         this.universalLabelConfigurationAdmTag.Name = "universalLabelConfigurationAdmTag";
         this.universalLabelConfigurationAdmTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
         this.universalLabelConfigurationAdmTag.RootPathProvider = this.parameterSectionConfigurationGeneral;
         this.universalLabelConfigurationAdmTag.Size = new System.Drawing.Size(576, 24);
         this.universalLabelConfigurationAdmTag.TabIndex = 13;
         // 
         // defaultWizardPageCommissioningResult
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageCommissioningResult, true);
         this.defaultWizardPageCommissioningResult.Location = new System.Drawing.Point(0, 0);
         this.defaultWizardPageCommissioningResult.Name = "defaultWizardPageCommissioningResult";
         this.defaultWizardPageCommissioningResult.PanelContent.AutoScroll = true;
         this.defaultWizardPageCommissioningResult.PanelContent.Controls.Add(this.dataPathPanelWizardPageCommissioningResult);
         this.defaultWizardPageCommissioningResult.Size = new System.Drawing.Size(878, 472);
         this.defaultWizardPageCommissioningResult.TabIndex = 23;
         // 
         // dataPathPanelWizardPageCommissioningResult
         // 
         this.dataPathPanelWizardPageCommissioningResult.AutoSize = true;
         this.dataPathPanelWizardPageCommissioningResult.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.dataPathPanelWizardPageCommissioningResult.Controls.Add(this.parameterSectionCommissioningResultSummary);
         this.dataPathPanelWizardPageCommissioningResult.Location = new System.Drawing.Point(0, 0);
         this.dataPathPanelWizardPageCommissioningResult.Name = "dataPathPanelWizardPageCommissioningResult";
         this.dataPathPanelWizardPageCommissioningResult.Padding = new System.Windows.Forms.Padding(8);
         this.dataPathPanelWizardPageCommissioningResult.Size = new System.Drawing.Size(600, 69);
         this.dataPathPanelWizardPageCommissioningResult.TabIndex = 2;
         // 
         // parameterSectionCommissioningResultSummary
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionCommissioningResultSummary, true);
         this.parameterSectionCommissioningResultSummary.AutoSize = true;
         this.parameterSectionCommissioningResultSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionCommissioningResultSummary.Controls.Add(this.advancedPanelCommissioningResultSummary);
         this.parameterSectionCommissioningResultSummary.DataPathValid = true;
         this.parameterSectionCommissioningResultSummary.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionCommissioningResultSummary.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionCommissioningResultSummary.HeaderCaption.Text = "Summary";
         this.parameterSectionCommissioningResultSummary.Location = new System.Drawing.Point(8, 8);
         this.parameterSectionCommissioningResultSummary.Name = "parameterSectionCommissioningResultSummary";
         this.parameterSectionCommissioningResultSummary.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
         this.parameterSectionCommissioningResultSummary.RootPathProvider = this.dataPathPanelWizardPageCommissioningResult;
         this.parameterSectionCommissioningResultSummary.Size = new System.Drawing.Size(584, 53);
         this.parameterSectionCommissioningResultSummary.TabIndex = 1;
         // 
         // advancedPanelCommissioningResultSummary
         // 
         this.advancedPanelCommissioningResultSummary.AutoSize = true;
         this.advancedPanelCommissioningResultSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.advancedPanelCommissioningResultSummary.Controls.Add(this.enumPictureboxCommissioningResult);
         this.advancedPanelCommissioningResultSummary.Controls.Add(this.universalLabelCommissioningResult);
         this.advancedPanelCommissioningResultSummary.Dock = System.Windows.Forms.DockStyle.Top;
         this.advancedPanelCommissioningResultSummary.Location = new System.Drawing.Point(16, 21);
         this.advancedPanelCommissioningResultSummary.Name = "advancedPanelCommissioningResultSummary";
         this.advancedPanelCommissioningResultSummary.Size = new System.Drawing.Size(552, 16);
         this.advancedPanelCommissioningResultSummary.TabIndex = 1;
         // 
         // enumPictureboxCommissioningResult
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumPictureboxCommissioningResult, true);
         this.enumPictureboxCommissioningResult.AutoSize = true;
         this.enumPictureboxCommissioningResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.CommissioningResult");
         this.enumPictureboxCommissioningResult.DataPathValid = true;
         this.enumPictureboxCommissioningResult.LabelSettings.Visible = false;
         this.enumPictureboxCommissioningResult.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.enumPictureboxCommissioningResult, true);
         this.enumPictureboxCommissioningResult.Name = "enumPictureboxCommissioningResult";
         this.enumPictureboxCommissioningResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
         this.enumPictureboxCommissioningResult.RootPathProvider = this.parameterSectionCommissioningResultSummary;
         this.enumPictureboxCommissioningResult.Size = new System.Drawing.Size(80, 16);
         this.enumPictureboxCommissioningResult.TabIndex = 0;
         // 
         // universalLabelCommissioningResult
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelCommissioningResult, true);
         this.universalLabelCommissioningResult.AutoSize = true;
         this.universalLabelCommissioningResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.CommissioningResult");
         this.universalLabelCommissioningResult.DataPathValid = true;
         this.universalLabelCommissioningResult.DataSourcePreset = PrireLin.Frameworks.GUIBase.DataSourcePreset.ValueOnly;
         this.universalLabelCommissioningResult.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Enumeration;
         this.universalLabelCommissioningResult.Dock = System.Windows.Forms.DockStyle.Top;
         this.universalLabelCommissioningResult.LabelOptions.MultiLine = true;
         this.universalLabelCommissioningResult.LabelOptions.Size = new System.Drawing.Size(456, 13);
         this.universalLabelCommissioningResult.LabelSettings.Visible = false;
         this.universalLabelCommissioningResult.Location = new System.Drawing.Point(96, 0);
         this.guiManager.SetManagedByGuiFramework(this.universalLabelCommissioningResult, true);
         this.universalLabelCommissioningResult.Margin = new System.Windows.Forms.Padding(96, 0, 0, 0);
         this.universalLabelCommissioningResult.Name = "universalLabelCommissioningResult";
         this.universalLabelCommissioningResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
         this.universalLabelCommissioningResult.RootPathProvider = this.parameterSectionCommissioningResultSummary;
         this.universalLabelCommissioningResult.Size = new System.Drawing.Size(456, 13);
         this.universalLabelCommissioningResult.TabIndex = 1;
         // 
         // progressWizardPageCancelCommissioning
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageCancelCommissioning, true);
         this.progressWizardPageCancelCommissioning.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageCancelCommissioning.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.progressWizardPageCancelCommissioning, true);
         this.progressWizardPageCancelCommissioning.Name = "progressWizardPageCancelCommissioning";
         this.progressWizardPageCancelCommissioning.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
         this.progressWizardPageCancelCommissioning.Size = new System.Drawing.Size(878, 472);
         this.progressWizardPageCancelCommissioning.TabIndex = 25;
         // 
         // panelMain
         // 
         this.panelMain.Controls.Add(this.dataPathPanelCommissioningAdmOverview);
         this.panelMain.Controls.Add(this.dataPathPanelCommissioningOverview);
         this.panelMain.Controls.Add(this.splitter);
         this.panelMain.Controls.Add(this.taskPane);
         this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelMain.Location = new System.Drawing.Point(0, 0);
         this.panelMain.Name = "panelMain";
         this.panelMain.Size = new System.Drawing.Size(878, 520);
         this.panelMain.TabIndex = 1;
         // 
         // dataPathPanelCommissioningAdmOverview
         // 
         this.dataPathPanelCommissioningAdmOverview.AutoSize = true;
         this.dataPathPanelCommissioningAdmOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.dataPathPanelCommissioningAdmOverview.Controls.Add(this.panelCommissioningAdmOverviewLayout);
         this.dataPathPanelCommissioningAdmOverview.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dataPathPanelCommissioningAdmOverview.Location = new System.Drawing.Point(213, 0);
         this.dataPathPanelCommissioningAdmOverview.Name = "dataPathPanelCommissioningAdmOverview";
         this.dataPathPanelCommissioningAdmOverview.Padding = new System.Windows.Forms.Padding(8);
         this.dataPathPanelCommissioningAdmOverview.Size = new System.Drawing.Size(665, 520);
         this.dataPathPanelCommissioningAdmOverview.TabIndex = 3;
         this.dataPathPanelCommissioningAdmOverview.Visible = false;
         // 
         // panelCommissioningAdmOverviewLayout
         // 
         this.panelCommissioningAdmOverviewLayout.AutoSize = true;
         this.panelCommissioningAdmOverviewLayout.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.panelCommissioningAdmOverviewLayout.Controls.Add(this.parameterSectionSegmentCommissioning);
         this.panelCommissioningAdmOverviewLayout.Controls.Add(this.sectionSystemGeneral);
         this.panelCommissioningAdmOverviewLayout.Location = new System.Drawing.Point(0, 0);
         this.panelCommissioningAdmOverviewLayout.Name = "panelCommissioningAdmOverviewLayout";
         this.panelCommissioningAdmOverviewLayout.Padding = new System.Windows.Forms.Padding(8);
         this.panelCommissioningAdmOverviewLayout.Size = new System.Drawing.Size(600, 284);
         this.panelCommissioningAdmOverviewLayout.TabIndex = 9;
         // 
         // parameterSectionSegmentCommissioning
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentCommissioning, true);
         this.parameterSectionSegmentCommissioning.AutoSize = true;
         this.parameterSectionSegmentCommissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.parameterSectionSegmentCommissioning.Controls.Add(this.segmentCommissioningControl4);
         this.parameterSectionSegmentCommissioning.Controls.Add(this.segmentCommissioningControl3);
         this.parameterSectionSegmentCommissioning.Controls.Add(this.segmentCommissioningControl2);
         this.parameterSectionSegmentCommissioning.Controls.Add(this.segmentCommissioningControl1);
         this.parameterSectionSegmentCommissioning.Controls.Add(this.messageareaStartCommissionHint);
         this.parameterSectionSegmentCommissioning.DataPathValid = true;
         this.parameterSectionSegmentCommissioning.Dock = System.Windows.Forms.DockStyle.Top;
         this.parameterSectionSegmentCommissioning.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.parameterSectionSegmentCommissioning.HeaderCaption.Text = "Segment Commissioning";
         this.parameterSectionSegmentCommissioning.Location = new System.Drawing.Point(8, 85);
         this.parameterSectionSegmentCommissioning.Name = "parameterSectionSegmentCommissioning";
         this.parameterSectionSegmentCommissioning.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
         this.parameterSectionSegmentCommissioning.RootPathProvider = this.dataPathPanelCommissioningAdmOverview;
         this.parameterSectionSegmentCommissioning.Size = new System.Drawing.Size(584, 191);
         this.parameterSectionSegmentCommissioning.TabIndex = 3;
         // 
         // segmentCommissioningControl4
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentCommissioningControl4, true);
         this.segmentCommissioningControl4.AutoSize = true;
         this.segmentCommissioningControl4.DataPathValid = true;
         this.segmentCommissioningControl4.Dock = System.Windows.Forms.DockStyle.Top;
         this.segmentCommissioningControl4.Location = new System.Drawing.Point(16, 151);
         this.guiManager.SetManagedByGuiFramework(this.segmentCommissioningControl4, true);
         this.segmentCommissioningControl4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
         this.segmentCommissioningControl4.Name = "segmentCommissioningControl4";
         this.segmentCommissioningControl4.RootPathProvider = this.parameterSectionSegmentCommissioning;
         this.segmentCommissioningControl4.SegmentIndex = 3;
         this.segmentCommissioningControl4.Size = new System.Drawing.Size(552, 16);
         this.segmentCommissioningControl4.TabIndex = 11;
         this.segmentCommissioningControl4.CommissionSegment += new Briririx.ZenraFen.Controls.SegmentCommissioningControl.CommissioningSegmentEventHandler(this.SegmentCommissioningControl_CommissionSegment);
         // 
         // segmentCommissioningControl3
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentCommissioningControl3, true);
         this.segmentCommissioningControl3.AutoSize = true;
         this.segmentCommissioningControl3.DataPathValid = true;
         this.segmentCommissioningControl3.Dock = System.Windows.Forms.DockStyle.Top;
         this.segmentCommissioningControl3.Location = new System.Drawing.Point(16, 119);
         this.guiManager.SetManagedByGuiFramework(this.segmentCommissioningControl3, true);
         this.segmentCommissioningControl3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
         this.segmentCommissioningControl3.Name = "segmentCommissioningControl3";
         this.segmentCommissioningControl3.RootPathProvider = this.parameterSectionSegmentCommissioning;
         this.segmentCommissioningControl3.SegmentIndex = 2;
         this.segmentCommissioningControl3.Size = new System.Drawing.Size(552, 16);
         this.segmentCommissioningControl3.TabIndex = 10;
         this.segmentCommissioningControl3.CommissionSegment += new Briririx.ZenraFen.Controls.SegmentCommissioningControl.CommissioningSegmentEventHandler(this.SegmentCommissioningControl_CommissionSegment);
         // 
         // segmentCommissioningControl2
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentCommissioningControl2, true);
         this.segmentCommissioningControl2.AutoSize = true;
         this.segmentCommissioningControl2.DataPathValid = true;
         this.segmentCommissioningControl2.Dock = System.Windows.Forms.DockStyle.Top;
         this.segmentCommissioningControl2.Location = new System.Drawing.Point(16, 87);
         this.guiManager.SetManagedByGuiFramework(this.segmentCommissioningControl2, true);
         this.segmentCommissioningControl2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
         this.segmentCommissioningControl2.Name = "segmentCommissioningControl2";
         this.segmentCommissioningControl2.RootPathProvider = this.parameterSectionSegmentCommissioning;
         this.segmentCommissioningControl2.SegmentIndex = 1;
         this.segmentCommissioningControl2.Size = new System.Drawing.Size(552, 16);
         this.segmentCommissioningControl2.TabIndex = 9;
         this.segmentCommissioningControl2.CommissionSegment += new Briririx.ZenraFen.Controls.SegmentCommissioningControl.CommissioningSegmentEventHandler(this.SegmentCommissioningControl_CommissionSegment);
         // 
         // segmentCommissioningControl1
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentCommissioningControl1, true);
         this.segmentCommissioningControl1.AutoSize = true;
         this.segmentCommissioningControl1.DataPathValid = true;
         this.segmentCommissioningControl1.Dock = System.Windows.Forms.DockStyle.Top;
         this.segmentCommissioningControl1.Location = new System.Drawing.Point(16, 55);
         this.guiManager.SetManagedByGuiFramework(this.segmentCommissioningControl1, true);
         this.segmentCommissioningControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
         this.segmentCommissioningControl1.Name = "segmentCommissioningControl1";
         this.segmentCommissioningControl1.RootPathProvider = this.parameterSectionSegmentCommissioning;
         this.segmentCommissioningControl1.Size = new System.Drawing.Size(552, 16);
         this.segmentCommissioningControl1.TabIndex = 8;
         this.segmentCommissioningControl1.CommissionSegment += new Briririx.ZenraFen.Controls.SegmentCommissioningControl.CommissioningSegmentEventHandler(this.SegmentCommissioningControl_CommissionSegment);
         // 
         // messageareaStartCommissionHint
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaStartCommissionHint, true);
         this.messageareaStartCommissionHint.AutoSize = true;
         this.messageareaStartCommissionHint.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.messageareaStartCommissionHint.DefaultMessageLayout = PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.MessageOnly;
         this.messageareaStartCommissionHint.Dock = System.Windows.Forms.DockStyle.Top;
         this.messageareaStartCommissionHint.Location = new System.Drawing.Point(16, 21);
         this.messageareaStartCommissionHint.Margin = new System.Windows.Forms.Padding(0, 0, 0, 34);
         this.messageareaStartCommissionHint.Name = "messageareaStartCommissionHint";
         this.messageareaStartCommissionHint.Size = new System.Drawing.Size(552, 0);
         this.messageareaStartCommissionHint.TabIndex = 12;
         // 
         // sectionSystemGeneral
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemGeneral, true);
         this.sectionSystemGeneral.AutoSize = true;
         this.sectionSystemGeneral.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.sectionSystemGeneral.Controls.Add(this.enumXDStatusSystem);
         this.sectionSystemGeneral.Controls.Add(this.stringInformationTag);
         this.sectionSystemGeneral.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System");
         this.sectionSystemGeneral.DataPathValid = true;
         this.sectionSystemGeneral.Dock = System.Windows.Forms.DockStyle.Top;
         this.sectionSystemGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.sectionSystemGeneral.HeaderCaption.Text = "General";
         this.sectionSystemGeneral.Location = new System.Drawing.Point(8, 8);
         this.sectionSystemGeneral.Name = "sectionSystemGeneral";
         this.sectionSystemGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
         this.sectionSystemGeneral.RootPathProvider = this.dataPathPanelCommissioningAdmOverview;
         this.sectionSystemGeneral.Size = new System.Drawing.Size(584, 77);
         this.sectionSystemGeneral.TabIndex = 8;
         // 
         // enumXDStatusSystem
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumXDStatusSystem, true);
         this.enumXDStatusSystem.AutoSize = true;
         this.enumXDStatusSystem.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("XD_STATUS.SYSTEM_STATUS");
         this.enumXDStatusSystem.DataPathValid = true;
         this.enumXDStatusSystem.Dock = System.Windows.Forms.DockStyle.Top;
         this.enumXDStatusSystem.LabelOptions.Visible = true;
         this.enumXDStatusSystem.LabelSettings.Visible = false;
         this.enumXDStatusSystem.Location = new System.Drawing.Point(16, 45);
         this.guiManager.SetManagedByGuiFramework(this.enumXDStatusSystem, true);
         this.enumXDStatusSystem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
         this.enumXDStatusSystem.Name = "enumXDStatusSystem";
         this.enumXDStatusSystem.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
         this.enumXDStatusSystem.RootPathProvider = this.sectionSystemGeneral;
         this.enumXDStatusSystem.Size = new System.Drawing.Size(552, 16);
         this.enumXDStatusSystem.TabIndex = 2;
         this.enumXDStatusSystem.ValueUpdated += new System.EventHandler(this.enumXDStatusSystem_ValueUpdated);
         // 
         // stringInformationTag
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringInformationTag, true);
         this.stringInformationTag.AutoSize = true;
         this.stringInformationTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.BLOCK_TAG");
         this.stringInformationTag.DataPathValid = true;
         this.stringInformationTag.Dock = System.Windows.Forms.DockStyle.Top;
         this.stringInformationTag.LabelOptions.Size = new System.Drawing.Size(370, 13);
         this.stringInformationTag.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.stringInformationTag, true);
         this.stringInformationTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
         this.stringInformationTag.Name = "stringInformationTag";
         this.stringInformationTag.RootPathProvider = this.sectionSystemGeneral;
         this.stringInformationTag.Size = new System.Drawing.Size(552, 16);
         this.stringInformationTag.TabIndex = 0;
         this.stringInformationTag.Visible = false;
         // 
         // dataPathPanelCommissioningOverview
         // 
         this.dataPathPanelCommissioningOverview.AutoScroll = true;
         this.dataPathPanelCommissioningOverview.Controls.Add(this.sectionCommissioned);
         this.dataPathPanelCommissioningOverview.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dataPathPanelCommissioningOverview.Location = new System.Drawing.Point(213, 0);
         this.dataPathPanelCommissioningOverview.Name = "dataPathPanelCommissioningOverview";
         this.dataPathPanelCommissioningOverview.Padding = new System.Windows.Forms.Padding(8);
         this.dataPathPanelCommissioningOverview.Size = new System.Drawing.Size(665, 520);
         this.dataPathPanelCommissioningOverview.TabIndex = 12;
         // 
         // sectionCommissioned
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionCommissioned, true);
         this.sectionCommissioned.AutoSize = true;
         this.sectionCommissioned.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.sectionCommissioned.Controls.Add(this.tbAdmOverviewCommissionedGrid);
         this.sectionCommissioned.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.sectionCommissioned.HeaderCaption.Text = "Commissioned Overview";
         this.sectionCommissioned.Location = new System.Drawing.Point(8, 8);
         this.sectionCommissioned.Name = "sectionCommissioned";
         this.sectionCommissioned.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
         this.sectionCommissioned.Size = new System.Drawing.Size(600, 1079);
         this.sectionCommissioned.TabIndex = 1;
         // 
         // tbAdmOverviewCommissionedGrid
         // 
         this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.tbAdmOverviewCommissionedGrid, true);
         this.tbAdmOverviewCommissionedGrid.AutoSize = true;
         this.tbAdmOverviewCommissionedGrid.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResourceBlock.DgwResourceBlockParameters");
         this.tbAdmOverviewCommissionedGrid.DataPathValid = true;
         this.tbAdmOverviewCommissionedGrid.Dock = System.Windows.Forms.DockStyle.Top;
         this.tbAdmOverviewCommissionedGrid.Location = new System.Drawing.Point(16, 21);
         this.guiManager.SetManagedByGuiFramework(this.tbAdmOverviewCommissionedGrid, true);
         this.tbAdmOverviewCommissionedGrid.Name = "tbAdmOverviewCommissionedGrid";
         this.tbAdmOverviewCommissionedGrid.RootPathProvider = this.dataPathPanelCommissioningOverview;
         this.tbAdmOverviewCommissionedGrid.Size = new System.Drawing.Size(568, 1042);
         this.tbAdmOverviewCommissionedGrid.TabIndex = 1;
         this.tbAdmOverviewCommissionedGrid.TreeView = null;
         // 
         // taskPane
         // 
         this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
         this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
         this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoTreeNavigation});
         this.taskPane.Location = new System.Drawing.Point(0, 0);
         this.taskPane.Name = "taskPane";
         this.taskPane.Size = new System.Drawing.Size(208, 520);
         this.taskPane.TabIndex = 11;
         this.taskPane.Text = "taskPane";
         // 
         // expandoTreeNavigation
         // 
         this.expandoTreeNavigation.AutoLayout = true;
         this.expandoTreeNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(1, 1, 1, 1);
         this.expandoTreeNavigation.Items.AddRange(new object[] {
            this.treeViewAdmSelector});
         this.expandoTreeNavigation.Location = new System.Drawing.Point(12, 12);
         this.expandoTreeNavigation.Name = "expandoTreeNavigation";
         this.expandoTreeNavigation.Size = new System.Drawing.Size(184, 496);
         this.expandoTreeNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Fill;
         this.expandoTreeNavigation.SpecialGroup = true;
         this.expandoTreeNavigation.TabIndex = 0;
         this.expandoTreeNavigation.Text = "Device Navigation";
         // 
         // treeViewAdmSelector
         // 
         this.treeViewAdmSelector.Dock = System.Windows.Forms.DockStyle.Fill;
         this.treeViewAdmSelector.Enabled = false;
         this.treeViewAdmSelector.EnsureUnmodifiedSessionOnSwitch = true;
         this.treeViewAdmSelector.Location = new System.Drawing.Point(2, 24);
         this.guiManager.SetManagedByGuiFramework(this.treeViewAdmSelector, true);
         this.treeViewAdmSelector.Name = "treeViewAdmSelector";
         this.treeViewAdmSelector.Size = new System.Drawing.Size(180, 470);
         this.treeViewAdmSelector.TabIndex = 0;
         this.treeViewAdmSelector.TemplateFilter = "Commissioning";
         this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;
         this.treeViewAdmSelector.SelectedItemChanged += new System.EventHandler(this.treeViewAdmSelector_SelectedItemChanged);
         // 
         // actionArea
         // 
         this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Next;
         this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
         this.actionArea.Location = new System.Drawing.Point(0, 0);
         this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
         this.actionArea.Name = "actionArea";
         this.actionArea.Size = new System.Drawing.Size(880, 45);
         this.actionArea.TabIndex = 0;
         // 
         // CommissioningWizard
         // 
         this.Name = "CommissioningWizard";
         this.Size = new System.Drawing.Size(880, 696);
         this.panelIdentificationArea.ResumeLayout(false);
         this.panelIdentificationArea.PerformLayout();
         this.panelContent.ResumeLayout(false);
         this.panelActionArea.ResumeLayout(false);
         this.panelActionArea.PerformLayout();
         this.wizardCommissioning.ResumeLayout(false);
         this.progressWizardPageInitCommissioning.ResumeLayout(false);
         this.defaultWizardPageSegmentTopology.PanelContent.ResumeLayout(false);
         this.defaultWizardPageSegmentTopology.PanelContent.PerformLayout();
         this.defaultWizardPageSegmentTopology.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentDataPathProvider)).EndInit();
         this.progressWizardPageInitFieldDeviceTagging.ResumeLayout(false);
         this.defaultWizardPageFieldDeviceTagging.PanelContent.ResumeLayout(false);
         this.defaultWizardPageFieldDeviceTagging.PanelContent.PerformLayout();
         this.defaultWizardPageFieldDeviceTagging.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageFieldDeviceTagging)).EndInit();
         this.dataPathPanelWizardPageFieldDeviceTagging.ResumeLayout(false);
         this.dataPathPanelWizardPageFieldDeviceTagging.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.fieldDeviceTagging)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDeviceTaggingSystemTags)).EndInit();
         this.parameterSectionFieldDeviceTaggingSystemTags.ResumeLayout(false);
         this.parameterSectionFieldDeviceTaggingSystemTags.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.stringTextboxSegmentTag)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.stringTextboxAdmBlockTag)).EndInit();
         this.progressWizardPageInitMonitoring.ResumeLayout(false);
         this.defaultWizardPageMonitoring.PanelContent.ResumeLayout(false);
         this.defaultWizardPageMonitoring.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageMonitoring)).EndInit();
         this.dataPathPanelWizardPageMonitoring.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.advancedTabControlMonitoring)).EndInit();
         this.advancedTabControlMonitoring.ResumeLayout(false);
         this.advancedTabPageMonitoringOverview.ResumeLayout(false);
         this.advancedTabPageMonitoringOverview.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelMonitoringOverview)).EndInit();
         this.dataPathPanelMonitoringOverview.ResumeLayout(false);
         this.dataPathPanelMonitoringOverview.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionMonitoringExpertMessages)).EndInit();
         this.parameterSectionMonitoringExpertMessages.ResumeLayout(false);
         this.parameterSectionMonitoringExpertMessages.PerformLayout();
         this.panelClearOutdatedMessages.ResumeLayout(false);
         this.panelClearOutdatedMessages.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.commandButtonClearOutdatedMessages)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsMonitoringOverview)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionMonitoringSegmentQuality)).EndInit();
         this.parameterSectionMonitoringSegmentQuality.ResumeLayout(false);
         this.parameterSectionMonitoringSegmentQuality.PerformLayout();
         this.advancedTabPageMonitoringSystemSegmentMeasurements.ResumeLayout(false);
         this.advancedTabPageMonitoringSystemSegmentMeasurements.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.systemSegmentMeasurements)).EndInit();
         this.advancedTabPageMonitoringDeviceSignalLevels.ResumeLayout(false);
         this.advancedTabPageMonitoringDeviceSignalLevels.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).EndInit();
         this.progressWizardPageSnapshot.ResumeLayout(false);
         this.defaultWizardPageSnapshotOverview.PanelContent.ResumeLayout(false);
         this.defaultWizardPageSnapshotOverview.PanelContent.PerformLayout();
         this.defaultWizardPageSnapshotOverview.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.snapshotOverview)).EndInit();
         this.progressWizardPageOsciRecords.ResumeLayout(false);
         this.defaultWizardPageSnapshotReport.PanelContent.ResumeLayout(false);
         this.defaultWizardPageSnapshotReport.ResumeLayout(false);
         this.defaultWizardPageConfiguration.PanelContent.ResumeLayout(false);
         this.defaultWizardPageConfiguration.PanelContent.PerformLayout();
         this.defaultWizardPageConfiguration.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageConfiguration)).EndInit();
         this.dataPathPanelWizardPageConfiguration.ResumeLayout(false);
         this.dataPathPanelWizardPageConfiguration.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionNodeSignalLevelLimitValues)).EndInit();
         this.parameterSectionNodeSignalLevelLimitValues.ResumeLayout(false);
         this.parameterSectionNodeSignalLevelLimitValues.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.fdConfMeasurements)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentLimitValues)).EndInit();
         this.parameterSectionSegmentLimitValues.ResumeLayout(false);
         this.parameterSectionSegmentLimitValues.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dgwSegmentConfMeasurementsOnline)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionConfigurationSegmentAlarms)).EndInit();
         this.parameterSectionConfigurationSegmentAlarms.ResumeLayout(false);
         this.parameterSectionConfigurationSegmentAlarms.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxTrunkAlarm)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxPSB)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxPSA)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionConfigurationGeneral)).EndInit();
         this.parameterSectionConfigurationGeneral.ResumeLayout(false);
         this.parameterSectionConfigurationGeneral.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelConfiguartionBoardType)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelConfigurationSegmentTag)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelConfigurationAdmTag)).EndInit();
         this.defaultWizardPageCommissioningResult.PanelContent.ResumeLayout(false);
         this.defaultWizardPageCommissioningResult.PanelContent.PerformLayout();
         this.defaultWizardPageCommissioningResult.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelWizardPageCommissioningResult)).EndInit();
         this.dataPathPanelWizardPageCommissioningResult.ResumeLayout(false);
         this.dataPathPanelWizardPageCommissioningResult.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionCommissioningResultSummary)).EndInit();
         this.parameterSectionCommissioningResultSummary.ResumeLayout(false);
         this.parameterSectionCommissioningResultSummary.PerformLayout();
         this.advancedPanelCommissioningResultSummary.ResumeLayout(false);
         this.advancedPanelCommissioningResultSummary.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxCommissioningResult)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.universalLabelCommissioningResult)).EndInit();
         this.progressWizardPageCancelCommissioning.ResumeLayout(false);
         this.panelMain.ResumeLayout(false);
         this.panelMain.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelCommissioningAdmOverview)).EndInit();
         this.dataPathPanelCommissioningAdmOverview.ResumeLayout(false);
         this.dataPathPanelCommissioningAdmOverview.PerformLayout();
         this.panelCommissioningAdmOverviewLayout.ResumeLayout(false);
         this.panelCommissioningAdmOverviewLayout.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentCommissioning)).EndInit();
         this.parameterSectionSegmentCommissioning.ResumeLayout(false);
         this.parameterSectionSegmentCommissioning.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.segmentCommissioningControl1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.sectionSystemGeneral)).EndInit();
         this.sectionSystemGeneral.ResumeLayout(false);
         this.sectionSystemGeneral.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.enumXDStatusSystem)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.stringInformationTag)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelCommissioningOverview)).EndInit();
         this.dataPathPanelCommissioningOverview.ResumeLayout(false);
         this.dataPathPanelCommissioningOverview.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.sectionCommissioned)).EndInit();
         this.sectionCommissioned.ResumeLayout(false);
         this.sectionCommissioned.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.tbAdmOverviewCommissionedGrid)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
         this.taskPane.ResumeLayout(false);
         this.expandoTreeNavigation.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
   }
}
