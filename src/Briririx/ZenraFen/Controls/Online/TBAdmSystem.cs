/*
 * Builds a tabbed panel for the ADM system section of the online view: an information tab with the
 * overview control, a block-information tab, and a configuration tab holding a history-period
 * selector, four segment sections (a tag text box and a mode combo box each) and a firmware-update
 * command button. The designer code binds each editor to a data path. OnInitialize then sets
 * localized captions, registers a hidden "No ADM connected" message and ties its visibility to the
 * overview's device status value. Clicks on the firmware button go through a confirmation dialog,
 * and only a Yes answer replays the click with a flag that lets the command run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.ZenraFen.Controls.Online {
    /// <summary>
    /// GUI element representing the ADM system section on the online view
    /// </summary>
    public class TBAdmSystem : ManagedControlContainerBase {
        #region Components

        /// <summary>
        /// Filled to the space below the message area. Its three pages are added as information,
        /// block information and configuration, in that order.
        /// </summary>
        private AdvancedTabControl tabControlSystemLevel;
        private AdvancedTabPage tabADMBlockInformation;
        private AdvancedTabPage tabADMInformation;
        private AdvancedTabPage tabADMConfiguration;
        /// <summary>
        /// Stacks its sections with DockStyle.Top. The last-added section docks first, so System
        /// sits at the top (y=8) and Firmware Update, added first, sits at the bottom (y=395).
        /// </summary>
        private DataPathPanel panelSystemSegmentConfiguration;
        private ParameterSection sectionSystemSegmentConfSegment4;
        private StringTextbox labelSystemSegmentConfSeg4Tag;
        private ParameterSection sectionSystemSegmentConfSegment3;
        private StringTextbox labelSystemSegmentConfSeg3Tag;
        private ParameterSection sectionSystemSegmentConfSegment2;
        private StringTextbox labelSystemSegmentConfSeg2Tag;
        private ParameterSection sectionSystemSegmentConfSegment1;
        private StringTextbox labelSystemSegmentConfSeg1Tag;
        /// <summary>
        /// These four fields are EnumCombobox controls despite their names, each bound to
        /// Segment[n].H1_MODE with n one less than the field's number.
        /// </summary>
        private EnumCombobox checkboxSystemSegmentConfSeg1Enabled;
        private EnumCombobox checkboxSystemSegmentConfSeg2Enabled;
        private EnumCombobox checkboxSystemSegmentConfSeg3Enabled;
        private EnumCombobox checkboxSystemSegmentConfSeg4Enabled;
        private Parameterization.BlockInformation blockInformation;
        private ParameterSection parameterSectionFirmwareUpdate;
        private CommandButton commandButtonFirmwareUpdate;
        private ParameterSection sectionSystemSegmentConfSystem;
        private EnumCombobox comboboxSystemConfHistoryPeriod;
        /// <summary>
        /// Besides showing overview data, it exposes the XDStatusPictureBox whose value decides
        /// whether the no-ADM message is shown.
        /// </summary>
        private Parameterization.Online.TBAdmSystemOverview tbAdmSystemOverview;
        /// <summary>
        /// Docked Top and added after the tab control, so it is laid out first and the filled tab
        /// control starts below its 9-pixel initial height.
        /// </summary>
        private HeaderMessageArea messageArea;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Class TBAdmSystem
        /// </summary>
        public TBAdmSystem() {
            // Creates and lays out all child controls. Localized texts and the message wiring are
            // applied later, in OnInitialize.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only the designer container is released here; the child controls go through
            // base.Dispose.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tabControlSystemLevel = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabADMInformation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.tbAdmSystemOverview = new Briririx.ZenraFen.Controls.Parameterization.Online.TBAdmSystemOverview();
            this.tabADMBlockInformation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.blockInformation = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
            this.tabADMConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemSegmentConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.parameterSectionFirmwareUpdate = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.commandButtonFirmwareUpdate = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.sectionSystemSegmentConfSegment4 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg4Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.labelSystemSegmentConfSeg4Tag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.sectionSystemSegmentConfSegment3 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg3Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.labelSystemSegmentConfSeg3Tag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.sectionSystemSegmentConfSegment2 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg2Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.labelSystemSegmentConfSeg2Tag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.sectionSystemSegmentConfSegment1 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg1Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.labelSystemSegmentConfSeg1Tag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.sectionSystemSegmentConfSystem = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.comboboxSystemConfHistoryPeriod = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.messageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.HeaderMessageArea();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlSystemLevel)).BeginInit();
            this.tabControlSystemLevel.SuspendLayout();
            this.tabADMInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdmSystemOverview)).BeginInit();
            this.tabADMBlockInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
            this.tabADMConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemSegmentConfiguration)).BeginInit();
            this.panelSystemSegmentConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFirmwareUpdate)).BeginInit();
            this.parameterSectionFirmwareUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonFirmwareUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment4)).BeginInit();
            this.sectionSystemSegmentConfSegment4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg4Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg4Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment3)).BeginInit();
            this.sectionSystemSegmentConfSegment3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg3Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg3Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment2)).BeginInit();
            this.sectionSystemSegmentConfSegment2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg2Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg2Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment1)).BeginInit();
            this.sectionSystemSegmentConfSegment1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg1Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg1Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSystem)).BeginInit();
            this.sectionSystemSegmentConfSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlSystemLevel
            //
            this.tabControlSystemLevel.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            this.tabControlSystemLevel.Controls.Add(this.tabADMInformation);
            this.tabControlSystemLevel.Controls.Add(this.tabADMBlockInformation);
            this.tabControlSystemLevel.Controls.Add(this.tabADMConfiguration);
            this.tabControlSystemLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSystemLevel.Location = new System.Drawing.Point(0, 9);
            this.tabControlSystemLevel.Name = "tabControlSystemLevel";
            this.tabControlSystemLevel.ShowMenuButton = true;
            this.tabControlSystemLevel.Size = new System.Drawing.Size(824, 495);
            this.tabControlSystemLevel.TabIndex = 1;
            // 
            // tabADMInformation
            //
            this.tabADMInformation.AutoScroll = true;
            this.tabADMInformation.Controls.Add(this.tbAdmSystemOverview);
            this.tabADMInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabADMInformation.Location = new System.Drawing.Point(0, 22);
            this.tabADMInformation.Name = "tabADMInformation";
            this.tabADMInformation.Size = new System.Drawing.Size(824, 473);
            this.tabADMInformation.TabIndex = 0;
            // 
            // tbAdmSystemOverview
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tbAdmSystemOverview, true);
            this.tbAdmSystemOverview.AutoSize = true;
            this.tbAdmSystemOverview.DataPathValid = true;
            this.tbAdmSystemOverview.Location = new System.Drawing.Point(8, 8);
            this.tbAdmSystemOverview.Name = "tbAdmSystemOverview";
            this.tbAdmSystemOverview.RootPathProvider = this;
            this.tbAdmSystemOverview.Size = new System.Drawing.Size(608, 414);
            this.tbAdmSystemOverview.TabIndex = 0;
            // 
            // tabADMBlockInformation
            //
            this.tabADMBlockInformation.AutoScroll = true;
            this.tabADMBlockInformation.Controls.Add(this.blockInformation);
            this.tabADMBlockInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabADMBlockInformation.Location = new System.Drawing.Point(0, 0);
            this.tabADMBlockInformation.Name = "tabADMBlockInformation";
            this.tabADMBlockInformation.Size = new System.Drawing.Size(0, 0);
            this.tabADMBlockInformation.TabIndex = 1;
            // 
            // blockInformation
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation, true);
            this.blockInformation.AutoSize = true;
            this.blockInformation.DataPathValid = true;
            this.blockInformation.Location = new System.Drawing.Point(8, 8);
            this.blockInformation.Name = "blockInformation";
            this.blockInformation.RootPathProvider = this;
            this.blockInformation.Size = new System.Drawing.Size(608, 137);
            this.blockInformation.TabIndex = 0;
            // 
            // tabADMConfiguration
            //
            this.tabADMConfiguration.AutoScroll = true;
            this.tabADMConfiguration.Controls.Add(this.panelSystemSegmentConfiguration);
            this.tabADMConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabADMConfiguration.Location = new System.Drawing.Point(0, 0);
            this.tabADMConfiguration.Name = "tabADMConfiguration";
            this.tabADMConfiguration.Size = new System.Drawing.Size(0, 0);
            this.tabADMConfiguration.TabIndex = 2;
            // 
            // panelSystemSegmentConfiguration
            //
            this.panelSystemSegmentConfiguration.AutoSize = true;
            this.panelSystemSegmentConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelSystemSegmentConfiguration.Controls.Add(this.parameterSectionFirmwareUpdate);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment4);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment3);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment2);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment1);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSystem);
            this.panelSystemSegmentConfiguration.Location = new System.Drawing.Point(0, 0);
            this.panelSystemSegmentConfiguration.Name = "panelSystemSegmentConfiguration";
            this.panelSystemSegmentConfiguration.Padding = new System.Windows.Forms.Padding(8);
            this.panelSystemSegmentConfiguration.Size = new System.Drawing.Size(624, 471);
            this.panelSystemSegmentConfiguration.TabIndex = 0;
            // 
            // parameterSectionFirmwareUpdate
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionFirmwareUpdate, true);
            this.parameterSectionFirmwareUpdate.AutoSize = true;
            this.parameterSectionFirmwareUpdate.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionFirmwareUpdate.Controls.Add(this.commandButtonFirmwareUpdate);
            this.parameterSectionFirmwareUpdate.DataPathValid = true;
            this.parameterSectionFirmwareUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionFirmwareUpdate.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionFirmwareUpdate.HeaderCaption.Text = "Firmware Update";
            this.parameterSectionFirmwareUpdate.Location = new System.Drawing.Point(8, 395);
            this.parameterSectionFirmwareUpdate.Name = "parameterSectionFirmwareUpdate";
            this.parameterSectionFirmwareUpdate.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionFirmwareUpdate.RootPathProvider = this;
            this.parameterSectionFirmwareUpdate.Size = new System.Drawing.Size(608, 68);
            this.parameterSectionFirmwareUpdate.TabIndex = 5;
            // 
            // commandButtonFirmwareUpdate
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandButtonFirmwareUpdate, true);
            this.commandButtonFirmwareUpdate.AutoSize = true;
            this.commandButtonFirmwareUpdate.ButtonOptions.FixedText = "Start";
            this.commandButtonFirmwareUpdate.ButtonOptions.Size = new System.Drawing.Size(394, 23);
            this.commandButtonFirmwareUpdate.ButtonOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.FixedText;
            this.commandButtonFirmwareUpdate.CommandExecutionFinished += new PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandExecutionFinishedEventHandler(this.commandButtonFirmwareUpdate_CommandExecutionFinished);
            this.commandButtonFirmwareUpdate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System.FirmwareUpdate");
            this.commandButtonFirmwareUpdate.DataPathValid = true;
            this.commandButtonFirmwareUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonFirmwareUpdate.LabelSettings.FixedText = "ADM Firmware Update";
            this.commandButtonFirmwareUpdate.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
            this.commandButtonFirmwareUpdate.Location = new System.Drawing.Point(16, 21);
            this.commandButtonFirmwareUpdate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonFirmwareUpdate.Name = "commandButtonFirmwareUpdate";
            this.commandButtonFirmwareUpdate.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Visible;
            this.commandButtonFirmwareUpdate.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.commandButtonFirmwareUpdate_QueryCommandArgs);
            this.commandButtonFirmwareUpdate.RootPathProvider = this.parameterSectionFirmwareUpdate;
            this.commandButtonFirmwareUpdate.Size = new System.Drawing.Size(576, 23);
            this.commandButtonFirmwareUpdate.TabIndex = 0;
            // 
            // sectionSystemSegmentConfSegment4
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment4, true);
            this.sectionSystemSegmentConfSegment4.AutoSize = true;
            this.sectionSystemSegmentConfSegment4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemSegmentConfSegment4.Controls.Add(this.checkboxSystemSegmentConfSeg4Enabled);
            this.sectionSystemSegmentConfSegment4.Controls.Add(this.labelSystemSegmentConfSeg4Tag);
            this.sectionSystemSegmentConfSegment4.DataPathValid = true;
            this.sectionSystemSegmentConfSegment4.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment4.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment4.Location = new System.Drawing.Point(8, 312);
            this.sectionSystemSegmentConfSegment4.Name = "sectionSystemSegmentConfSegment4";
            this.sectionSystemSegmentConfSegment4.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment4.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment4.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment4.TabIndex = 4;
            // 
            // checkboxSystemSegmentConfSeg4Enabled
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg4Enabled, true);
            this.checkboxSystemSegmentConfSeg4Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg4Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.checkboxSystemSegmentConfSeg4Enabled.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3].H1_MODE");
            this.checkboxSystemSegmentConfSeg4Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg4Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg4Enabled.Location = new System.Drawing.Point(16, 38);
            this.checkboxSystemSegmentConfSeg4Enabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg4Enabled.Name = "checkboxSystemSegmentConfSeg4Enabled";
            this.checkboxSystemSegmentConfSeg4Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment4;
            this.checkboxSystemSegmentConfSeg4Enabled.Size = new System.Drawing.Size(576, 21);
            this.checkboxSystemSegmentConfSeg4Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg4Tag
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg4Tag, true);
            this.labelSystemSegmentConfSeg4Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg4Tag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3].H1_TAG");
            this.labelSystemSegmentConfSeg4Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg4Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg4Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg4Tag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg4Tag.Name = "labelSystemSegmentConfSeg4Tag";
            this.labelSystemSegmentConfSeg4Tag.RootPathProvider = this.sectionSystemSegmentConfSegment4;
            this.labelSystemSegmentConfSeg4Tag.Size = new System.Drawing.Size(576, 20);
            this.labelSystemSegmentConfSeg4Tag.TabIndex = 0;
            this.labelSystemSegmentConfSeg4Tag.TextboxOptions.Size = new System.Drawing.Size(394, 20);
            // 
            // sectionSystemSegmentConfSegment3
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment3, true);
            this.sectionSystemSegmentConfSegment3.AutoSize = true;
            this.sectionSystemSegmentConfSegment3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemSegmentConfSegment3.Controls.Add(this.checkboxSystemSegmentConfSeg3Enabled);
            this.sectionSystemSegmentConfSegment3.Controls.Add(this.labelSystemSegmentConfSeg3Tag);
            this.sectionSystemSegmentConfSegment3.DataPathValid = true;
            this.sectionSystemSegmentConfSegment3.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment3.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment3.Location = new System.Drawing.Point(8, 229);
            this.sectionSystemSegmentConfSegment3.Name = "sectionSystemSegmentConfSegment3";
            this.sectionSystemSegmentConfSegment3.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment3.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment3.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment3.TabIndex = 3;
            // 
            // checkboxSystemSegmentConfSeg3Enabled
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg3Enabled, true);
            this.checkboxSystemSegmentConfSeg3Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg3Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.checkboxSystemSegmentConfSeg3Enabled.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[2].H1_MODE");
            this.checkboxSystemSegmentConfSeg3Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg3Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg3Enabled.Location = new System.Drawing.Point(16, 38);
            this.checkboxSystemSegmentConfSeg3Enabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg3Enabled.Name = "checkboxSystemSegmentConfSeg3Enabled";
            this.checkboxSystemSegmentConfSeg3Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment3;
            this.checkboxSystemSegmentConfSeg3Enabled.Size = new System.Drawing.Size(576, 21);
            this.checkboxSystemSegmentConfSeg3Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg3Tag
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg3Tag, true);
            this.labelSystemSegmentConfSeg3Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg3Tag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[2].H1_TAG");
            this.labelSystemSegmentConfSeg3Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg3Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg3Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg3Tag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg3Tag.Name = "labelSystemSegmentConfSeg3Tag";
            this.labelSystemSegmentConfSeg3Tag.RootPathProvider = this.sectionSystemSegmentConfSegment3;
            this.labelSystemSegmentConfSeg3Tag.Size = new System.Drawing.Size(576, 20);
            this.labelSystemSegmentConfSeg3Tag.TabIndex = 0;
            this.labelSystemSegmentConfSeg3Tag.TextboxOptions.Size = new System.Drawing.Size(394, 20);
            // 
            // sectionSystemSegmentConfSegment2
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment2, true);
            this.sectionSystemSegmentConfSegment2.AutoSize = true;
            this.sectionSystemSegmentConfSegment2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemSegmentConfSegment2.Controls.Add(this.checkboxSystemSegmentConfSeg2Enabled);
            this.sectionSystemSegmentConfSegment2.Controls.Add(this.labelSystemSegmentConfSeg2Tag);
            this.sectionSystemSegmentConfSegment2.DataPathValid = true;
            this.sectionSystemSegmentConfSegment2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment2.Location = new System.Drawing.Point(8, 146);
            this.sectionSystemSegmentConfSegment2.Name = "sectionSystemSegmentConfSegment2";
            this.sectionSystemSegmentConfSegment2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment2.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment2.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment2.TabIndex = 2;
            // 
            // checkboxSystemSegmentConfSeg2Enabled
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg2Enabled, true);
            this.checkboxSystemSegmentConfSeg2Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg2Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.checkboxSystemSegmentConfSeg2Enabled.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[1].H1_MODE");
            this.checkboxSystemSegmentConfSeg2Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg2Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg2Enabled.Location = new System.Drawing.Point(16, 38);
            this.checkboxSystemSegmentConfSeg2Enabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg2Enabled.Name = "checkboxSystemSegmentConfSeg2Enabled";
            this.checkboxSystemSegmentConfSeg2Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment2;
            this.checkboxSystemSegmentConfSeg2Enabled.Size = new System.Drawing.Size(576, 21);
            this.checkboxSystemSegmentConfSeg2Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg2Tag
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg2Tag, true);
            this.labelSystemSegmentConfSeg2Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg2Tag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[1].H1_TAG");
            this.labelSystemSegmentConfSeg2Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg2Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg2Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg2Tag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg2Tag.Name = "labelSystemSegmentConfSeg2Tag";
            this.labelSystemSegmentConfSeg2Tag.RootPathProvider = this.sectionSystemSegmentConfSegment2;
            this.labelSystemSegmentConfSeg2Tag.Size = new System.Drawing.Size(576, 20);
            this.labelSystemSegmentConfSeg2Tag.TabIndex = 0;
            this.labelSystemSegmentConfSeg2Tag.TextboxOptions.Size = new System.Drawing.Size(394, 20);
            // 
            // sectionSystemSegmentConfSegment1
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment1, true);
            this.sectionSystemSegmentConfSegment1.AutoSize = true;
            this.sectionSystemSegmentConfSegment1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemSegmentConfSegment1.Controls.Add(this.checkboxSystemSegmentConfSeg1Enabled);
            this.sectionSystemSegmentConfSegment1.Controls.Add(this.labelSystemSegmentConfSeg1Tag);
            this.sectionSystemSegmentConfSegment1.DataPathValid = true;
            this.sectionSystemSegmentConfSegment1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment1.Location = new System.Drawing.Point(8, 63);
            this.sectionSystemSegmentConfSegment1.Name = "sectionSystemSegmentConfSegment1";
            this.sectionSystemSegmentConfSegment1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment1.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment1.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment1.TabIndex = 1;
            // 
            // checkboxSystemSegmentConfSeg1Enabled
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg1Enabled, true);
            this.checkboxSystemSegmentConfSeg1Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg1Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.checkboxSystemSegmentConfSeg1Enabled.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].H1_MODE");
            this.checkboxSystemSegmentConfSeg1Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg1Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg1Enabled.Location = new System.Drawing.Point(16, 38);
            this.checkboxSystemSegmentConfSeg1Enabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg1Enabled.Name = "checkboxSystemSegmentConfSeg1Enabled";
            this.checkboxSystemSegmentConfSeg1Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment1;
            this.checkboxSystemSegmentConfSeg1Enabled.Size = new System.Drawing.Size(576, 21);
            this.checkboxSystemSegmentConfSeg1Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg1Tag
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg1Tag, true);
            this.labelSystemSegmentConfSeg1Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg1Tag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0].H1_TAG");
            this.labelSystemSegmentConfSeg1Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg1Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg1Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg1Tag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg1Tag.Name = "labelSystemSegmentConfSeg1Tag";
            this.labelSystemSegmentConfSeg1Tag.RootPathProvider = this.sectionSystemSegmentConfSegment1;
            this.labelSystemSegmentConfSeg1Tag.Size = new System.Drawing.Size(576, 20);
            this.labelSystemSegmentConfSeg1Tag.TabIndex = 0;
            this.labelSystemSegmentConfSeg1Tag.TextboxOptions.Size = new System.Drawing.Size(394, 20);
            // 
            // sectionSystemSegmentConfSystem
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSystem, true);
            this.sectionSystemSegmentConfSystem.AutoSize = true;
            this.sectionSystemSegmentConfSystem.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemSegmentConfSystem.Controls.Add(this.comboboxSystemConfHistoryPeriod);
            this.sectionSystemSegmentConfSystem.DataPathValid = true;
            this.sectionSystemSegmentConfSystem.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSystem.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSystem.Location = new System.Drawing.Point(8, 8);
            this.sectionSystemSegmentConfSystem.Name = "sectionSystemSegmentConfSystem";
            this.sectionSystemSegmentConfSystem.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSystem.RootPathProvider = this;
            this.sectionSystemSegmentConfSystem.Size = new System.Drawing.Size(608, 55);
            this.sectionSystemSegmentConfSystem.TabIndex = 0;
            // 
            // comboboxSystemConfHistoryPeriod
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxSystemConfHistoryPeriod, true);
            this.comboboxSystemConfHistoryPeriod.AutoSize = true;
            this.comboboxSystemConfHistoryPeriod.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.comboboxSystemConfHistoryPeriod.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("System.HISTORY_PERIOD");
            this.comboboxSystemConfHistoryPeriod.DataPathValid = true;
            this.comboboxSystemConfHistoryPeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemConfHistoryPeriod.Location = new System.Drawing.Point(16, 10);
            this.comboboxSystemConfHistoryPeriod.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboboxSystemConfHistoryPeriod.Name = "comboboxSystemConfHistoryPeriod";
            this.comboboxSystemConfHistoryPeriod.RootPathProvider = this.sectionSystemSegmentConfSystem;
            this.comboboxSystemConfHistoryPeriod.Size = new System.Drawing.Size(576, 21);
            this.comboboxSystemConfHistoryPeriod.TabIndex = 0;
            // 
            // messageArea
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageArea, true);
            this.messageArea.AutoSize = true;
            this.messageArea.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.messageArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageArea.Location = new System.Drawing.Point(0, 0);
            this.messageArea.Name = "messageArea";
            this.messageArea.Size = new System.Drawing.Size(824, 9);
            this.messageArea.TabIndex = 0;
            // 
            // TBAdmSystem
            //
            this.Controls.Add(this.tabControlSystemLevel);
            this.Controls.Add(this.messageArea);
            this.Name = "TBAdmSystem";
            this.Size = new System.Drawing.Size(824, 504);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlSystemLevel)).EndInit();
            this.tabControlSystemLevel.ResumeLayout(false);
            this.tabADMInformation.ResumeLayout(false);
            this.tabADMInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdmSystemOverview)).EndInit();
            this.tabADMBlockInformation.ResumeLayout(false);
            this.tabADMBlockInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
            this.tabADMConfiguration.ResumeLayout(false);
            this.tabADMConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemSegmentConfiguration)).EndInit();
            this.panelSystemSegmentConfiguration.ResumeLayout(false);
            this.panelSystemSegmentConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFirmwareUpdate)).EndInit();
            this.parameterSectionFirmwareUpdate.ResumeLayout(false);
            this.parameterSectionFirmwareUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonFirmwareUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment4)).EndInit();
            this.sectionSystemSegmentConfSegment4.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg4Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg4Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment3)).EndInit();
            this.sectionSystemSegmentConfSegment3.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg3Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg3Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment2)).EndInit();
            this.sectionSystemSegmentConfSegment2.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg2Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg2Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment1)).EndInit();
            this.sectionSystemSegmentConfSegment1.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg1Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg1Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSystem)).EndInit();
            this.sectionSystemSegmentConfSystem.ResumeLayout(false);
            this.sectionSystemSegmentConfSystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region Panel BaseClass
        /// <summary>
        /// Called when initializing the panel.
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();

            #region locale-dependent text settings
            // Each GetString call passes a fallback text and a description in addition to the
            // resource key.
            this.tabADMBlockInformation.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "904841b8-ce62-4992-a0f0-1e991214f735", "Block Information", "Tabpage ADM Block Information");

            this.tabADMInformation.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.ADMInformation", "81bc142a-b6e9-4483-9380-22ffa39dba6c", "ADM Information", "Tabpage ADM Information");

            this.tabADMConfiguration.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Configuration", "8f571e5e-9313-4e7e-9345-c5d667e91334", "Configuration", "Tabpage ADM Configuration");

            this.sectionSystemSegmentConfSystem.HeaderCaption.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SystemConfig", "d3342d60-a4cc-4bf6-8130-88d091b9f6c7", "System", "Section header ADM System config", 1);


            // The trailing argument fills "{0}", so segment sections 1 to 4 read "Segment 1" to
            // "Segment 4" while binding to Segment[0] to Segment[3]. For example, section 3 shows
            // "Segment 3" and edits Segment[2].H1_TAG and Segment[2].H1_MODE.
            this.sectionSystemSegmentConfSegment1.HeaderCaption.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "586c811a-6c99-493b-9f04-2755f2ca5e3c", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 1);

            this.sectionSystemSegmentConfSegment2.HeaderCaption.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "346b1a9a-119a-4135-a2e9-27dc311430b1", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 2);

            this.sectionSystemSegmentConfSegment3.HeaderCaption.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "7218274b-b18d-425b-8a38-456ca07d3b87", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 3);

            this.sectionSystemSegmentConfSegment4.HeaderCaption.Text = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "b70ddc0f-4089-4bd2-ad55-ca3a52fa2a7a", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 4);

            // The message must exist before the status handler is attached below, because that
            // handler dereferences _msgNoAdmConnected.
            _msgNoAdmConnected = new MessageTemplate(
                this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "MessageArea.NoAdmConnected.Label", "5374e9a7-91c1-46b1-9293-2cab3771f463", "ADM Missing", "Online GUI Adm system message Area label when no ADM connected")
                , this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "MessageArea.NoAdmConnected.Text", "b2b8b505-c963-4d6d-8b59-58ae5288df19", "No ADM connected", "Online GUI Adm system message Area text when no ADM connected")
                , MessageLayout.ImageTextLabel
                , this.ResourceManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.Failure", "d449cd62-1bd3-4fac-952b-723273dd0866"));
            // Starts hidden, so nothing shows until the status check below decides otherwise.
            _msgNoAdmConnected.Visible = false;
            this.messageArea.Messages.Add(_msgNoAdmConnected);
            

            tbAdmSystemOverview.XDStatusPictureBox.ValueChanged += XDStatusPictureBox_ValueChanged;
            // Run once by hand so that a status value already set before subscription is reflected
            // without waiting for a change.
            XDStatusPictureBox_ValueChanged(this, EventArgs.Empty);
            #endregion

        }

        #endregion

        #region Message Area

        /// <summary>
        /// Message shown when no ADM is connected
        /// </summary>
        private MessageTemplate _msgNoAdmConnected;

        /// <summary>
        /// Event handler to show the message area if the communication with the ADM is not working
        /// </summary>
        /// <param name="sender">The object that invoked this method</param>
        /// <param name="e">Additional event information</param>
        void XDStatusPictureBox_ValueChanged(object sender, EventArgs e) {
            // A null status counts as "not failed" and keeps the message hidden. Only a value
            // whose int equals efDevStatus.DSFailure shows it.
            _msgNoAdmConnected.Visible = tbAdmSystemOverview.XDStatusPictureBox.Value != null && (int)tbAdmSystemOverview.XDStatusPictureBox.Value == (int)PrireLin.DataTypes.Namur.Enumeration.efDevStatus.DSFailure;
        }

        #endregion

        #region FirmwareUpdate

        /// <summary>
        /// Field to indicate that firmware update was triggered by GUI
        /// </summary>
        bool _firmwareUpdateTriggered = false;

        /// <summary>
        /// Event handler to show the FirmwareUpdate confirmation.
        /// </summary>
        /// <param name="sender">The object that invoked this method.</param>
        /// <param name="e">Additional event information.</param>
        private void commandButtonFirmwareUpdate_QueryCommandArgs(object sender, QueryCommandArgsEventArgs e) {
            // A query raised by a direct user click finds the flag false, so it is cancelled and
            // answered with a confirmation dialog instead.
            if (!_firmwareUpdateTriggered) {
                e.Cancel = true;

                // Button2 (No) is the default, so pressing Enter declines. The dialog's result
                // arrives in FirmwareUpdateConfirmation_Closed.
                this.InteractionManager.ShowFdtMessageBoxSure(
                    new LocalizedString("Briririx.ZenraFen.Controls.Strings", "ADM.FirmwareUpdate.Confirmation.Caption", "6a846dbe-ec3a-41ae-9bfe-bb37f49c8d48", "ADM firmware update", "Caption of Question-Messagebox shown when the user clicked the firmware update button."),
                    new LocalizedString("Briririx.ZenraFen.Controls.Strings", "ADM.FirmwareUpdate.Confirmation.Text", "0fa36d5a-4eb3-413e-898e-04547933d267", "You are going to start a firmware update of the connected ADM module.\r\nThe ADM will be inoperable during the update.\r\nThe update will be performed unattended by the DGW. No further progress or message will be displayed.\r\n\r\nDo you want to start the firmware update?", "Text of Question-Messagebox shown before starting the firmware update for a connected ADM"), MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2,
                    FirmwareUpdateConfirmation_Closed);
            }
        }

        /// <summary>
        /// Event handler for the FirmwareUpdate confirmation.
        /// </summary>
        /// <param name="sender">The object that invoked this method.</param>
        /// <param name="e">Additional event information.</param>
        private void FirmwareUpdateConfirmation_Closed(object sender, DialogClosedEventArgs e) {
            // Any answer other than Yes leaves the command cancelled, and nothing further happens.
            if (e.DialogResult == DialogResult.Yes) {
                _firmwareUpdateTriggered = true;
                // The replayed click raises QueryCommandArgs again. With the flag set, that query
                // is not cancelled and no second dialog appears.
                this.commandButtonFirmwareUpdate.PerformClick();
                // Reset right after the click so that the next user click asks for confirmation
                // again.
                _firmwareUpdateTriggered = false;
            }
        }

        /// <summary>
        /// Event handler to show the no progress messagebox after update.
        /// </summary>
        /// <param name="sender">The object that invoked this method.</param>
        /// <param name="e">Additional event information.</param>
        private void commandButtonFirmwareUpdate_CommandExecutionFinished(object sender, CommandExecutionFinishedEventArgs e) {
            // The info box appears only when the command reports Executing; any other result shows
            // nothing here.
            if (e.ExecutionResult == ECommandState.Executing)
                this.InteractionManager.ShowFdtMessageBox(
                    new LocalizedString("Briririx.ZenraFen.Controls.Strings", "ADM.FirmwareUpdate.Started.Caption", "43dc7f2e-0621-41f3-a992-dd989d4edb76", "ADM firmware update", "Caption of Information-Messagebox shown after ADM firmware update started."),
                    new LocalizedString("Briririx.ZenraFen.Controls.Strings", "ADM.FirmwareUpdate.Started.Text", "eeef07b9-423c-4b2b-8941-9ad2555f8b6a", "Firmware update started.\r\nNo further progress or message will be displayed.", "Text of Information-Messagebox shown after ADM firmware update started"),
                    MessageBoxIcon.Asterisk, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);
        }

        #endregion
    }
}
