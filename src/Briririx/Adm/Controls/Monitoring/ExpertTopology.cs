/*
 * Shows segment topology settings as data-bound editors inside one DataPathPanel, plus a button
 * bound to "^.SegmentChecker.LoadFile". Each editor reads and writes the path in its DataPath,
 * relative to that panel. A click on the button that carries no arguments is stopped so a file
 * dialog can open first. Once a file is chosen, the click is replayed with the file name as its
 * argument. Three properties bind or unbind, and show or hide, the load button, the expected field
 * device count and the measure position editor.
 */
namespace Briririx.Adm.Controls.Monitoring
{
    using BrinoLin.Infrastructure.Localization;
    using Briririx.Adm.Controls;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.StandardControls;
    using System.ComponentModel;
    using System.Windows.Forms;
    using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;

    [ToolboxItem(true)]
    public class ExpertTopology : ManagedControlContainerBase
    {
        private IContainer components;
        private DataPathPanel dataPathPanelTopologyInformation;
        private CommandButton commandButtonLoadSC;
        private EnumCombobox enumComboboxPowerSupply;
        private EnumCombobox enumComboboxCable;
        private FloatTextbox floatTextboxTrunkLength;
        private OpenFileDialog openSementCheckerFileDialog;
        private IntegerTextbox integerTextboxFiBaCount;
        private EnumCombobox enumComboboxFiBaType;
        private FloatTextbox floatTextboxTrunkResistance;
        private EnumCombobox enumComboboxMeasurePosition;
        private BooleanRadioGroup radiogroupIgnoreTopologySettings;
        private BooleanCheckbox booleanCheckboxSurgeProtectorAttached;
        private IntegerTextbox integerTextboxExpectedFieldDeviceCount;

        /// <summary>
        /// Backing value for ShowExpectedFieldDeviceCount. It starts false, matching the designer,
        /// which hides that textbox.
        /// </summary>
        private bool _showExpectedFieldDeviceCount;

        public ExpertTopology()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataPathPanelTopologyInformation = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.commandButtonLoadSC = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.integerTextboxExpectedFieldDeviceCount = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.booleanCheckboxSurgeProtectorAttached = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.floatTextboxTrunkResistance = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.enumComboboxCable = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.floatTextboxTrunkLength = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.integerTextboxFiBaCount = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.enumComboboxFiBaType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumComboboxPowerSupply = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumComboboxMeasurePosition = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.radiogroupIgnoreTopologySettings = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup();
            this.openSementCheckerFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelTopologyInformation)).BeginInit();
            this.dataPathPanelTopologyInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonLoadSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxExpectedFieldDeviceCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxSurgeProtectorAttached)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatTextboxTrunkResistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxCable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatTextboxTrunkLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxFiBaCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxFiBaType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxPowerSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxMeasurePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiogroupIgnoreTopologySettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // dataPathPanelTopologyInformation
            //
            this.dataPathPanelTopologyInformation.AutoSize = true;
            this.dataPathPanelTopologyInformation.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.dataPathPanelTopologyInformation.Controls.Add(this.commandButtonLoadSC);
            this.dataPathPanelTopologyInformation.Controls.Add(this.integerTextboxExpectedFieldDeviceCount);
            this.dataPathPanelTopologyInformation.Controls.Add(this.booleanCheckboxSurgeProtectorAttached);
            this.dataPathPanelTopologyInformation.Controls.Add(this.floatTextboxTrunkResistance);
            this.dataPathPanelTopologyInformation.Controls.Add(this.enumComboboxCable);
            this.dataPathPanelTopologyInformation.Controls.Add(this.floatTextboxTrunkLength);
            this.dataPathPanelTopologyInformation.Controls.Add(this.integerTextboxFiBaCount);
            this.dataPathPanelTopologyInformation.Controls.Add(this.enumComboboxFiBaType);
            this.dataPathPanelTopologyInformation.Controls.Add(this.enumComboboxPowerSupply);
            this.dataPathPanelTopologyInformation.Controls.Add(this.enumComboboxMeasurePosition);
            this.dataPathPanelTopologyInformation.Controls.Add(this.radiogroupIgnoreTopologySettings);
            this.dataPathPanelTopologyInformation.DataPathValid = true;
            this.dataPathPanelTopologyInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataPathPanelTopologyInformation.Location = new System.Drawing.Point(0, 0);
            this.dataPathPanelTopologyInformation.Name = "dataPathPanelTopologyInformation";
            this.dataPathPanelTopologyInformation.RootPathProvider = this;
            this.dataPathPanelTopologyInformation.Size = new System.Drawing.Size(600, 327);
            this.dataPathPanelTopologyInformation.TabIndex = 0;
            //
            // commandButtonLoadSC
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandButtonLoadSC, true);
            this.commandButtonLoadSC.AutoSize = true;
            this.commandButtonLoadSC.ButtonOptions.Size = new System.Drawing.Size(245, 23);
            this.commandButtonLoadSC.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.SegmentChecker.LoadFile");
            this.commandButtonLoadSC.DataPathValid = true;
            this.commandButtonLoadSC.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonLoadSC.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.PlainText;
            this.commandButtonLoadSC.LabelSettings.Width = 275;
            this.commandButtonLoadSC.Location = new System.Drawing.Point(48, 296);
            this.commandButtonLoadSC.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.commandButtonLoadSC.Name = "commandButtonLoadSC";
            this.commandButtonLoadSC.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.VisibleAndDisabled;
            this.commandButtonLoadSC.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.commandButtonLoadSC.Size = new System.Drawing.Size(552, 23);
            this.commandButtonLoadSC.TabIndex = 8;
            this.commandButtonLoadSC.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.CommandButtonLoadScQueryCommandArgs);
            //
            // integerTextboxExpectedFieldDeviceCount
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextboxExpectedFieldDeviceCount, true);
            this.integerTextboxExpectedFieldDeviceCount.AutoSize = true;
            this.integerTextboxExpectedFieldDeviceCount.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ExpectedFieldDeviceCount");
            this.integerTextboxExpectedFieldDeviceCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerTextboxExpectedFieldDeviceCount.LabelSettings.Width = 275;
            this.integerTextboxExpectedFieldDeviceCount.Location = new System.Drawing.Point(48, 268);
            this.integerTextboxExpectedFieldDeviceCount.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.integerTextboxExpectedFieldDeviceCount.Name = "integerTextboxExpectedFieldDeviceCount";
            this.integerTextboxExpectedFieldDeviceCount.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.integerTextboxExpectedFieldDeviceCount.Size = new System.Drawing.Size(552, 20);
            this.integerTextboxExpectedFieldDeviceCount.TabIndex = 9;
            this.integerTextboxExpectedFieldDeviceCount.TextboxOptions.Size = new System.Drawing.Size(245, 20);
            this.integerTextboxExpectedFieldDeviceCount.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.integerTextboxExpectedFieldDeviceCount.TreatReadonlyAsDisabled = true;
            this.integerTextboxExpectedFieldDeviceCount.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            //
            // booleanCheckboxSurgeProtectorAttached
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.booleanCheckboxSurgeProtectorAttached, true);
            this.booleanCheckboxSurgeProtectorAttached.AutoSize = true;
            this.booleanCheckboxSurgeProtectorAttached.CheckboxOptions.Size = new System.Drawing.Size(245, 14);
            this.booleanCheckboxSurgeProtectorAttached.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SurgeProtectorAttached");
            this.booleanCheckboxSurgeProtectorAttached.DataPathValid = true;
            this.booleanCheckboxSurgeProtectorAttached.Dock = System.Windows.Forms.DockStyle.Top;
            this.booleanCheckboxSurgeProtectorAttached.LabelSettings.Width = 275;
            this.booleanCheckboxSurgeProtectorAttached.Location = new System.Drawing.Point(48, 244);
            this.booleanCheckboxSurgeProtectorAttached.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.booleanCheckboxSurgeProtectorAttached.Name = "booleanCheckboxSurgeProtectorAttached";
            this.booleanCheckboxSurgeProtectorAttached.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.booleanCheckboxSurgeProtectorAttached.Size = new System.Drawing.Size(552, 16);
            this.booleanCheckboxSurgeProtectorAttached.TabIndex = 7;
            this.booleanCheckboxSurgeProtectorAttached.TreatReadonlyAsDisabled = true;
            //
            // floatTextboxTrunkResistance
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatTextboxTrunkResistance, true);
            this.floatTextboxTrunkResistance.AutoSize = true;
            this.floatTextboxTrunkResistance.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TrunkResistance");
            this.floatTextboxTrunkResistance.DataPathValid = true;
            this.floatTextboxTrunkResistance.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatTextboxTrunkResistance.LabelSettings.Width = 275;
            this.floatTextboxTrunkResistance.Location = new System.Drawing.Point(72, 216);
            this.floatTextboxTrunkResistance.Margin = new System.Windows.Forms.Padding(72, 0, 0, 8);
            this.floatTextboxTrunkResistance.Name = "floatTextboxTrunkResistance";
            this.floatTextboxTrunkResistance.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.floatTextboxTrunkResistance.Size = new System.Drawing.Size(528, 20);
            this.floatTextboxTrunkResistance.TabIndex = 6;
            this.floatTextboxTrunkResistance.TextboxOptions.Size = new System.Drawing.Size(143, 20);
            this.floatTextboxTrunkResistance.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.floatTextboxTrunkResistance.TreatReadonlyAsDisabled = true;
            this.floatTextboxTrunkResistance.UnitSettings.Visible = true;
            this.floatTextboxTrunkResistance.UnitSettings.Width = 70;
            //
            // enumComboboxCable
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumComboboxCable, true);
            this.enumComboboxCable.AutoSize = true;
            this.enumComboboxCable.ComboboxOptions.MaxDropDownItems = 12;
            this.enumComboboxCable.ComboboxOptions.Size = new System.Drawing.Size(245, 21);
            this.enumComboboxCable.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TrunkCable");
            this.enumComboboxCable.DataPathValid = true;
            this.enumComboboxCable.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumComboboxCable.LabelSettings.Width = 275;
            this.enumComboboxCable.Location = new System.Drawing.Point(48, 187);
            this.enumComboboxCable.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.enumComboboxCable.Name = "enumComboboxCable";
            this.enumComboboxCable.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.enumComboboxCable.Size = new System.Drawing.Size(552, 21);
            this.enumComboboxCable.TabIndex = 5;
            this.enumComboboxCable.TreatReadonlyAsDisabled = true;
            //
            // floatTextboxTrunkLength
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatTextboxTrunkLength, true);
            this.floatTextboxTrunkLength.AutoSize = true;
            this.floatTextboxTrunkLength.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TrunkLength");
            this.floatTextboxTrunkLength.DataPathValid = true;
            this.floatTextboxTrunkLength.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatTextboxTrunkLength.LabelSettings.Width = 275;
            this.floatTextboxTrunkLength.Location = new System.Drawing.Point(48, 159);
            this.floatTextboxTrunkLength.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.floatTextboxTrunkLength.Name = "floatTextboxTrunkLength";
            this.floatTextboxTrunkLength.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.floatTextboxTrunkLength.Size = new System.Drawing.Size(552, 20);
            this.floatTextboxTrunkLength.TabIndex = 4;
            this.floatTextboxTrunkLength.TextboxOptions.Size = new System.Drawing.Size(167, 20);
            this.floatTextboxTrunkLength.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.floatTextboxTrunkLength.TreatReadonlyAsDisabled = true;
            this.floatTextboxTrunkLength.UnitSettings.Visible = true;
            this.floatTextboxTrunkLength.UnitSettings.Width = 70;
            //
            // integerTextboxFiBaCount
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextboxFiBaCount, true);
            this.integerTextboxFiBaCount.AutoSize = true;
            this.integerTextboxFiBaCount.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FiBaCount");
            this.integerTextboxFiBaCount.DataPathValid = true;
            this.integerTextboxFiBaCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerTextboxFiBaCount.LabelSettings.Width = 275;
            this.integerTextboxFiBaCount.Location = new System.Drawing.Point(72, 131);
            this.integerTextboxFiBaCount.Margin = new System.Windows.Forms.Padding(72, 0, 0, 8);
            this.integerTextboxFiBaCount.Name = "integerTextboxFiBaCount";
            this.integerTextboxFiBaCount.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.integerTextboxFiBaCount.Size = new System.Drawing.Size(528, 20);
            this.integerTextboxFiBaCount.TabIndex = 3;
            this.integerTextboxFiBaCount.TextboxOptions.Size = new System.Drawing.Size(221, 20);
            this.integerTextboxFiBaCount.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.integerTextboxFiBaCount.TreatReadonlyAsDisabled = true;
            //
            // enumComboboxFiBaType
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumComboboxFiBaType, true);
            this.enumComboboxFiBaType.AutoSize = true;
            this.enumComboboxFiBaType.ComboboxOptions.MaxDropDownItems = 12;
            this.enumComboboxFiBaType.ComboboxOptions.Size = new System.Drawing.Size(245, 21);
            this.enumComboboxFiBaType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FiBaType");
            this.enumComboboxFiBaType.DataPathValid = true;
            this.enumComboboxFiBaType.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumComboboxFiBaType.LabelSettings.Width = 275;
            this.enumComboboxFiBaType.Location = new System.Drawing.Point(48, 102);
            this.enumComboboxFiBaType.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.enumComboboxFiBaType.Name = "enumComboboxFiBaType";
            this.enumComboboxFiBaType.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.enumComboboxFiBaType.Size = new System.Drawing.Size(552, 21);
            this.enumComboboxFiBaType.TabIndex = 2;
            this.enumComboboxFiBaType.TreatReadonlyAsDisabled = true;
            //
            // enumComboboxPowerSupply
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumComboboxPowerSupply, true);
            this.enumComboboxPowerSupply.AutoSize = true;
            this.enumComboboxPowerSupply.ComboboxOptions.MaxDropDownItems = 12;
            this.enumComboboxPowerSupply.ComboboxOptions.Size = new System.Drawing.Size(245, 21);
            this.enumComboboxPowerSupply.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PowerSupply");
            this.enumComboboxPowerSupply.DataPathValid = true;
            this.enumComboboxPowerSupply.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumComboboxPowerSupply.LabelSettings.Width = 275;
            this.enumComboboxPowerSupply.Location = new System.Drawing.Point(48, 73);
            this.enumComboboxPowerSupply.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.enumComboboxPowerSupply.Name = "enumComboboxPowerSupply";
            this.enumComboboxPowerSupply.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.enumComboboxPowerSupply.Size = new System.Drawing.Size(552, 21);
            this.enumComboboxPowerSupply.TabIndex = 1;
            this.enumComboboxPowerSupply.TreatReadonlyAsDisabled = true;
            //
            // enumComboboxMeasurePosition
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumComboboxMeasurePosition, true);
            this.enumComboboxMeasurePosition.AutoSize = true;
            this.enumComboboxMeasurePosition.ComboboxOptions.Size = new System.Drawing.Size(245, 21);
            this.enumComboboxMeasurePosition.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasurePosition");
            this.enumComboboxMeasurePosition.DataPathValid = true;
            this.enumComboboxMeasurePosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumComboboxMeasurePosition.LabelSettings.Width = 275;
            this.enumComboboxMeasurePosition.Location = new System.Drawing.Point(48, 44);
            this.enumComboboxMeasurePosition.Margin = new System.Windows.Forms.Padding(48, 0, 0, 8);
            this.enumComboboxMeasurePosition.Name = "enumComboboxMeasurePosition";
            this.enumComboboxMeasurePosition.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.enumComboboxMeasurePosition.Size = new System.Drawing.Size(552, 21);
            this.enumComboboxMeasurePosition.TabIndex = 0;
            this.enumComboboxMeasurePosition.TreatReadonlyAsDisabled = true;
            //
            // radiogroupIgnoreTopologySettings
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.radiogroupIgnoreTopologySettings, true);
            this.radiogroupIgnoreTopologySettings.AutoSize = true;
            this.radiogroupIgnoreTopologySettings.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IgnoreTopologySettings");
            this.radiogroupIgnoreTopologySettings.DataPathValid = true;
            this.radiogroupIgnoreTopologySettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiogroupIgnoreTopologySettings.GroupOptions.ItemSpacing = 6;
            this.radiogroupIgnoreTopologySettings.GroupOptions.Size = new System.Drawing.Size(576, 32);
            this.radiogroupIgnoreTopologySettings.LabelSettings.Visible = false;
            this.radiogroupIgnoreTopologySettings.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.radiogroupIgnoreTopologySettings.Location = new System.Drawing.Point(0, 0);
            this.radiogroupIgnoreTopologySettings.Name = "radiogroupIgnoreTopologySettings";
            this.radiogroupIgnoreTopologySettings.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 12);
            this.radiogroupIgnoreTopologySettings.RootPathProvider = this.dataPathPanelTopologyInformation;
            this.radiogroupIgnoreTopologySettings.Size = new System.Drawing.Size(600, 44);
            this.radiogroupIgnoreTopologySettings.TabIndex = 1;
            //
            // openSementCheckerFileDialog
            //
            this.openSementCheckerFileDialog.Filter = "LOCALIZE (*.*)|*.*";
            //
            // ExpertTopology
            //
            this.Controls.Add(this.dataPathPanelTopologyInformation);
            this.Name = "ExpertTopology";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.dataPathPanelTopologyInformation)).EndInit();
            this.dataPathPanelTopologyInformation.ResumeLayout(false);
            this.dataPathPanelTopologyInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonLoadSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxExpectedFieldDeviceCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxSurgeProtectorAttached)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatTextboxTrunkResistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxCable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatTextboxTrunkLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxFiBaCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxFiBaType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxPowerSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboboxMeasurePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiogroupIgnoreTopologySettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The getter reads the button's DataPathValid, so there is no separate backing field. The
        /// setter binds and shows the button, or unbinds and hides it, in one step. While this is
        /// false, connection changes leave the button alone.
        /// </summary>
        [DefaultValue(true)]
        public bool SegmentCheckerLoadFileButtonEnabled
        {
            get
            {
                return commandButtonLoadSC.DataPathValid;
            }
            set
            {
                commandButtonLoadSC.DataPathValid = value;
                commandButtonLoadSC.VisiblePreset = value ? BooleanSetting.True : BooleanSetting.False;
            }
        }

        [DefaultValue(false)]
        public bool ShowExpectedFieldDeviceCount
        {
            get
            {
                return _showExpectedFieldDeviceCount;
            }
            set
            {
                // Binding and visibility are set together, so the textbox is never shown while
                // unbound.
                _showExpectedFieldDeviceCount = value;
                integerTextboxExpectedFieldDeviceCount.DataPathValid = value;
                integerTextboxExpectedFieldDeviceCount.VisiblePreset = _showExpectedFieldDeviceCount ? BooleanSetting.True : BooleanSetting.False;
            }
        }

        /// <summary>
        /// Starts true to match the designer, where the measure position combobox is bound and
        /// visible.
        /// </summary>
        private bool _showMeasurePosition = true;
        [DefaultValue(true)]
        public bool ShowMeasurePosition
        {
            get
            {
                return _showMeasurePosition;
            }

            set
            {
                _showMeasurePosition = value;
                enumComboboxMeasurePosition.DataPathValid = value;
                enumComboboxMeasurePosition.VisiblePreset = _showMeasurePosition ? BooleanSetting.True : BooleanSetting.False;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            IResourceManager manager = ResourceManager;

            string description = manager.GetString("Monitoring.Strings", "Dialog.SegmentCheckerFileDescription", "e4678dbd-92bf-4287-a37e-678d551f29d1", "Segment Checker Project", "Description for the segment checker project file", new object[0]);
            // Replaces the designer's placeholder filter with a localized one offering *.pfp
            // project files and all files.
            openSementCheckerFileDialog.Filter = FileDialogFilterGenerator.Generate(manager, new FilterItem[] { new FilterItem(description, "*.pfp"), new FilterItem(FileFormat.AllFiles) });

            // From here on, the load button's enabled state follows the connection state.
            InformationManager.ConnectionStateChanged += new ConnectionStateChangedEventHandler(InformationManagerConnectionStateChanged);
        }

        private void CommandButtonLoadScQueryCommandArgs(object sender, QueryCommandArgsEventArgs e)
        {
            // A click without command arguments opens the file dialog and cancels this run. The
            // load command only goes ahead on the click replayed by the dialog callback.
            if (e.CommandArgs == null)
            {
                InteractionManager.ShowCommonDialog(openSementCheckerFileDialog, new CommonDialogClosedEventHandler(OpenSementCheckerFileDialogClosed));
                e.Cancel = true;
            }
        }

        private void OpenSementCheckerFileDialogClosed(object sender, CommonDialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.OK)
            {
                // Replays the click with the chosen path as its argument.
                this.commandButtonLoadSC.CommandArgument = this.openSementCheckerFileDialog.FileName;
                this.commandButtonLoadSC.PerformClick();
            }

            // Cleared after both OK and cancel, so the chosen path does not stay on the button for
            // later clicks.
            this.commandButtonLoadSC.CommandArgument = null;
        }

        private void InformationManagerConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            // Acts only when the button is bound and the application type is ClientConfiguration.
            // Any connection state other than Connected disables the button.
            if (commandButtonLoadSC.DataPathValid && this.InformationManager.ApplicationType == ApplicationType.ClientConfiguration)
            {
                if (e.ConnectionState == ConnectionState.Connected)
                {
                    this.commandButtonLoadSC.EnabledPreset = BooleanSetting.True;
                }
                else
                {
                    this.commandButtonLoadSC.EnabledPreset = BooleanSetting.False;
                }
            }
        }

    }
}
