/*
 * Builds a form of resource-block parameter editors grouped into five docked sections, each bound
 * by a DataPath to the parameter source. Each editor's RootPathProvider is its section, and four
 * of the sections use this container as theirs. When the container is initialized, it hides
 * controls according to the application type, sets localized headers and starts listening for
 * user-capability changes. These capability changes show or hide the communication section. The
 * write-lock button is held back while the session has pending changes, and it is clicked again
 * once the session is unmodified.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;

using BrinoLin.Infrastructure.Localization;

using PrireLin;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

#endregion Using Directives

namespace Briririx.ZenraFen.Controls.Parameterization
{
    /// <summary>
    /// The sections are docked Top and added in reverse display order, because the last control
    /// added docks topmost. parameterSectionCommSettings (Y=0) is therefore shown first, and
    /// sectionConfigurationAckOption (Y=589) is shown last.
    /// </summary>
    public class ResourceBlockConfigurationContainer : ManagedControlContainerBase
    {
        #region Designer Variables

        private ParameterSection sectionConfigurationAckOption;
        private ParameterSection sectionConfigurationAlarmSummary;
        private ParameterSection sectionConfigurationAdmMode;
        private EnumCombobox enumAdmMode;
        private ParameterSection sectionConfiguration;
        private IntegerTextbox integerWritePri;
        private EnumCombobox enumWriteLock;
        private FlagsCheckboxGroup flagsFeatureSel;
        /// <summary>
        /// Bound to "^.ActivateWriteLock". Its QueryCommandArgs event runs
        /// commandButton1_QueryCommandArgs, which may cancel the command.
        /// </summary>
        private CommandButton commandActivateWriteLock;
        /// <summary>
        /// This label and the other two alarm labels are bound as Bit values and start invisible.
        /// </summary>
        private UniversalLabel labelUnreportedAlarm;
        private UniversalLabel labelUnacknowledgedAlarm;
        private UniversalLabel labelCurrentAlarm;
        private FlagsCheckboxGroup flagsAckOption;
        private FlagsCheckboxGroup flagsDisabledAlarms;
        private IntegerTextbox integerConfirmTime;
        private IntegerTextbox integerLimNotify;
        private UniversalLabel labelMaxNotify;
        private IntegerTextbox integerShredRout;
        private IntegerTextbox integerShredRcas;
        /// <summary>
        /// Bound to "FFAddress" with no RootPathProvider set. It starts hidden, and only
        /// InformationManager_UserCapabilitiesChanged makes it visible.
        /// </summary>
        private ParameterSection parameterSectionCommSettings;
        private IntegerTextbox integerTextboxLinkId;
        private IntegerTextbox integerTextboxSelector;
        /// <summary>
        /// Bound to "Address".
        /// </summary>
        private IntegerTextbox integerTextbox1;
        /// <summary>
        /// Bound to "PDTag".
        /// </summary>
        private StringTextbox stringTextbox1;
        private System.ComponentModel.IContainer components = null;
        #endregion Designer Variables

        public ResourceBlockConfigurationContainer()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        ///	<b>Designer use only.</b>
        /// </summary>
        private void InitializeComponent()
        {
            this.sectionConfigurationAckOption = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.flagsAckOption = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            this.sectionConfigurationAlarmSummary = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.flagsDisabledAlarms = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            this.labelUnreportedAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelUnacknowledgedAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelCurrentAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.integerConfirmTime = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.integerLimNotify = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.labelMaxNotify = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.integerShredRout = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.integerShredRcas = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.integerWritePri = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.commandActivateWriteLock = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.enumWriteLock = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.flagsFeatureSel = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
            this.sectionConfigurationAdmMode = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.enumAdmMode = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.parameterSectionCommSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.integerTextboxSelector = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.integerTextboxLinkId = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.integerTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.stringTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfigurationAckOption)).BeginInit();
            this.sectionConfigurationAckOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagsAckOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfigurationAlarmSummary)).BeginInit();
            this.sectionConfigurationAlarmSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagsDisabledAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnreportedAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnacknowledgedAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelCurrentAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfiguration)).BeginInit();
            this.sectionConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerConfirmTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerLimNotify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelMaxNotify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerShredRout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerShredRcas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerWritePri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandActivateWriteLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumWriteLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsFeatureSel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfigurationAdmMode)).BeginInit();
            this.sectionConfigurationAdmMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumAdmMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionCommSettings)).BeginInit();
            this.parameterSectionCommSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxLinkId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextbox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionConfigurationAckOption
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionConfigurationAckOption, true);
            this.sectionConfigurationAckOption.AutoSize = true;
            this.sectionConfigurationAckOption.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionConfigurationAckOption.Controls.Add(this.flagsAckOption);
            this.sectionConfigurationAckOption.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters");
            this.sectionConfigurationAckOption.DataPathValid = true;
            this.sectionConfigurationAckOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionConfigurationAckOption.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionConfigurationAckOption.Location = new System.Drawing.Point(0, 589);
            this.sectionConfigurationAckOption.Name = "sectionConfigurationAckOption";
            this.sectionConfigurationAckOption.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionConfigurationAckOption.RootPathProvider = this;
            this.sectionConfigurationAckOption.Size = new System.Drawing.Size(792, 50);
            this.sectionConfigurationAckOption.TabIndex = 4;
            // 
            // flagsAckOption
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsAckOption, true);
            this.flagsAckOption.AutoSize = true;
            this.flagsAckOption.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ACK_OPTION");
            this.flagsAckOption.DataPathValid = true;
            this.flagsAckOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsAckOption.GroupOptions.Size = new System.Drawing.Size(578, 0);
            this.flagsAckOption.KeepSizeWhenNotSubscribed = true;
            this.flagsAckOption.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom;
            this.flagsAckOption.Location = new System.Drawing.Point(16, 10);
            this.flagsAckOption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsAckOption.Name = "flagsAckOption";
            this.flagsAckOption.RootPathProvider = this.sectionConfigurationAckOption;
            this.flagsAckOption.Size = new System.Drawing.Size(760, 16);
            this.flagsAckOption.TabIndex = 0;
            // 
            // sectionConfigurationAlarmSummary
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionConfigurationAlarmSummary, true);
            this.sectionConfigurationAlarmSummary.AutoSize = true;
            this.sectionConfigurationAlarmSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionConfigurationAlarmSummary.Controls.Add(this.flagsDisabledAlarms);
            this.sectionConfigurationAlarmSummary.Controls.Add(this.labelUnreportedAlarm);
            this.sectionConfigurationAlarmSummary.Controls.Add(this.labelUnacknowledgedAlarm);
            this.sectionConfigurationAlarmSummary.Controls.Add(this.labelCurrentAlarm);
            this.sectionConfigurationAlarmSummary.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.ALARM_SUM");
            this.sectionConfigurationAlarmSummary.DataPathValid = true;
            this.sectionConfigurationAlarmSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionConfigurationAlarmSummary.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionConfigurationAlarmSummary.Location = new System.Drawing.Point(0, 467);
            this.sectionConfigurationAlarmSummary.Name = "sectionConfigurationAlarmSummary";
            this.sectionConfigurationAlarmSummary.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionConfigurationAlarmSummary.RootPathProvider = this;
            this.sectionConfigurationAlarmSummary.Size = new System.Drawing.Size(792, 122);
            this.sectionConfigurationAlarmSummary.TabIndex = 3;
            // 
            // flagsDisabledAlarms
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsDisabledAlarms, true);
            this.flagsDisabledAlarms.AutoSize = true;
            this.flagsDisabledAlarms.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DISABLED");
            this.flagsDisabledAlarms.DataPathValid = true;
            this.flagsDisabledAlarms.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsDisabledAlarms.GroupOptions.Size = new System.Drawing.Size(578, 0);
            this.flagsDisabledAlarms.KeepSizeWhenNotSubscribed = true;
            this.flagsDisabledAlarms.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom;
            this.flagsDisabledAlarms.Location = new System.Drawing.Point(16, 82);
            this.flagsDisabledAlarms.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsDisabledAlarms.Name = "flagsDisabledAlarms";
            this.flagsDisabledAlarms.RootPathProvider = this.sectionConfigurationAlarmSummary;
            this.flagsDisabledAlarms.Size = new System.Drawing.Size(760, 16);
            this.flagsDisabledAlarms.TabIndex = 3;
            // 
            // labelUnreportedAlarm
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelUnreportedAlarm, true);
            this.labelUnreportedAlarm.AutoSize = true;
            this.labelUnreportedAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("UNREPORTED");
            this.labelUnreportedAlarm.DataPathValid = true;
            this.labelUnreportedAlarm.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Bit;
            this.labelUnreportedAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUnreportedAlarm.KeepSizeWhenNotSubscribed = true;
            this.labelUnreportedAlarm.LabelOptions.Size = new System.Drawing.Size(578, 13);
            this.labelUnreportedAlarm.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
            this.labelUnreportedAlarm.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom;
            this.labelUnreportedAlarm.Location = new System.Drawing.Point(16, 58);
            this.labelUnreportedAlarm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelUnreportedAlarm.Name = "labelUnreportedAlarm";
            this.labelUnreportedAlarm.RootPathProvider = this.sectionConfigurationAlarmSummary;
            this.labelUnreportedAlarm.Size = new System.Drawing.Size(760, 16);
            this.labelUnreportedAlarm.TabIndex = 2;
            this.labelUnreportedAlarm.Visible = false;
            // 
            // labelUnacknowledgedAlarm
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelUnacknowledgedAlarm, true);
            this.labelUnacknowledgedAlarm.AutoSize = true;
            this.labelUnacknowledgedAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("UNACKNOWLEDGED");
            this.labelUnacknowledgedAlarm.DataPathValid = true;
            this.labelUnacknowledgedAlarm.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Bit;
            this.labelUnacknowledgedAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUnacknowledgedAlarm.KeepSizeWhenNotSubscribed = true;
            this.labelUnacknowledgedAlarm.LabelOptions.Size = new System.Drawing.Size(578, 13);
            this.labelUnacknowledgedAlarm.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
            this.labelUnacknowledgedAlarm.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom;
            this.labelUnacknowledgedAlarm.Location = new System.Drawing.Point(16, 34);
            this.labelUnacknowledgedAlarm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelUnacknowledgedAlarm.Name = "labelUnacknowledgedAlarm";
            this.labelUnacknowledgedAlarm.RootPathProvider = this.sectionConfigurationAlarmSummary;
            this.labelUnacknowledgedAlarm.Size = new System.Drawing.Size(760, 16);
            this.labelUnacknowledgedAlarm.TabIndex = 1;
            this.labelUnacknowledgedAlarm.Visible = false;
            // 
            // labelCurrentAlarm
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelCurrentAlarm, true);
            this.labelCurrentAlarm.AutoSize = true;
            this.labelCurrentAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CURRENT");
            this.labelCurrentAlarm.DataPathValid = true;
            this.labelCurrentAlarm.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Bit;
            this.labelCurrentAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCurrentAlarm.KeepSizeWhenNotSubscribed = true;
            this.labelCurrentAlarm.LabelOptions.Size = new System.Drawing.Size(578, 13);
            this.labelCurrentAlarm.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
            this.labelCurrentAlarm.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom;
            this.labelCurrentAlarm.Location = new System.Drawing.Point(16, 10);
            this.labelCurrentAlarm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelCurrentAlarm.Name = "labelCurrentAlarm";
            this.labelCurrentAlarm.RootPathProvider = this.sectionConfigurationAlarmSummary;
            this.labelCurrentAlarm.Size = new System.Drawing.Size(760, 16);
            this.labelCurrentAlarm.TabIndex = 0;
            this.labelCurrentAlarm.Visible = false;
            // 
            // sectionConfiguration
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionConfiguration, true);
            this.sectionConfiguration.AutoSize = true;
            this.sectionConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionConfiguration.Controls.Add(this.integerConfirmTime);
            this.sectionConfiguration.Controls.Add(this.integerLimNotify);
            this.sectionConfiguration.Controls.Add(this.labelMaxNotify);
            this.sectionConfiguration.Controls.Add(this.integerShredRout);
            this.sectionConfiguration.Controls.Add(this.integerShredRcas);
            this.sectionConfiguration.Controls.Add(this.integerWritePri);
            this.sectionConfiguration.Controls.Add(this.commandActivateWriteLock);
            this.sectionConfiguration.Controls.Add(this.enumWriteLock);
            this.sectionConfiguration.Controls.Add(this.flagsFeatureSel);
            this.sectionConfiguration.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters");
            this.sectionConfiguration.DataPathValid = true;
            this.sectionConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionConfiguration.Location = new System.Drawing.Point(0, 193);
            this.sectionConfiguration.Name = "sectionConfiguration";
            this.sectionConfiguration.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionConfiguration.RootPathProvider = this;
            this.sectionConfiguration.Size = new System.Drawing.Size(792, 274);
            this.sectionConfiguration.TabIndex = 2;
            // 
            // integerConfirmTime
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerConfirmTime, true);
            this.integerConfirmTime.AutoSize = true;
            this.integerConfirmTime.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CONFIRM_TIME");
            this.integerConfirmTime.DataPathValid = true;
            this.integerConfirmTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerConfirmTime.Location = new System.Drawing.Point(16, 230);
            this.integerConfirmTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerConfirmTime.Name = "integerConfirmTime";
            this.integerConfirmTime.RootPathProvider = this.sectionConfiguration;
            this.integerConfirmTime.Size = new System.Drawing.Size(760, 20);
            this.integerConfirmTime.TabIndex = 8;
            this.integerConfirmTime.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // integerLimNotify
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerLimNotify, true);
            this.integerLimNotify.AutoSize = true;
            this.integerLimNotify.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("LIM_NOTIFY");
            this.integerLimNotify.DataPathValid = true;
            this.integerLimNotify.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerLimNotify.Location = new System.Drawing.Point(16, 202);
            this.integerLimNotify.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerLimNotify.Name = "integerLimNotify";
            this.integerLimNotify.RootPathProvider = this.sectionConfiguration;
            this.integerLimNotify.Size = new System.Drawing.Size(760, 20);
            this.integerLimNotify.TabIndex = 7;
            this.integerLimNotify.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // labelMaxNotify
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelMaxNotify, true);
            this.labelMaxNotify.AutoSize = true;
            this.labelMaxNotify.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MAX_NOTIFY");
            this.labelMaxNotify.DataPathValid = true;
            this.labelMaxNotify.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.None;
            this.labelMaxNotify.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMaxNotify.LabelOptions.Size = new System.Drawing.Size(578, 13);
            this.labelMaxNotify.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
            this.labelMaxNotify.Location = new System.Drawing.Point(16, 178);
            this.labelMaxNotify.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelMaxNotify.Name = "labelMaxNotify";
            this.labelMaxNotify.RootPathProvider = this.sectionConfiguration;
            this.labelMaxNotify.Size = new System.Drawing.Size(760, 16);
            this.labelMaxNotify.TabIndex = 6;
            this.labelMaxNotify.Visible = false;
            // 
            // integerShredRout
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerShredRout, true);
            this.integerShredRout.AutoSize = true;
            this.integerShredRout.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SHRED_ROUT");
            this.integerShredRout.DataPathValid = true;
            this.integerShredRout.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerShredRout.Location = new System.Drawing.Point(16, 150);
            this.integerShredRout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerShredRout.Name = "integerShredRout";
            this.integerShredRout.RootPathProvider = this.sectionConfiguration;
            this.integerShredRout.Size = new System.Drawing.Size(760, 20);
            this.integerShredRout.TabIndex = 5;
            this.integerShredRout.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // integerShredRcas
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerShredRcas, true);
            this.integerShredRcas.AutoSize = true;
            this.integerShredRcas.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SHRED_RCAS");
            this.integerShredRcas.DataPathValid = true;
            this.integerShredRcas.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerShredRcas.Location = new System.Drawing.Point(16, 122);
            this.integerShredRcas.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerShredRcas.Name = "integerShredRcas";
            this.integerShredRcas.RootPathProvider = this.sectionConfiguration;
            this.integerShredRcas.Size = new System.Drawing.Size(760, 20);
            this.integerShredRcas.TabIndex = 4;
            this.integerShredRcas.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // integerWritePri
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerWritePri, true);
            this.integerWritePri.AutoSize = true;
            this.integerWritePri.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WRITE_PRI");
            this.integerWritePri.DataPathValid = true;
            this.integerWritePri.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerWritePri.Location = new System.Drawing.Point(16, 94);
            this.integerWritePri.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerWritePri.Name = "integerWritePri";
            this.integerWritePri.RootPathProvider = this.sectionConfiguration;
            this.integerWritePri.Size = new System.Drawing.Size(760, 20);
            this.integerWritePri.TabIndex = 3;
            this.integerWritePri.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // commandActivateWriteLock
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandActivateWriteLock, true);
            this.commandActivateWriteLock.AutoSize = true;
            this.commandActivateWriteLock.ButtonOptions.Size = new System.Drawing.Size(578, 23);
            this.commandActivateWriteLock.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.ActivateWriteLock");
            this.commandActivateWriteLock.DataPathValid = true;
            this.commandActivateWriteLock.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandActivateWriteLock.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedString;
            this.commandActivateWriteLock.Location = new System.Drawing.Point(16, 63);
            this.commandActivateWriteLock.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandActivateWriteLock.Name = "commandActivateWriteLock";
            this.commandActivateWriteLock.RootPathProvider = this.sectionConfiguration;
            this.commandActivateWriteLock.Size = new System.Drawing.Size(760, 23);
            this.commandActivateWriteLock.TabIndex = 2;
            this.commandActivateWriteLock.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.commandButton1_QueryCommandArgs);
            // 
            // enumWriteLock
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumWriteLock, true);
            this.enumWriteLock.AutoSize = true;
            this.enumWriteLock.ComboboxOptions.Size = new System.Drawing.Size(578, 21);
            this.enumWriteLock.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WRITE_LOCK");
            this.enumWriteLock.DataPathValid = true;
            this.enumWriteLock.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumWriteLock.Location = new System.Drawing.Point(16, 34);
            this.enumWriteLock.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumWriteLock.Name = "enumWriteLock";
            this.enumWriteLock.RootPathProvider = this.sectionConfiguration;
            this.enumWriteLock.Size = new System.Drawing.Size(760, 21);
            this.enumWriteLock.TabIndex = 1;
            // 
            // flagsFeatureSel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsFeatureSel, true);
            this.flagsFeatureSel.AutoSize = true;
            this.flagsFeatureSel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FEATURES_SEL");
            this.flagsFeatureSel.DataPathValid = true;
            this.flagsFeatureSel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsFeatureSel.GroupOptions.Size = new System.Drawing.Size(578, 0);
            this.flagsFeatureSel.KeepSizeWhenNotSubscribed = true;
            this.flagsFeatureSel.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom;
            this.flagsFeatureSel.Location = new System.Drawing.Point(16, 10);
            this.flagsFeatureSel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsFeatureSel.Name = "flagsFeatureSel";
            this.flagsFeatureSel.RootPathProvider = this.sectionConfiguration;
            this.flagsFeatureSel.Size = new System.Drawing.Size(760, 16);
            this.flagsFeatureSel.TabIndex = 0;
            // 
            // sectionConfigurationAdmMode
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionConfigurationAdmMode, true);
            this.sectionConfigurationAdmMode.AutoSize = true;
            this.sectionConfigurationAdmMode.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionConfigurationAdmMode.Controls.Add(this.enumAdmMode);
            this.sectionConfigurationAdmMode.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters");
            this.sectionConfigurationAdmMode.DataPathValid = true;
            this.sectionConfigurationAdmMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionConfigurationAdmMode.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionConfigurationAdmMode.Location = new System.Drawing.Point(0, 138);
            this.sectionConfigurationAdmMode.Name = "sectionConfigurationAdmMode";
            this.sectionConfigurationAdmMode.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionConfigurationAdmMode.RootPathProvider = this;
            this.sectionConfigurationAdmMode.Size = new System.Drawing.Size(792, 55);
            this.sectionConfigurationAdmMode.TabIndex = 1;
            // 
            // enumAdmMode
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumAdmMode, true);
            this.enumAdmMode.AutoSize = true;
            this.enumAdmMode.ComboboxOptions.Size = new System.Drawing.Size(578, 21);
            this.enumAdmMode.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ADM_MODE");
            this.enumAdmMode.DataPathValid = true;
            this.enumAdmMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumAdmMode.Location = new System.Drawing.Point(16, 10);
            this.enumAdmMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumAdmMode.Name = "enumAdmMode";
            this.enumAdmMode.RootPathProvider = this.sectionConfigurationAdmMode;
            this.enumAdmMode.Size = new System.Drawing.Size(760, 21);
            this.enumAdmMode.TabIndex = 0;
            // 
            // parameterSectionCommSettings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionCommSettings, true);
            this.parameterSectionCommSettings.AutoSize = true;
            this.parameterSectionCommSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionCommSettings.Controls.Add(this.integerTextboxSelector);
            this.parameterSectionCommSettings.Controls.Add(this.integerTextboxLinkId);
            this.parameterSectionCommSettings.Controls.Add(this.integerTextbox1);
            this.parameterSectionCommSettings.Controls.Add(this.stringTextbox1);
            this.parameterSectionCommSettings.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFAddress");
            this.parameterSectionCommSettings.DataPathValid = true;
            this.parameterSectionCommSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionCommSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionCommSettings.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionCommSettings.Name = "parameterSectionCommSettings";
            this.parameterSectionCommSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionCommSettings.Size = new System.Drawing.Size(792, 138);
            this.parameterSectionCommSettings.TabIndex = 0;
            this.parameterSectionCommSettings.Visible = false;
            // 
            // integerTextboxSelector
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextboxSelector, true);
            this.integerTextboxSelector.AutoSize = true;
            this.integerTextboxSelector.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Selector");
            this.integerTextboxSelector.DataPathValid = true;
            this.integerTextboxSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerTextboxSelector.Location = new System.Drawing.Point(16, 94);
            this.integerTextboxSelector.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerTextboxSelector.Name = "integerTextboxSelector";
            this.integerTextboxSelector.RootPathProvider = this.parameterSectionCommSettings;
            this.integerTextboxSelector.Size = new System.Drawing.Size(760, 20);
            this.integerTextboxSelector.TabIndex = 3;
            this.integerTextboxSelector.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // integerTextboxLinkId
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextboxLinkId, true);
            this.integerTextboxLinkId.AutoSize = true;
            this.integerTextboxLinkId.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("LinkId");
            this.integerTextboxLinkId.DataPathValid = true;
            this.integerTextboxLinkId.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerTextboxLinkId.Location = new System.Drawing.Point(16, 66);
            this.integerTextboxLinkId.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerTextboxLinkId.Name = "integerTextboxLinkId";
            this.integerTextboxLinkId.RootPathProvider = this.parameterSectionCommSettings;
            this.integerTextboxLinkId.Size = new System.Drawing.Size(760, 20);
            this.integerTextboxLinkId.TabIndex = 2;
            this.integerTextboxLinkId.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // integerTextbox1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextbox1, true);
            this.integerTextbox1.AutoSize = true;
            this.integerTextbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Address");
            this.integerTextbox1.DataPathValid = true;
            this.integerTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerTextbox1.Location = new System.Drawing.Point(16, 38);
            this.integerTextbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerTextbox1.Name = "integerTextbox1";
            this.integerTextbox1.RootPathProvider = this.parameterSectionCommSettings;
            this.integerTextbox1.Size = new System.Drawing.Size(760, 20);
            this.integerTextbox1.TabIndex = 1;
            this.integerTextbox1.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // stringTextbox1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextbox1, true);
            this.stringTextbox1.AutoSize = true;
            this.stringTextbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PDTag");
            this.stringTextbox1.DataPathValid = true;
            this.stringTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextbox1.Location = new System.Drawing.Point(16, 10);
            this.stringTextbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextbox1.Name = "stringTextbox1";
            this.stringTextbox1.RootPathProvider = this.parameterSectionCommSettings;
            this.stringTextbox1.Size = new System.Drawing.Size(760, 20);
            this.stringTextbox1.TabIndex = 0;
            this.stringTextbox1.TextboxOptions.Size = new System.Drawing.Size(578, 20);
            // 
            // ResourceBlockConfigurationContainer
            // 
            this.Controls.Add(this.sectionConfigurationAckOption);
            this.Controls.Add(this.sectionConfigurationAlarmSummary);
            this.Controls.Add(this.sectionConfiguration);
            this.Controls.Add(this.sectionConfigurationAdmMode);
            this.Controls.Add(this.parameterSectionCommSettings);
            this.Name = "ResourceBlockConfigurationContainer";
            this.Size = new System.Drawing.Size(792, 840);
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfigurationAckOption)).EndInit();
            this.sectionConfigurationAckOption.ResumeLayout(false);
            this.sectionConfigurationAckOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagsAckOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfigurationAlarmSummary)).EndInit();
            this.sectionConfigurationAlarmSummary.ResumeLayout(false);
            this.sectionConfigurationAlarmSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagsDisabledAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnreportedAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnacknowledgedAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelCurrentAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfiguration)).EndInit();
            this.sectionConfiguration.ResumeLayout(false);
            this.sectionConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerConfirmTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerLimNotify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelMaxNotify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerShredRout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerShredRcas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerWritePri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandActivateWriteLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumWriteLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsFeatureSel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfigurationAdmMode)).EndInit();
            this.sectionConfigurationAdmMode.ResumeLayout(false);
            this.sectionConfigurationAdmMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumAdmMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionCommSettings)).EndInit();
            this.parameterSectionCommSettings.ResumeLayout(false);
            this.parameterSectionCommSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxLinkId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextbox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated code

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The handler below is the only thing that changes the visibility of the communication
            // section after the designer hides it.
            this.InformationManager.UserCapabilitiesChanged += this.InformationManager_UserCapabilitiesChanged;

            // In offline mode, the max-notify label, the write-lock button and the three alarm
            // labels are unbound and forced hidden. In any other mode, only the WRITE_LOCK
            // combobox is removed, so exactly one of the two write-lock controls stays shown.
            if( this.InformationManager.ApplicationType == ApplicationType.Offline ) {
                this.labelMaxNotify.DataPathValid = false;
                this.labelMaxNotify.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;

                this.commandActivateWriteLock.DataPathValid = false;
                this.commandActivateWriteLock.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;

                this.labelCurrentAlarm.DataPathValid = false;
                this.labelCurrentAlarm.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;

                this.labelUnacknowledgedAlarm.DataPathValid = false;
                this.labelUnacknowledgedAlarm.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;

                this.labelUnreportedAlarm.DataPathValid = false;
                this.labelUnreportedAlarm.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            }
            else {
                this.enumWriteLock.DataPathValid = false;
                this.enumWriteLock.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            }

            // Section headers and the button caption are assigned here, not in the designer, so
            // they come from the "Briririx.ZenraFen.Controls.Strings" resource.
            this.sectionConfiguration.HeaderCaption.Text = ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "Section.Configuration", "965b1976-fffd-45f3-9e3a-b7901c6dda58", "Configuration", "Section header Configuration" );
            this.sectionConfigurationAlarmSummary.HeaderCaption.Text = ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "Section.AlarmSummary", "aec0ef49-6a0c-4707-9592-e046fa2951ef", "Alarm Summary", "Section header Configuration Alarm Summary" );
            this.sectionConfigurationAdmMode.HeaderCaption.Text = ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "Section.AdmMode", "315cf40f-2af0-4d64-8242-9e8995fb588c", "ADM Mode", "Section header Configuration ADM Mode" );
            this.sectionConfigurationAckOption.HeaderCaption.Text = ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "Section.AckOption", "d7581d8d-b2f5-4835-b8f2-d0b576ad4b2f", "ACK Option", "Section header Configuration ACK_OPTION" );
            this.parameterSectionCommSettings.HeaderCaption.Text = ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "Section.CommSettings", "67be995c-f4a9-491a-beb5-bfc792aa75a6", "Communication Parameters", "Section header Configuration Communication Parameters (only visible in OEM service mode)" );
            this.commandActivateWriteLock.LabelSettings.FixedText = ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "ResourceBlock.Button.ActivateWriteLock.Label", "9b0164ff-ca69-4e00-8f84-8df7bff6f9f0", "WRITE_LOCK", "Button label" );
        }

        /// <summary>
        /// The low four bits of SessionState act as the gate. For a state of 0, 0 &amp; 15 = 0, so
        /// the command runs unchanged. For a state of 4, 4 &amp; 15 = 4, so the command is
        /// cancelled and the interaction manager is asked for an unmodified session.
        /// </summary>
        private void commandButton1_QueryCommandArgs( object sender, QueryCommandArgsEventArgs e )
        {
            if( ( (int)this.InformationManager.SessionState & 15 ) != 0 ) {
                e.Cancel = true;
                // Passes the completion callback together with a title and the message texts for
                // the modified case and the invalid case.
                this.InteractionManager.EnsureUnmodifiedSession( WriteLockCommand_UnmodifiySessionCompleted, new LocalizedString( "Briririx.ZenraFen.Controls.Strings", "ActivatingWritelock.SessionModified.Title", "8461550f-ae27-4734-9e96-6026f34c029f", "Activate Writelock...", "Title of the messagebox which is shown when the user actives the Writelock, but the session must be applied first." ), new LocalizedString( "Briririx.ZenraFen.Controls.Strings", "ActivatingWritelock.SessionModified.ValidModified", "d75bd4da-8d98-4e76-a6a0-9608159c98ae", "The current view contains changed values. Do you want to apply the changes?", "Text of the messagebox which is shown when the user activates the Writelock, but the session must be applied first." ), new LocalizedString( "Briririx.ZenraFen.Controls.Strings", "ActivatingWritelock.SessionModified.InvalidOrInsecure", "b680fbc7-1048-410c-b5eb-2dcc34b94697", "Activating Wrielock is currently not possible, because at least one parameter is invalid modified!", "Text of the messagebox which is shown when the user activates the Writelock, but session is Invalid Modified." ), new LocalizedString( "Briririx.ZenraFen.Controls.Strings", "ActivatingWritelock.SessionModified.InvalidOrInsecure", "d0ef4e14-1fdf-4e30-9c5f-12e27efb413d", "Activating Wrielock is currently not possible, because at least one parameter is invalid modified!", "Text of the messagebox which is shown when the user activates the Writelock, but session is Invalid Modified." ) );
            }
        }

        /// <summary>
        /// Called when EnsureUnmodifiedSession finishes. When completed is false, nothing happens,
        /// and the cancelled command stays cancelled.
        /// </summary>
        private void WriteLockCommand_UnmodifiySessionCompleted( bool completed )
        {
            if( completed ) {
                // BeginInvoke queues the click on the button's UI thread, so it runs after this
                // callback returns. The repeated click goes back through
                // commandButton1_QueryCommandArgs and runs only if the session bits are clear by
                // then.
                this.commandActivateWriteLock.BeginInvoke( (PerformClickDelegate) CommandButton_PerformClick, this.commandActivateWriteLock );
            }
        }

        /// <summary>
        /// A concrete delegate type is needed because BeginInvoke takes a Delegate and cannot
        /// accept a bare method group.
        /// </summary>
        public delegate void PerformClickDelegate( CommandButton button );

        private void CommandButton_PerformClick( CommandButton button )
        {
            button.PerformClick();
        }

        private void InformationManager_UserCapabilitiesChanged( object sender, UserCapabilitiesChangedEventArgs e )
        {
            // The section is shown only on an exact match with ServiceEquipmentManufacturer. Every
            // other capability value hides it.
            if( e.UserCapabilities == PrireLin.DataTypes.EUserCapabilities.ServiceEquipmentManufacturer ) {
                this.parameterSectionCommSettings.Visible = true;
            }
            else {
                this.parameterSectionCommSettings.Visible = false;
            }
        }

    }
}
