/*
 * Builds the commissioning wizard form: it creates every control, pauses layout, binds controls to
 * data paths, and registers the wizard pages in navigation order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.Adm.Controls.IdentificationArea;
using Briririx.Adm.Controls.Commissioning;
using Briririx.Adm.Controls.Monitoring;
using Briririx.Adm.Controls.Reporting;
using Briririx.Adm.Controls.UIModeController;
using System.ComponentModel;
using System.Drawing;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Gui.Commissioning
{
	public partial class CommissioningGui : BaseForm
	{
		#region Component Designer generated code

		/// <summary>
		/// The four helper calls at the end configure controls created here, so they must stay
		/// after all the constructor and setup lines.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.identificationArea = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline();
			this.wizardCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
			this.defaultWizardMainPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelMainPage = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parameterSectionMainPageRelayOutputSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.advancedPanelMainPageRelayOutputSettings = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.commandButtonRelayOutputReport = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.parameterSectionMainPageSegmentCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.advancedPanelMainPageSegment4Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.linklabelResetBaselineSegment4 = new PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel();
			this.universalLabelSegment4CommissioningDate = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.commandButtonDisableSegment4 = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.booleanPictureboxSegment4CommissioningSuccessful = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
			this.buttonSegment4Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.advancedPanelMainPageSegment3Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.linklabelResetBaselineSegment3 = new PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel();
			this.universalLabelSegment3CommissioningDate = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.commandButtonDisableSegment3 = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.booleanPictureboxSegment3CommissioningSuccessful = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
			this.buttonSegment3Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.advancedPanelMainPageSegment2Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.linklabelResetBaselineSegment2 = new PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel();
			this.universalLabelSegment2CommissioningDate = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.commandButtonDisableSegment2 = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.booleanPictureboxSegment2CommissioningSuccessful = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
			this.buttonSegment2Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.advancedPanelMainPageSegment1Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.linklabelResetBaselineSegment1 = new PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel();
			this.universalLabelSegment1CommissioningDate = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.commandButtonDisableSegment1 = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.booleanPictureboxSegment1CommissioningSuccessful = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
			this.buttonSegment1Commissioning = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.parameterSectionMainPageSystemCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.advancedPanelMainPageSystemCommissioning = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.universalLabelSystemCommissioningDate = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.booleanPictureboxSystemCommissioningSuccessful = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
			this.buttonSystemCommissioning = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.parameterSectionMainPageGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.advancedPanelMainPageFieldbusType = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.enumComboboxMainPageFieldbusType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.defaultWizardMainPageMobile = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelMainPageMobile = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.expertTopologyMainPageMobile = new Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
			this.parameterSectionMainPageMobileGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.stringTextboxMainPageMobileSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
			this.enumComboboxMainPageMobileFieldbusType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.progressWizardSystemPageInitMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardSystemPage1 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelSystemWizardPage1 = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.segmentMeasurementsSystemCommissioning = new Briririx.Adm.Controls.Monitoring.SegmentMeasurements();
			this.parameterSectionSystemPage1MotherboardConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.universalLabelSystemPage1MotherboardType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.progressWizardSystemPage2 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardSystemPage3 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelSystemWizardPage3 = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parameterSectionSystemPage3MotherboardBulkSupplyInputVoltages = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.gridSystemPage3MotherboardBulkSupplyInputVoltages = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
			this.parameterSectionSystemPage3MotherboardConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.universalLabelSystemPage3MotherboardType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelSystemPage3DeviceTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.progressWizardSystemPage4 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.progressWizardSegmentPageInitCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardSystemBeforeSegmentPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelSystemBeforSegmentPage = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parameterSectionSystemBeforeSegmentPage = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.booleanCheckboxSystemBeforeSegmentCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.advancedLabelSystemBeforeSegmentPage = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.defaultWizardSegmentTopologyPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelSegmentWizardTopologyPage = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.expertTopologySegmentWizardTopologyPage = new Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
			this.progressWizardSegmentPageInitFieldDeviceTagging = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardSegmentPage1 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelSegmentWizardPage1 = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.fieldDeviceTagging = new Briririx.Adm.Controls.Commissioning.FieldDeviceTagging();
			this.parameterSectionSegmentPage1SegmentConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.universalLabelSegmentPage1SegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.progressWizardSegmentPageInitMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardSegmentPage2 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelSegmentWizardPage2ExtendedTabControl = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.extendedTabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.extendedTabPageOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.dataPathPanelSegmentWizardPage2Overview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.expertDiagnosticsSection = new Briririx.Adm.Controls.Monitoring.ExpertDiagnosticsSection();
			this.overallQualityStatus1 = new Briririx.Adm.Controls.Monitoring.OverallQualityStatus();
			this.extendedTabPageDetailView = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.dataPathPanelSegmentWizardPage2Details = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.segmentMeasurements = new Briririx.Adm.Controls.Monitoring.SegmentMeasurements();
			this.systemMeasurements = new Briririx.Adm.Controls.Monitoring.SystemMeasurements();
			this.overallQualityStatus2 = new Briririx.Adm.Controls.Monitoring.OverallQualityStatus();
			this.segmentDeviceDetailsView = new Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView();
			this.extendedTabPageDeviceSignalLevels = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.dataPathPanelSegmentWizardPage2DeviceSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.deviceSignalLevels = new Briririx.Adm.Controls.Monitoring.DeviceSignalLevels();
			this.progressWizardSegmentPage3 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardSegmentSnapshotOverviewPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.snapshotOverview = new Briririx.Adm.Controls.Commissioning.SnapshotOverview();
			this.progressWizardSegmentOsciRecordsPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardSegmentPage4 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.snapshotReportViewer = new Briririx.Adm.Controls.Reporting.ReportViewer();
			this.defaultWizardSegmentPage5 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelSegmentWizardPage5 = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parameterSectionSegmentPage5NodesSignalLevelLimitValues = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.gridSegmentPage5FieldDeviceSignalLevelLimitValues = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
			this.enumComboboxSegmentPage5NodeTagSelection = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.parameterSectionSegmentPage5NodeConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.alarmFieldDevicesConfiguredInactiveDevice = new Briririx.Adm.Controls.AlarmEditorControl();
			this.alarmFieldDevicesUnconfiguredActiveDevice = new Briririx.Adm.Controls.AlarmEditorControl();
			this.parameterSectionSegmentPage5SegmentLimitValues = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.gridSegmentPage5SegmentLimitValues = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
			this.parameterSectionSegmentPage5SegmentConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.alarmEditorControlTrunkAlarm = new Briririx.Adm.Controls.AlarmEditorControl();
			this.universalLabelSegmentPage4ModuleTypeB = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelSegmentPage4ModuleTypeA = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelSegmentPage4SegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.progressWizardSegmentPage6 = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.defaultWizardFinalPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
			this.dataPathPanelFinalPage = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parameterSectionFinalPageRelayOutputSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.advancedPanelFinalPageRelayOutputSettings = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.commandButtonRelayOutputReportMobile = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.parameterSectionFinalPageSummary = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.advancedPanelFinalPageSummary = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.enumPictureboxCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
			this.universalLabelCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.progressWizardCancelPage = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
			this.uiModeController = new Briririx.Adm.Controls.UIModeController.UIModeController(this.components);
			((System.Windows.Forms.Control)this.panelIdentificationArea).SuspendLayout();
			((System.Windows.Forms.Control)this.panelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.wizardCommissioning).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardMainPage.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardMainPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelMainPage).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionMainPageRelayOutputSettings).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).SuspendLayout();
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.commandButtonRelayOutputReport).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionMainPageSegmentCommissioning).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).SuspendLayout();
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegment4CommissioningDate).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.commandButtonDisableSegment4).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.booleanPictureboxSegment4CommissioningSuccessful).BeginInit();
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegment3CommissioningDate).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.commandButtonDisableSegment3).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.booleanPictureboxSegment3CommissioningSuccessful).BeginInit();
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment2Commissioning).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegment2CommissioningDate).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.commandButtonDisableSegment2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.booleanPictureboxSegment2CommissioningSuccessful).BeginInit();
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment1Commissioning).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegment1CommissioningDate).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.commandButtonDisableSegment1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.booleanPictureboxSegment1CommissioningSuccessful).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionMainPageSystemCommissioning).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionMainPageSystemCommissioning).SuspendLayout();
			((System.Windows.Forms.Control)this.advancedPanelMainPageSystemCommissioning).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSystemCommissioningDate).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.booleanPictureboxSystemCommissioningSuccessful).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionMainPageGeneral).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionMainPageGeneral).SuspendLayout();
			((System.Windows.Forms.Control)this.advancedPanelMainPageFieldbusType).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.enumComboboxMainPageFieldbusType).BeginInit();
			((System.Windows.Forms.Control)this.defaultWizardMainPageMobile.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardMainPageMobile).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelMainPageMobile).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelMainPageMobile).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.expertTopologyMainPageMobile).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionMainPageMobileGeneral).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionMainPageMobileGeneral).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.stringTextboxMainPageMobileSegmentTag).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.enumComboboxMainPageMobileFieldbusType).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSystemPageInitMonitoring).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSystemPage1.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSystemPage1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSystemWizardPage1).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSystemWizardPage1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.segmentMeasurementsSystemCommissioning).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSystemPage1MotherboardConfiguration).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSystemPage1MotherboardConfiguration).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSystemPage1MotherboardType).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSystemPage2).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSystemPage3.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSystemPage3).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSystemWizardPage3).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSystemWizardPage3).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSystemPage3MotherboardBulkSupplyInputVoltages).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSystemPage3MotherboardBulkSupplyInputVoltages).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.gridSystemPage3MotherboardBulkSupplyInputVoltages).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSystemPage3MotherboardConfiguration).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSystemPage3MotherboardConfiguration).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSystemPage3MotherboardType).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSystemPage3DeviceTag).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSystemPage4).SuspendLayout();
			((System.Windows.Forms.Control)this.progressWizardSegmentPageInitCommissioning).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSystemBeforeSegmentPage.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSystemBeforeSegmentPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSystemBeforSegmentPage).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSystemBeforSegmentPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSystemBeforeSegmentPage).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSystemBeforeSegmentPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.booleanCheckboxSystemBeforeSegmentCommissioning).BeginInit();
			((System.Windows.Forms.Control)this.defaultWizardSegmentTopologyPage.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentTopologyPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSegmentWizardTopologyPage).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSegmentWizardTopologyPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.expertTopologySegmentWizardTopologyPage).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSegmentPageInitFieldDeviceTagging).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage1.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSegmentWizardPage1).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSegmentWizardPage1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.fieldDeviceTagging).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSegmentPage1SegmentConfiguration).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSegmentPage1SegmentConfiguration).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegmentPage1SegmentTag).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSegmentPageInitMonitoring).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage2.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage2).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSegmentWizardPage2ExtendedTabControl).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSegmentWizardPage2ExtendedTabControl).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.extendedTabControl).BeginInit();
			((System.Windows.Forms.Control)this.extendedTabControl).SuspendLayout();
			((System.Windows.Forms.Control)this.extendedTabPageOverview).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSegmentWizardPage2Overview).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSegmentWizardPage2Overview).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.expertDiagnosticsSection).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.overallQualityStatus1).BeginInit();
			((System.Windows.Forms.Control)this.extendedTabPageDetailView).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSegmentWizardPage2Details).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSegmentWizardPage2Details).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.segmentMeasurements).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.systemMeasurements).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.overallQualityStatus2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.segmentDeviceDetailsView).BeginInit();
			((System.Windows.Forms.Control)this.extendedTabPageDeviceSignalLevels).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSegmentWizardPage2DeviceSignalLevel).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSegmentWizardPage2DeviceSignalLevel).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.deviceSignalLevels).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSegmentPage3).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentSnapshotOverviewPage.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentSnapshotOverviewPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.snapshotOverview).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSegmentOsciRecordsPage).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage4.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage4).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage5.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardSegmentPage5).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelSegmentWizardPage5).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelSegmentWizardPage5).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSegmentPage5NodesSignalLevelLimitValues).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSegmentPage5NodesSignalLevelLimitValues).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.gridSegmentPage5FieldDeviceSignalLevelLimitValues).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.enumComboboxSegmentPage5NodeTagSelection).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSegmentPage5NodeConfiguration).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSegmentPage5NodeConfiguration).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.alarmFieldDevicesConfiguredInactiveDevice).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.alarmFieldDevicesUnconfiguredActiveDevice).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSegmentPage5SegmentLimitValues).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSegmentPage5SegmentLimitValues).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.gridSegmentPage5SegmentLimitValues).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionSegmentPage5SegmentConfiguration).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionSegmentPage5SegmentConfiguration).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.alarmEditorControlTrunkAlarm).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegmentPage4ModuleTypeB).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegmentPage4ModuleTypeA).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.universalLabelSegmentPage4SegmentTag).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardSegmentPage6).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardFinalPage.PanelContent).SuspendLayout();
			((System.Windows.Forms.Control)this.defaultWizardFinalPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataPathPanelFinalPage).BeginInit();
			((System.Windows.Forms.Control)this.dataPathPanelFinalPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionFinalPageRelayOutputSettings).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionFinalPageRelayOutputSettings).SuspendLayout();
			((System.Windows.Forms.Control)this.advancedPanelFinalPageRelayOutputSettings).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.commandButtonRelayOutputReportMobile).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.parameterSectionFinalPageSummary).BeginInit();
			((System.Windows.Forms.Control)this.parameterSectionFinalPageSummary).SuspendLayout();
			((System.Windows.Forms.Control)this.advancedPanelFinalPageSummary).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.enumPictureboxCommissioningResult).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.universalLabelCommissioningResult).BeginInit();
			((System.Windows.Forms.Control)this.progressWizardCancelPage).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.uiModeController).BeginInit();
			base.SuspendLayout();
			
			// 
			// guiManager
			// 
			this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Standalone;
			// 
			// messageArea
			// 
			((System.Windows.Forms.Control)this.messageArea).Size = new System.Drawing.Size(800, 9);
			// 
			// panelIdentificationArea
			// 
			((System.Windows.Forms.Control)this.panelIdentificationArea).AutoSize = true;
			((System.Windows.Forms.Control)this.panelIdentificationArea).Controls.Add((System.Windows.Forms.Control)this.identificationArea);
			((System.Windows.Forms.Control)this.panelIdentificationArea).Size = new System.Drawing.Size(800, 58);
			// 
			// panelUserToolbar
			// 
			((System.Windows.Forms.Control)this.panelUserToolbar).Size = new System.Drawing.Size(711, 25);
			// 
			// panelContent
			// 
			((System.Windows.Forms.Panel)this.panelContent).BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			((System.Windows.Forms.Control)this.panelContent).Controls.Add((System.Windows.Forms.Control)this.wizardCommissioning);
			((System.Windows.Forms.Control)this.panelContent).Location = new System.Drawing.Point(0, 93);
			((System.Windows.Forms.Control)this.panelContent).Size = new System.Drawing.Size(800, 556);
			// 
			// panelActionArea
			// 
			((System.Windows.Forms.Control)this.panelActionArea).Location = new System.Drawing.Point(0, 649);
			((System.Windows.Forms.Control)this.panelActionArea).Size = new System.Drawing.Size(800, 0);
			((System.Windows.Forms.Control)this.panelActionArea).Visible = false;
			// 
			// identificationArea
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.identificationArea, true);
			((System.Windows.Forms.Control)this.identificationArea).AutoSize = true;
			((System.Windows.Forms.Control)this.identificationArea).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)this.identificationArea).Dock = System.Windows.Forms.DockStyle.Top;
			((System.Windows.Forms.Control)this.identificationArea).Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework((PrireLin.Frameworks.GUIBase.IManageableControl)this.identificationArea, true);
			((System.Windows.Forms.Control)this.identificationArea).Name = "identificationArea";
			((System.Windows.Forms.Control)this.identificationArea).Size = new System.Drawing.Size(800, 58);
			((System.Windows.Forms.Control)this.identificationArea).TabIndex = 0;
			// 
			// wizardCommissioning
			// 
			((System.Windows.Forms.Control)this.wizardCommissioning).Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework((PrireLin.Frameworks.GUIBase.IManageableControl)this.wizardCommissioning, true);
			((System.Windows.Forms.Control)this.wizardCommissioning).Name = "wizardCommissioning";
			this.wizardCommissioning.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[]
			{
				this.defaultWizardMainPage,
				this.defaultWizardMainPageMobile,
				this.progressWizardSystemPageInitMonitoring,
				this.defaultWizardSystemPage1,
				this.progressWizardSystemPage2,
				this.defaultWizardSystemPage3,
				this.progressWizardSystemPage4,
				this.progressWizardSegmentPageInitCommissioning,
				this.defaultWizardSystemBeforeSegmentPage,
				this.defaultWizardSegmentTopologyPage,
				this.progressWizardSegmentPageInitFieldDeviceTagging,
				this.defaultWizardSegmentPage1,
				this.progressWizardSegmentPageInitMonitoring,
				this.defaultWizardSegmentPage2,
				this.progressWizardSegmentPage3,
				this.defaultWizardSegmentSnapshotOverviewPage,
				this.progressWizardSegmentOsciRecordsPage,
				this.defaultWizardSegmentPage4,
				this.defaultWizardSegmentPage5,
				this.progressWizardSegmentPage6,
				this.defaultWizardFinalPage,
				this.progressWizardCancelPage});
			((System.Windows.Forms.Control)this.wizardCommissioning).Size = new System.Drawing.Size(798, 554);
			((System.Windows.Forms.Control)this.wizardCommissioning).TabIndex = 0;
			((System.Windows.Forms.Control)this.wizardCommissioning).Visible = false;
			// 
			// defaultWizardMainPage
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.defaultWizardMainPage, true);
			((System.Windows.Forms.Control)this.defaultWizardMainPage).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)this.defaultWizardMainPage).Name = "defaultWizardMainPage";
			((System.Windows.Forms.ScrollableControl)this.defaultWizardMainPage.PanelContent).AutoScroll = true;
			((System.Windows.Forms.Control)this.defaultWizardMainPage.PanelContent).Controls.Add((System.Windows.Forms.Control)this.dataPathPanelMainPage);
			((System.Windows.Forms.Control)this.defaultWizardMainPage).Size = new System.Drawing.Size(798, 506);
			((System.Windows.Forms.Control)this.defaultWizardMainPage).TabIndex = 0;
			// 
			// dataPathPanelMainPage
			// 
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).AutoSize = true;
			this.dataPathPanelMainPage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Controls.Add((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings);
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Controls.Add((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning);
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Controls.Add((System.Windows.Forms.Control)this.parameterSectionMainPageSystemCommissioning);
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Controls.Add((System.Windows.Forms.Control)this.parameterSectionMainPageGeneral);
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Name = "dataPathPanelMainPage";
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Padding = new System.Windows.Forms.Padding(8);
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).Size = new System.Drawing.Size(700, 455);
			((System.Windows.Forms.Control)this.dataPathPanelMainPage).TabIndex = 0;
			// 
			// parameterSectionMainPageRelayOutputSettings
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.parameterSectionMainPageRelayOutputSettings, true);
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).AutoSize = true;
			this.parameterSectionMainPageRelayOutputSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).Controls.Add((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings);
			this.parameterSectionMainPageRelayOutputSettings.DataPathValid = true;
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionMainPageRelayOutputSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionMainPageRelayOutputSettings.HeaderCaption.Text = "HD2-DM-A.RO Settings";
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).Location = new System.Drawing.Point(8, 387);
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).Name = "parameterSectionMainPageRelayOutputSettings";
			this.parameterSectionMainPageRelayOutputSettings.PaddingInner = new System.Windows.Forms.Padding(16,8,16,16);
			this.parameterSectionMainPageRelayOutputSettings.RootPathProvider = (PrireLin.Frameworks.GUIBase.IDataPathProvider)this.dataPathPanelMainPage;
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).Size = new System.Drawing.Size(684, 60);
			((System.Windows.Forms.Control)this.parameterSectionMainPageRelayOutputSettings).TabIndex = 3;
			// 
			// advancedPanelMainPageRelayOutputSettings
			// 
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).AutoSize = true;
			this.advancedPanelMainPageRelayOutputSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).Controls.Add((System.Windows.Forms.Control)this.commandButtonRelayOutputReport);
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).Dock = System.Windows.Forms.DockStyle.Top;
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).Location = new System.Drawing.Point(16, 21);
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).Name = "advancedPanelMainPageRelayOutputSettings";
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).Size = new System.Drawing.Size(652, 23);
			((System.Windows.Forms.Control)this.advancedPanelMainPageRelayOutputSettings).TabIndex = 1;
			// 
			// commandButtonRelayOutputReport
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.commandButtonRelayOutputReport, true);
			((System.Windows.Forms.Control)this.commandButtonRelayOutputReport).AutoSize = true;
			this.commandButtonRelayOutputReport.ButtonOptions.Size = new System.Drawing.Size(144, 23);
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.commandButtonRelayOutputReport).DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.GenerateRelayOutputReport");
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.commandButtonRelayOutputReport).DataPathValid = true;
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.commandButtonRelayOutputReport).LabelSettings.Visible = false;
			((System.Windows.Forms.Control)this.commandButtonRelayOutputReport).Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework((PrireLin.Frameworks.GUIBase.IManageableControl)this.commandButtonRelayOutputReport, true);
			((System.Windows.Forms.Control)this.commandButtonRelayOutputReport).Name = "commandButtonRelayOutputReport";
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.commandButtonRelayOutputReport).ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.commandButtonRelayOutputReport).RootPathProvider = (PrireLin.Frameworks.GUIBase.IDataPathProvider)this.parameterSectionMainPageRelayOutputSettings;
			((System.Windows.Forms.Control)this.commandButtonRelayOutputReport).Size = new System.Drawing.Size(144, 23);
			((System.Windows.Forms.Control)this.commandButtonRelayOutputReport).TabIndex = 0;
			this.commandButtonRelayOutputReport.CommandExecutionFinished += new PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandExecutionFinishedEventHandler(this.CommandButtonRelayOutputReport_CommandExecutionFinished);
			// 
			// parameterSectionMainPageSegmentCommissioning
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.parameterSectionMainPageSegmentCommissioning, true);
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).AutoSize = true;
			this.parameterSectionMainPageSegmentCommissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Controls.Add((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning);
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Controls.Add((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning);
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Controls.Add((System.Windows.Forms.Control)this.advancedPanelMainPageSegment2Commissioning);
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Controls.Add((System.Windows.Forms.Control)this.advancedPanelMainPageSegment1Commissioning);
			this.parameterSectionMainPageSegmentCommissioning.DataPathValid = true;
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionMainPageSegmentCommissioning.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionMainPageSegmentCommissioning.HeaderCaption.Text = "Segment Commissioning";
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Location = new System.Drawing.Point(8, 158);
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Name = "parameterSectionMainPageSegmentCommissioning";
			this.parameterSectionMainPageSegmentCommissioning.PaddingInner = new System.Windows.Forms.Padding(16,8,16,8);
			this.parameterSectionMainPageSegmentCommissioning.RootPathProvider = (PrireLin.Frameworks.GUIBase.IDataPathProvider)this.dataPathPanelMainPage;
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).Size = new System.Drawing.Size(684, 229);
			((System.Windows.Forms.Control)this.parameterSectionMainPageSegmentCommissioning).TabIndex = 2;
			// 
			// advancedPanelMainPageSegment4Commissioning
			// 
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).AutoSize = true;
			this.advancedPanelMainPageSegment4Commissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Controls.Add((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Controls.Add((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Controls.Add((System.Windows.Forms.Control)this.commandButtonDisableSegment4);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Controls.Add((System.Windows.Forms.Control)this.booleanPictureboxSegment4CommissioningSuccessful);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Controls.Add((System.Windows.Forms.Control)this.buttonSegment4Commissioning);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Dock = System.Windows.Forms.DockStyle.Top;
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Location = new System.Drawing.Point(16, 171);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Name = "advancedPanelMainPageSegment4Commissioning";
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).Size = new System.Drawing.Size(652, 26);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment4Commissioning).TabIndex = 7;
			// 
			// linklabelResetBaselineSegment4
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected((System.ComponentModel.Component)this.linklabelResetBaselineSegment4, true);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).AutoSize = true;
			((PrireLin.Components.GUI.NativeControls.AdvancedLabel)this.linklabelResetBaselineSegment4).AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Dock = System.Windows.Forms.DockStyle.Top;
			((PrireLin.Components.GUI.NativeControls.AdvancedLabel)this.linklabelResetBaselineSegment4).FontStyle = System.Drawing.FontStyle.Regular;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Location = new System.Drawing.Point(344, 13);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Margin = new System.Windows.Forms.Padding(344, 0, 0, 0);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Name = "linklabelResetBaselineSegment4";
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Padding = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Size = new System.Drawing.Size(308, 13);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).TabIndex = 1;
			((PrireLin.Components.GUI.NativeControls.AdvancedLabel)this.linklabelResetBaselineSegment4).TabStop = true;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Text = "Reset Baseline";
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Visible = false;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment4).Click += new System.EventHandler(this.LinkLabelResetBaseline_Click);
			// 
			// universalLabelSegment4CommissioningDate
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.universalLabelSegment4CommissioningDate, true);
			((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate).AutoSize = true;
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.universalLabelSegment4CommissioningDate).DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3].General.RAW_DATA.COMMISSIONING_DATE");
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.universalLabelSegment4CommissioningDate).DataPathValid = true;
			this.universalLabelSegment4CommissioningDate.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DateTimeType;
			((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate).Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabelSegment4CommissioningDate.LabelOptions.Size = new System.Drawing.Size(308, 13);
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.universalLabelSegment4CommissioningDate).LabelSettings.Visible = false;
			((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate).Location = new System.Drawing.Point(344, 0);
			this.guiManager.SetManagedByGuiFramework((PrireLin.Frameworks.GUIBase.IManageableControl)this.universalLabelSegment4CommissioningDate, true);
			((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate).Margin = new System.Windows.Forms.Padding(344, 0, 0, 0);
			((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate).Name = "universalLabelSegment4CommissioningDate";
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.universalLabelSegment4CommissioningDate).ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.universalLabelSegment4CommissioningDate).RootPathProvider = (PrireLin.Frameworks.GUIBase.IDataPathProvider)this.parameterSectionMainPageSegmentCommissioning;
			((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate).Size = new System.Drawing.Size(308, 13);
			((System.Windows.Forms.Control)this.universalLabelSegment4CommissioningDate).TabIndex = 0;
			// 
			// commandButtonDisableSegment4
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.commandButtonDisableSegment4, true);
			((System.Windows.Forms.Control)this.commandButtonDisableSegment4).AutoSize = true;
			this.commandButtonDisableSegment4.ButtonOptions.Size = new System.Drawing.Size(144, 23);
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.commandButtonDisableSegment4).DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3].General.DisableSegment");
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.commandButtonDisableSegment4).DataPathValid = true;
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.commandButtonDisableSegment4).LabelSettings.Visible = false;
			((System.Windows.Forms.Control)this.commandButtonDisableSegment4).Location = new System.Drawing.Point(160, 0);
			this.guiManager.SetManagedByGuiFramework((PrireLin.Frameworks.GUIBase.IManageableControl)this.commandButtonDisableSegment4, true);
			((System.Windows.Forms.Control)this.commandButtonDisableSegment4).Name = "commandButtonDisableSegment4";
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.commandButtonDisableSegment4).ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.commandButtonDisableSegment4).RootPathProvider = (PrireLin.Frameworks.GUIBase.IDataPathProvider)this.parameterSectionMainPageSegmentCommissioning;
			((System.Windows.Forms.Control)this.commandButtonDisableSegment4).Size = new System.Drawing.Size(144, 23);
			((System.Windows.Forms.Control)this.commandButtonDisableSegment4).TabIndex = 2;
			// 
			// booleanPictureboxSegment4CommissioningSuccessful
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected((System.ComponentModel.Component)this.booleanPictureboxSegment4CommissioningSuccessful, true);
			((System.Windows.Forms.Control)this.booleanPictureboxSegment4CommissioningSuccessful).AutoSize = true;
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.booleanPictureboxSegment4CommissioningSuccessful).DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3].General.IsCommissioned");
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.booleanPictureboxSegment4CommissioningSuccessful).DataPathValid = true;
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.booleanPictureboxSegment4CommissioningSuccessful).LabelSettings.Visible = false;
			((System.Windows.Forms.Control)this.booleanPictureboxSegment4CommissioningSuccessful).Location = new System.Drawing.Point(320, 0);
			this.guiManager.SetManagedByGuiFramework((PrireLin.Frameworks.GUIBase.IManageableControl)this.booleanPictureboxSegment4CommissioningSuccessful, true);
			((System.Windows.Forms.Control)this.booleanPictureboxSegment4CommissioningSuccessful).Name = "booleanPictureboxSegment4CommissioningSuccessful";
			((PrireLin.Frameworks.GUIBase.BaseControls.StandardControlBase)this.booleanPictureboxSegment4CommissioningSuccessful).ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
			((PrireLin.Frameworks.GUIBase.BaseControls.ManagedStandardControlBase)this.booleanPictureboxSegment4CommissioningSuccessful).RootPathProvider = (PrireLin.Frameworks.GUIBase.IDataPathProvider)this.parameterSectionMainPageSegmentCommissioning;
			((System.Windows.Forms.Control)this.booleanPictureboxSegment4CommissioningSuccessful).Size = new System.Drawing.Size(16, 16);
			((System.Windows.Forms.Control)this.booleanPictureboxSegment4CommissioningSuccessful).TabIndex = 1;
			// 
			// buttonSegment4Commissioning
			// 
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).AutoSize = true;
			this.buttonSegment4Commissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).Name = "buttonSegment4Commissioning";
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).Size = new System.Drawing.Size(144, 23);
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).TabIndex = 0;
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).Tag = "4";
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).Text = "Segment 4 Commissioning";
			((System.Windows.Forms.Control)this.buttonSegment4Commissioning).Click += new System.EventHandler(this.ButtonSegmentCommissioning_Click);
			// 
			// advancedPanelMainPageSegment3Commissioning
			// 
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).AutoSize = true;
			this.advancedPanelMainPageSegment3Commissioning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Controls.Add((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Controls.Add((System.Windows.Forms.Control)this.universalLabelSegment3CommissioningDate);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Controls.Add((System.Windows.Forms.Control)this.commandButtonDisableSegment3);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Controls.Add((System.Windows.Forms.Control)this.booleanPictureboxSegment3CommissioningSuccessful);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Controls.Add((System.Windows.Forms.Control)this.buttonSegment3Commissioning);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Dock = System.Windows.Forms.DockStyle.Top;
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Location = new System.Drawing.Point(16, 121);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Name = "advancedPanelMainPageSegment3Commissioning";
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).Size = new System.Drawing.Size(652, 26);
			((System.Windows.Forms.Control)this.advancedPanelMainPageSegment3Commissioning).TabIndex = 5;
			// 
			// linklabelResetBaselineSegment3
			// 
			this.codiaTooltip.SetAdvancedTooltipClientDetected((System.ComponentModel.Component)this.linklabelResetBaselineSegment3, true);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).AutoSize = true;
			((PrireLin.Components.GUI.NativeControls.AdvancedLabel)this.linklabelResetBaselineSegment3).AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Dock = System.Windows.Forms.DockStyle.Top;
			((PrireLin.Components.GUI.NativeControls.AdvancedLabel)this.linklabelResetBaselineSegment3).FontStyle = System.Drawing.FontStyle.Regular;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Location = new System.Drawing.Point(344, 13);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Margin = new System.Windows.Forms.Padding(344, 0, 0, 0);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Name = "linklabelResetBaselineSegment3";
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Padding = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Size = new System.Drawing.Size(308, 13);
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).TabIndex = 1;
			((PrireLin.Components.GUI.NativeControls.AdvancedLabel)this.linklabelResetBaselineSegment3).TabStop = true;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Text = "Reset Baseline";
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Visible = false;
			((System.Windows.Forms.Control)this.linklabelResetBaselineSegment3).Click += new System.EventHandler(this.LinkLabelResetBaseline_Click);
			this.InitializeMainPageLayout();
			this.InitializeWizardPagesLayout();
			this.InitializeSegmentAndFinalPageLayout();
			this.InitializeLayoutEnd();
		}

		#endregion
	}
}
