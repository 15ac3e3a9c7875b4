using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Components;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.ZenraFen.Controls.Offline
{
    /// <summary>
    /// System-level view of the ADM: block information and system/segment configuration.
    /// </summary>
    public class TBAdmSystem : ManagedControlContainerBase
    {
        private IContainer components;
        private AdvancedTabControl tabControlSystemLevel;
        private AdvancedTabPage tabADMBlockInformation;
        private ZenraFen.Controls.Parameterization.BlockInformation blockInformation;
        private AdvancedTabPage tabADMConfiguration;
        private DataPathPanel panelSystemSegmentConfiguration;
        private ParameterSection sectionSystemSegmentConfSegment4;
        private EnumCombobox comboboxSystemSegmentConfSeg4Enabled;
        private StringTextbox labelSystemSegmentConfSeg4Tag;
        private ParameterSection sectionSystemSegmentConfSegment3;
        private EnumCombobox comboboxSystemSegmentConfSeg3Enabled;
        private StringTextbox labelSystemSegmentConfSeg3Tag;
        private ParameterSection sectionSystemSegmentConfSegment2;
        private EnumCombobox comboboxSystemSegmentConfSeg2Enabled;
        private StringTextbox labelSystemSegmentConfSeg2Tag;
        private ParameterSection sectionSystemSegmentConfSegment1;
        private EnumCombobox comboboxSystemSegmentConfSeg1Enabled;
        private StringTextbox labelSystemSegmentConfSeg1Tag;
        private ParameterSection sectionSystemConfiguration;
        private EnumCombobox comboboxSystemConfHistoryPeriod;

        public TBAdmSystem()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControlSystemLevel = new AdvancedTabControl();
            this.tabADMBlockInformation = new AdvancedTabPage();
            this.blockInformation = new ZenraFen.Controls.Parameterization.BlockInformation();
            this.tabADMConfiguration = new AdvancedTabPage();
            this.panelSystemSegmentConfiguration = new DataPathPanel();
            this.sectionSystemSegmentConfSegment4 = new ParameterSection();
            this.comboboxSystemSegmentConfSeg4Enabled = new EnumCombobox();
            this.labelSystemSegmentConfSeg4Tag = new StringTextbox();
            this.sectionSystemSegmentConfSegment3 = new ParameterSection();
            this.comboboxSystemSegmentConfSeg3Enabled = new EnumCombobox();
            this.labelSystemSegmentConfSeg3Tag = new StringTextbox();
            this.sectionSystemSegmentConfSegment2 = new ParameterSection();
            this.comboboxSystemSegmentConfSeg2Enabled = new EnumCombobox();
            this.labelSystemSegmentConfSeg2Tag = new StringTextbox();
            this.sectionSystemSegmentConfSegment1 = new ParameterSection();
            this.comboboxSystemSegmentConfSeg1Enabled = new EnumCombobox();
            this.labelSystemSegmentConfSeg1Tag = new StringTextbox();
            this.sectionSystemConfiguration = new ParameterSection();
            this.comboboxSystemConfHistoryPeriod = new EnumCombobox();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlSystemLevel)).BeginInit();
            this.tabControlSystemLevel.SuspendLayout();
            this.tabADMBlockInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
            this.tabADMConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemSegmentConfiguration)).BeginInit();
            this.panelSystemSegmentConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment4)).BeginInit();
            this.sectionSystemSegmentConfSegment4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg4Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg4Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment3)).BeginInit();
            this.sectionSystemSegmentConfSegment3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg3Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg3Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment2)).BeginInit();
            this.sectionSystemSegmentConfSegment2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg2Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg2Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment1)).BeginInit();
            this.sectionSystemSegmentConfSegment1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg1Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg1Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemConfiguration)).BeginInit();
            this.sectionSystemConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlSystemLevel
            // 
            this.tabControlSystemLevel.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            this.tabControlSystemLevel.Controls.Add(this.tabADMBlockInformation);
            this.tabControlSystemLevel.Controls.Add(this.tabADMConfiguration);
            this.tabControlSystemLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSystemLevel.Location = new System.Drawing.Point(0, 0);
            this.tabControlSystemLevel.Name = "tabControlSystemLevel";
            this.tabControlSystemLevel.ShowMenuButton = true;
            this.tabControlSystemLevel.Size = new System.Drawing.Size(824, 504);
            this.tabControlSystemLevel.TabIndex = 0;
            // 
            // tabADMBlockInformation
            // 
            this.tabADMBlockInformation.AutoScroll = true;
            this.tabADMBlockInformation.Controls.Add(this.blockInformation);
            this.tabADMBlockInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabADMBlockInformation.Location = new System.Drawing.Point(0, 22);
            this.tabADMBlockInformation.Name = "tabADMBlockInformation";
            this.tabADMBlockInformation.Size = new System.Drawing.Size(824, 482);
            this.tabADMBlockInformation.TabIndex = 0;
            this.tabADMBlockInformation.Text = "Block Information";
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
            this.tabADMConfiguration.Location = new System.Drawing.Point(0, 22);
            this.tabADMConfiguration.Name = "tabADMConfiguration";
            this.tabADMConfiguration.Size = new System.Drawing.Size(824, 482);
            this.tabADMConfiguration.TabIndex = 1;
            this.tabADMConfiguration.Text = "Configuration";
            // 
            // panelSystemSegmentConfiguration
            // 
            this.panelSystemSegmentConfiguration.AutoSize = true;
            this.panelSystemSegmentConfiguration.AutoSizeDirection = AutoSizeDirection.Height;
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment4);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment3);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment2);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment1);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemConfiguration);
            this.panelSystemSegmentConfiguration.Location = new System.Drawing.Point(0, 0);
            this.panelSystemSegmentConfiguration.Name = "panelSystemSegmentConfiguration";
            this.panelSystemSegmentConfiguration.Padding = new Padding(8);
            this.panelSystemSegmentConfiguration.Size = new System.Drawing.Size(624, 403);
            this.panelSystemSegmentConfiguration.TabIndex = 0;
            // 
            // sectionSystemSegmentConfSegment4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment4, true);
            this.sectionSystemSegmentConfSegment4.AutoSize = true;
            this.sectionSystemSegmentConfSegment4.AutoSizeDirection = AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment4.Controls.Add(this.comboboxSystemSegmentConfSeg4Enabled);
            this.sectionSystemSegmentConfSegment4.Controls.Add(this.labelSystemSegmentConfSeg4Tag);
            this.sectionSystemSegmentConfSegment4.DataPathValid = true;
            this.sectionSystemSegmentConfSegment4.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment4.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment4.Location = new System.Drawing.Point(8, 312);
            this.sectionSystemSegmentConfSegment4.Name = "sectionSystemSegmentConfSegment4";
            this.sectionSystemSegmentConfSegment4.PaddingInner = new Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment4.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment4.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment4.TabIndex = 4;
            // 
            // comboboxSystemSegmentConfSeg4Enabled
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxSystemSegmentConfSeg4Enabled, true);
            this.comboboxSystemSegmentConfSeg4Enabled.AutoSize = true;
            this.comboboxSystemSegmentConfSeg4Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.comboboxSystemSegmentConfSeg4Enabled.DataPath = new DataPath("Segment[3].H1_MODE");
            this.comboboxSystemSegmentConfSeg4Enabled.DataPathValid = true;
            this.comboboxSystemSegmentConfSeg4Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemSegmentConfSeg4Enabled.Location = new System.Drawing.Point(16, 38);
            this.comboboxSystemSegmentConfSeg4Enabled.Margin = new Padding(0, 0, 0, 8);
            this.comboboxSystemSegmentConfSeg4Enabled.Name = "comboboxSystemSegmentConfSeg4Enabled";
            this.comboboxSystemSegmentConfSeg4Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment4;
            this.comboboxSystemSegmentConfSeg4Enabled.Size = new System.Drawing.Size(576, 21);
            this.comboboxSystemSegmentConfSeg4Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg4Tag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg4Tag, true);
            this.labelSystemSegmentConfSeg4Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg4Tag.DataPath = new DataPath("Segment[3].H1_TAG");
            this.labelSystemSegmentConfSeg4Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg4Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg4Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg4Tag.Margin = new Padding(0, 0, 0, 8);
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
            this.sectionSystemSegmentConfSegment3.AutoSizeDirection = AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment3.Controls.Add(this.comboboxSystemSegmentConfSeg3Enabled);
            this.sectionSystemSegmentConfSegment3.Controls.Add(this.labelSystemSegmentConfSeg3Tag);
            this.sectionSystemSegmentConfSegment3.DataPathValid = true;
            this.sectionSystemSegmentConfSegment3.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment3.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment3.Location = new System.Drawing.Point(8, 229);
            this.sectionSystemSegmentConfSegment3.Name = "sectionSystemSegmentConfSegment3";
            this.sectionSystemSegmentConfSegment3.PaddingInner = new Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment3.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment3.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment3.TabIndex = 3;
            // 
            // comboboxSystemSegmentConfSeg3Enabled
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxSystemSegmentConfSeg3Enabled, true);
            this.comboboxSystemSegmentConfSeg3Enabled.AutoSize = true;
            this.comboboxSystemSegmentConfSeg3Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.comboboxSystemSegmentConfSeg3Enabled.DataPath = new DataPath("Segment[2].H1_MODE");
            this.comboboxSystemSegmentConfSeg3Enabled.DataPathValid = true;
            this.comboboxSystemSegmentConfSeg3Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemSegmentConfSeg3Enabled.Location = new System.Drawing.Point(16, 38);
            this.comboboxSystemSegmentConfSeg3Enabled.Margin = new Padding(0, 0, 0, 8);
            this.comboboxSystemSegmentConfSeg3Enabled.Name = "comboboxSystemSegmentConfSeg3Enabled";
            this.comboboxSystemSegmentConfSeg3Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment3;
            this.comboboxSystemSegmentConfSeg3Enabled.Size = new System.Drawing.Size(576, 21);
            this.comboboxSystemSegmentConfSeg3Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg3Tag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg3Tag, true);
            this.labelSystemSegmentConfSeg3Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg3Tag.DataPath = new DataPath("Segment[2].H1_TAG");
            this.labelSystemSegmentConfSeg3Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg3Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg3Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg3Tag.Margin = new Padding(0, 0, 0, 8);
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
            this.sectionSystemSegmentConfSegment2.AutoSizeDirection = AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment2.Controls.Add(this.comboboxSystemSegmentConfSeg2Enabled);
            this.sectionSystemSegmentConfSegment2.Controls.Add(this.labelSystemSegmentConfSeg2Tag);
            this.sectionSystemSegmentConfSegment2.DataPathValid = true;
            this.sectionSystemSegmentConfSegment2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment2.Location = new System.Drawing.Point(8, 146);
            this.sectionSystemSegmentConfSegment2.Name = "sectionSystemSegmentConfSegment2";
            this.sectionSystemSegmentConfSegment2.PaddingInner = new Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment2.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment2.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment2.TabIndex = 2;
            // 
            // comboboxSystemSegmentConfSeg2Enabled
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxSystemSegmentConfSeg2Enabled, true);
            this.comboboxSystemSegmentConfSeg2Enabled.AutoSize = true;
            this.comboboxSystemSegmentConfSeg2Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.comboboxSystemSegmentConfSeg2Enabled.DataPath = new DataPath("Segment[1].H1_MODE");
            this.comboboxSystemSegmentConfSeg2Enabled.DataPathValid = true;
            this.comboboxSystemSegmentConfSeg2Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemSegmentConfSeg2Enabled.Location = new System.Drawing.Point(16, 38);
            this.comboboxSystemSegmentConfSeg2Enabled.Margin = new Padding(0, 0, 0, 8);
            this.comboboxSystemSegmentConfSeg2Enabled.Name = "comboboxSystemSegmentConfSeg2Enabled";
            this.comboboxSystemSegmentConfSeg2Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment2;
            this.comboboxSystemSegmentConfSeg2Enabled.Size = new System.Drawing.Size(576, 21);
            this.comboboxSystemSegmentConfSeg2Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg2Tag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg2Tag, true);
            this.labelSystemSegmentConfSeg2Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg2Tag.DataPath = new DataPath("Segment[1].H1_TAG");
            this.labelSystemSegmentConfSeg2Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg2Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg2Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg2Tag.Margin = new Padding(0, 0, 0, 8);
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
            this.sectionSystemSegmentConfSegment1.AutoSizeDirection = AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment1.Controls.Add(this.comboboxSystemSegmentConfSeg1Enabled);
            this.sectionSystemSegmentConfSegment1.Controls.Add(this.labelSystemSegmentConfSeg1Tag);
            this.sectionSystemSegmentConfSegment1.DataPathValid = true;
            this.sectionSystemSegmentConfSegment1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment1.Location = new System.Drawing.Point(8, 63);
            this.sectionSystemSegmentConfSegment1.Name = "sectionSystemSegmentConfSegment1";
            this.sectionSystemSegmentConfSegment1.PaddingInner = new Padding(16, 8, 16, 16);
            this.sectionSystemSegmentConfSegment1.RootPathProvider = this;
            this.sectionSystemSegmentConfSegment1.Size = new System.Drawing.Size(608, 83);
            this.sectionSystemSegmentConfSegment1.TabIndex = 1;
            // 
            // comboboxSystemSegmentConfSeg1Enabled
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxSystemSegmentConfSeg1Enabled, true);
            this.comboboxSystemSegmentConfSeg1Enabled.AutoSize = true;
            this.comboboxSystemSegmentConfSeg1Enabled.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.comboboxSystemSegmentConfSeg1Enabled.DataPath = new DataPath("Segment[0].H1_MODE");
            this.comboboxSystemSegmentConfSeg1Enabled.DataPathValid = true;
            this.comboboxSystemSegmentConfSeg1Enabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemSegmentConfSeg1Enabled.Location = new System.Drawing.Point(16, 38);
            this.comboboxSystemSegmentConfSeg1Enabled.Margin = new Padding(0, 0, 0, 8);
            this.comboboxSystemSegmentConfSeg1Enabled.Name = "comboboxSystemSegmentConfSeg1Enabled";
            this.comboboxSystemSegmentConfSeg1Enabled.RootPathProvider = this.sectionSystemSegmentConfSegment1;
            this.comboboxSystemSegmentConfSeg1Enabled.Size = new System.Drawing.Size(576, 21);
            this.comboboxSystemSegmentConfSeg1Enabled.TabIndex = 1;
            // 
            // labelSystemSegmentConfSeg1Tag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg1Tag, true);
            this.labelSystemSegmentConfSeg1Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg1Tag.DataPath = new DataPath("Segment[0].H1_TAG");
            this.labelSystemSegmentConfSeg1Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg1Tag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg1Tag.Location = new System.Drawing.Point(16, 10);
            this.labelSystemSegmentConfSeg1Tag.Margin = new Padding(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg1Tag.Name = "labelSystemSegmentConfSeg1Tag";
            this.labelSystemSegmentConfSeg1Tag.RootPathProvider = this.sectionSystemSegmentConfSegment1;
            this.labelSystemSegmentConfSeg1Tag.Size = new System.Drawing.Size(576, 20);
            this.labelSystemSegmentConfSeg1Tag.TabIndex = 0;
            this.labelSystemSegmentConfSeg1Tag.TextboxOptions.Size = new System.Drawing.Size(394, 20);
            // 
            // sectionSystemConfiguration
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSystemConfiguration, true);
            this.sectionSystemConfiguration.AutoSize = true;
            this.sectionSystemConfiguration.AutoSizeDirection = AutoSizeDirection.Height;
            this.sectionSystemConfiguration.Controls.Add(this.comboboxSystemConfHistoryPeriod);
            this.sectionSystemConfiguration.DataPath = new DataPath("System");
            this.sectionSystemConfiguration.DataPathValid = true;
            this.sectionSystemConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemConfiguration.Location = new System.Drawing.Point(8, 8);
            this.sectionSystemConfiguration.Name = "sectionSystemConfiguration";
            this.sectionSystemConfiguration.PaddingInner = new Padding(16, 8, 16, 16);
            this.sectionSystemConfiguration.RootPathProvider = this;
            this.sectionSystemConfiguration.Size = new System.Drawing.Size(608, 55);
            this.sectionSystemConfiguration.TabIndex = 0;
            // 
            // comboboxSystemConfHistoryPeriod
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxSystemConfHistoryPeriod, true);
            this.comboboxSystemConfHistoryPeriod.AutoSize = true;
            this.comboboxSystemConfHistoryPeriod.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
            this.comboboxSystemConfHistoryPeriod.DataPath = new DataPath("HISTORY_PERIOD");
            this.comboboxSystemConfHistoryPeriod.DataPathValid = true;
            this.comboboxSystemConfHistoryPeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemConfHistoryPeriod.Location = new System.Drawing.Point(16, 10);
            this.comboboxSystemConfHistoryPeriod.Margin = new Padding(0, 0, 0, 8);
            this.comboboxSystemConfHistoryPeriod.Name = "comboboxSystemConfHistoryPeriod";
            this.comboboxSystemConfHistoryPeriod.RootPathProvider = this.sectionSystemConfiguration;
            this.comboboxSystemConfHistoryPeriod.Size = new System.Drawing.Size(576, 21);
            this.comboboxSystemConfHistoryPeriod.TabIndex = 0;
            // 
            // TBAdmSystem
            // 
            this.Controls.Add(this.tabControlSystemLevel);
            this.Name = "TBAdmSystem";
            this.Size = new System.Drawing.Size(824, 504);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlSystemLevel)).EndInit();
            this.tabControlSystemLevel.ResumeLayout(false);
            this.tabADMBlockInformation.ResumeLayout(false);
            this.tabADMBlockInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
            this.tabADMConfiguration.ResumeLayout(false);
            this.tabADMConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemSegmentConfiguration)).EndInit();
            this.panelSystemSegmentConfiguration.ResumeLayout(false);
            this.panelSystemSegmentConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment4)).EndInit();
            this.sectionSystemSegmentConfSegment4.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg4Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg4Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment3)).EndInit();
            this.sectionSystemSegmentConfSegment3.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg3Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg3Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment2)).EndInit();
            this.sectionSystemSegmentConfSegment2.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg2Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg2Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment1)).EndInit();
            this.sectionSystemSegmentConfSegment1.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemSegmentConfSeg1Enabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg1Tag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemConfiguration)).EndInit();
            this.sectionSystemConfiguration.ResumeLayout(false);
            this.sectionSystemConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

#region CoDIA3+ Control: Localization
        protected override void OnInitialize()
        {
            base.OnInitialize();
            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = this.ResourceManager; // Resource file context: "Briririx.ZenraFen.Controls.Strings"

            this.tabADMBlockInformation.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "8df7014b-9cf7-4d91-ad51-af74f93ad7a2", "Block Information", "Tabpage ADM Block Information");
            this.tabADMConfiguration.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Configuration", "a4ad5cf9-bd15-499b-adc7-b770bf4110d1", "Configuration", "Tabpage ADM Configuration");

            this.sectionSystemConfiguration.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.General", "754a99fb-df47-4e98-a8d9-0d503958a4f9", "General", "Section header ADM Configuration");
            this.sectionSystemSegmentConfSegment1.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "bdc1a420-3254-4ff9-9dff-8e556eb0dfc0", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 1);
            this.sectionSystemSegmentConfSegment2.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "b8eef123-0048-4c91-a2d2-83eb276eae9b", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 2);
            this.sectionSystemSegmentConfSegment3.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "ef8c5cbb-6572-4fad-b31a-552d024ff2f6", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 3);
            this.sectionSystemSegmentConfSegment4.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentConfig", "f7d85e9d-b42d-4c9a-9b32-b2bcab8c9e1c", "Segment {0}", "Section header ADM Segment Enabled/Disabled config", 4);
        }
#endregion
    }
}
