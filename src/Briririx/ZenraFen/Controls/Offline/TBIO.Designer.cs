namespace Briririx.ZenraFen.Controls.Offline
{
    partial class TBIO
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabBlockInformation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.blockInformation = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
            this.tabInputConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelInput = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionTempInput2Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.tempInput2SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.sectionTempInput1Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.tempInput1SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.sectionBinaryinput6Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryInput6SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionBinaryinput5Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryInput5SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionBinaryinput4Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryInput4SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionBinaryinput3Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryinput3SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionInput2Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.input1SettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.sectionInput1Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.input1SettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.tabOutputConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelOutputConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionOutputSource = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.enumCombobox1 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumCombobox2 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumCombobox17 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumCombobox27 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.sectionBuzzerSettings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.buzzerSettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BuzzerSettingsContainer();
            this.panelOnboardConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionInputIntSettings2 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.inputIntSettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.InputIntSettingsContainer();
            this.sectionInputIntSettings1 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.inputIntSettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.InputIntSettingsContainer();
            this.sectionCommonAlarmOutputSettings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.commonAlarmOutputSettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.CommonAlarmOutputSettingsContainer();
            this.sectionRelayOutputSettings2 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.relayOutputSettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.RelayOutputSettingsContainer();
            this.sectionRelayOutputSettings1 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.relayOutputSettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.RelayOutputSettingsContainer();
            this.tabBoardConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.tabOnOffController = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelOnOff = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionOnOffSettings4 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer4 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            this.sectionOnOffSettings3 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer3 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            this.sectionOnOffSettings2 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            this.sectionOnOffSettings1 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabBlockInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
            this.tabInputConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInput)).BeginInit();
            this.panelInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput2Settings)).BeginInit();
            this.sectionTempInput2Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput2SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput1Settings)).BeginInit();
            this.sectionTempInput1Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput1SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput6Settings)).BeginInit();
            this.sectionBinaryinput6Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput6SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput5Settings)).BeginInit();
            this.sectionBinaryinput5Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput5SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput4Settings)).BeginInit();
            this.sectionBinaryinput4Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput4SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput3Settings)).BeginInit();
            this.sectionBinaryinput3Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryinput3SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInput2Settings)).BeginInit();
            this.sectionInput2Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInput1Settings)).BeginInit();
            this.sectionInput1Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer1)).BeginInit();
            this.tabOutputConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOutputConfig)).BeginInit();
            this.panelOutputConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOutputSource)).BeginInit();
            this.sectionOutputSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBuzzerSettings)).BeginInit();
            this.sectionBuzzerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buzzerSettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnboardConfig)).BeginInit();
            this.panelOnboardConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings2)).BeginInit();
            this.sectionInputIntSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings1)).BeginInit();
            this.sectionInputIntSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionCommonAlarmOutputSettings)).BeginInit();
            this.sectionCommonAlarmOutputSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonAlarmOutputSettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings2)).BeginInit();
            this.sectionRelayOutputSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings1)).BeginInit();
            this.sectionRelayOutputSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer1)).BeginInit();
            this.tabBoardConfig.SuspendLayout();
            this.tabOnOffController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnOff)).BeginInit();
            this.panelOnOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings4)).BeginInit();
            this.sectionOnOffSettings4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings3)).BeginInit();
            this.sectionOnOffSettings3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings2)).BeginInit();
            this.sectionOnOffSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings1)).BeginInit();
            this.sectionOnOffSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabBlockInformation);
            this.tabControl.Controls.Add(this.tabInputConfig);
            this.tabControl.Controls.Add(this.tabOutputConfig);
            this.tabControl.Controls.Add(this.tabBoardConfig);
            this.tabControl.Controls.Add(this.tabOnOffController);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.ShowMenuButton = true;
            this.tabControl.Size = new System.Drawing.Size(1128, 2000);
            this.tabControl.TabIndex = 0;
            // 
            // tabBlockInformation
            // 
            this.tabBlockInformation.AutoScroll = true;
            this.tabBlockInformation.Controls.Add(this.blockInformation);
            this.tabBlockInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBlockInformation.Location = new System.Drawing.Point(0, 22);
            this.tabBlockInformation.Name = "tabBlockInformation";
            this.tabBlockInformation.Padding = new System.Windows.Forms.Padding(8);
            this.tabBlockInformation.Size = new System.Drawing.Size(1128, 1978);
            this.tabBlockInformation.TabIndex = 0;
            this.tabBlockInformation.Text = "Block Information";
            // 
            // blockInformation
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation, true);
            this.blockInformation.AutoSize = true;
            this.blockInformation.DataPathValid = true;
            this.blockInformation.Location = new System.Drawing.Point(8, 8);
            this.blockInformation.Name = "blockInformation";
            this.blockInformation.RootPathProvider = this;
            this.blockInformation.Size = new System.Drawing.Size(632, 137);
            this.blockInformation.TabIndex = 0;
            // 
            // tabInputConfig
            // 
            this.tabInputConfig.AutoScroll = true;
            this.tabInputConfig.Controls.Add(this.panelInput);
            this.tabInputConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabInputConfig.Location = new System.Drawing.Point(0, 22);
            this.tabInputConfig.Name = "tabInputConfig";
            this.tabInputConfig.Size = new System.Drawing.Size(1128, 1978);
            this.tabInputConfig.TabIndex = 1;
            this.tabInputConfig.Text = "Input Config";
            // 
            // panelInput
            // 
            this.panelInput.AutoSize = true;
            this.panelInput.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelInput.Controls.Add(this.sectionTempInput2Settings);
            this.panelInput.Controls.Add(this.sectionTempInput1Settings);
            this.panelInput.Controls.Add(this.sectionBinaryinput6Settings);
            this.panelInput.Controls.Add(this.sectionBinaryinput5Settings);
            this.panelInput.Controls.Add(this.sectionBinaryinput4Settings);
            this.panelInput.Controls.Add(this.sectionBinaryinput3Settings);
            this.panelInput.Controls.Add(this.sectionInput2Settings);
            this.panelInput.Controls.Add(this.sectionInput1Settings);
            this.panelInput.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelInput.DataPathValid = true;
            this.panelInput.Location = new System.Drawing.Point(0, 0);
            this.panelInput.Name = "panelInput";
            this.panelInput.Padding = new System.Windows.Forms.Padding(8);
            this.panelInput.RootPathProvider = this;
            this.panelInput.Size = new System.Drawing.Size(704, 1752);
            this.panelInput.TabIndex = 0;
            // 
            // sectionTempInput2Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTempInput2Settings, true);
            this.sectionTempInput2Settings.AutoSize = true;
            this.sectionTempInput2Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionTempInput2Settings.Controls.Add(this.tempInput2SettingsContainer);
            this.sectionTempInput2Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionTempInput2Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionTempInput2Settings.Location = new System.Drawing.Point(8, 1501);
            this.sectionTempInput2Settings.Name = "sectionTempInput2Settings";
            this.sectionTempInput2Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionTempInput2Settings.Size = new System.Drawing.Size(688, 243);
            this.sectionTempInput2Settings.TabIndex = 7;
            // 
            // tempInput2SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tempInput2SettingsContainer, true);
            this.tempInput2SettingsContainer.AutoSize = true;
            this.tempInput2SettingsContainer.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_8");
            this.tempInput2SettingsContainer.DataPathValid = true;
            this.tempInput2SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.tempInput2SettingsContainer.FdMrMapDataPathValid = true;
            this.tempInput2SettingsContainer.FdOosMapDataPathValid = true;
            this.tempInput2SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.tempInput2SettingsContainer.Name = "tempInput2SettingsContainer";
            this.tempInput2SettingsContainer.OptionsDataPathValid = false;
            this.tempInput2SettingsContainer.OptionsVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.NotSet;
            this.tempInput2SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.tempInput2SettingsContainer.RootPathProvider = this.panelInput;
            this.tempInput2SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_2_SETTINGS");
            this.tempInput2SettingsContainer.SettingsDataPathValid = true;
            this.tempInput2SettingsContainer.Size = new System.Drawing.Size(656, 217);
            this.tempInput2SettingsContainer.TabIndex = 0;
            this.tempInput2SettingsContainer.UnitDataPathValid = true;
            this.tempInput2SettingsContainer.UnitVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.IsSet | PrireLin.Components.GUI.NativeControls.BooleanSetting.NotSet | PrireLin.Components.GUI.NativeControls.BooleanSetting.Override;
            // 
            // sectionTempInput1Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTempInput1Settings, true);
            this.sectionTempInput1Settings.AutoSize = true;
            this.sectionTempInput1Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionTempInput1Settings.Controls.Add(this.tempInput1SettingsContainer);
            this.sectionTempInput1Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionTempInput1Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionTempInput1Settings.Location = new System.Drawing.Point(8, 1258);
            this.sectionTempInput1Settings.Name = "sectionTempInput1Settings";
            this.sectionTempInput1Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionTempInput1Settings.Size = new System.Drawing.Size(688, 243);
            this.sectionTempInput1Settings.TabIndex = 6;
            // 
            // tempInput1SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tempInput1SettingsContainer, true);
            this.tempInput1SettingsContainer.AutoSize = true;
            this.tempInput1SettingsContainer.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_7");
            this.tempInput1SettingsContainer.DataPathValid = true;
            this.tempInput1SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.tempInput1SettingsContainer.FdMrMapDataPathValid = true;
            this.tempInput1SettingsContainer.FdOosMapDataPathValid = true;
            this.tempInput1SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.tempInput1SettingsContainer.Name = "tempInput1SettingsContainer";
            this.tempInput1SettingsContainer.OptionsDataPathValid = false;
            this.tempInput1SettingsContainer.OptionsVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.NotSet;
            this.tempInput1SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.tempInput1SettingsContainer.RootPathProvider = this.panelInput;
            this.tempInput1SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_1_SETTINGS");
            this.tempInput1SettingsContainer.SettingsDataPathValid = true;
            this.tempInput1SettingsContainer.Size = new System.Drawing.Size(656, 217);
            this.tempInput1SettingsContainer.TabIndex = 0;
            this.tempInput1SettingsContainer.UnitDataPathValid = true;
            this.tempInput1SettingsContainer.UnitVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.IsSet | PrireLin.Components.GUI.NativeControls.BooleanSetting.NotSet | PrireLin.Components.GUI.NativeControls.BooleanSetting.Override;
            // 
            // sectionBinaryinput6Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryinput6Settings, true);
            this.sectionBinaryinput6Settings.AutoSize = true;
            this.sectionBinaryinput6Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryinput6Settings.Controls.Add(this.binaryInput6SettingsContainer);
            this.sectionBinaryinput6Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryinput6Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryinput6Settings.Location = new System.Drawing.Point(8, 1079);
            this.sectionBinaryinput6Settings.Name = "sectionBinaryinput6Settings";
            this.sectionBinaryinput6Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryinput6Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryinput6Settings.TabIndex = 5;
            // 
            // binaryInput6SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryInput6SettingsContainer, true);
            this.binaryInput6SettingsContainer.AutoSize = true;
            this.binaryInput6SettingsContainer.DataPathValid = true;
            this.binaryInput6SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryInput6SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_6");
            this.binaryInput6SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryInput6SettingsContainer.Name = "binaryInput6SettingsContainer";
            this.binaryInput6SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryInput6SettingsContainer.RootPathProvider = this.panelInput;
            this.binaryInput6SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_6_SETTINGS");
            this.binaryInput6SettingsContainer.SettingsDataPathValid = true;
            this.binaryInput6SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryInput6SettingsContainer.TabIndex = 0;
            // 
            // sectionBinaryinput5Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryinput5Settings, true);
            this.sectionBinaryinput5Settings.AutoSize = true;
            this.sectionBinaryinput5Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryinput5Settings.Controls.Add(this.binaryInput5SettingsContainer);
            this.sectionBinaryinput5Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryinput5Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryinput5Settings.Location = new System.Drawing.Point(8, 900);
            this.sectionBinaryinput5Settings.Name = "sectionBinaryinput5Settings";
            this.sectionBinaryinput5Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryinput5Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryinput5Settings.TabIndex = 4;
            // 
            // binaryInput5SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryInput5SettingsContainer, true);
            this.binaryInput5SettingsContainer.AutoSize = true;
            this.binaryInput5SettingsContainer.DataPathValid = true;
            this.binaryInput5SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryInput5SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_5");
            this.binaryInput5SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryInput5SettingsContainer.Name = "binaryInput5SettingsContainer";
            this.binaryInput5SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryInput5SettingsContainer.RootPathProvider = this.panelInput;
            this.binaryInput5SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_5_SETTINGS");
            this.binaryInput5SettingsContainer.SettingsDataPathValid = true;
            this.binaryInput5SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryInput5SettingsContainer.TabIndex = 0;
            // 
            // sectionBinaryinput4Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryinput4Settings, true);
            this.sectionBinaryinput4Settings.AutoSize = true;
            this.sectionBinaryinput4Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryinput4Settings.Controls.Add(this.binaryInput4SettingsContainer);
            this.sectionBinaryinput4Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryinput4Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryinput4Settings.Location = new System.Drawing.Point(8, 721);
            this.sectionBinaryinput4Settings.Name = "sectionBinaryinput4Settings";
            this.sectionBinaryinput4Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryinput4Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryinput4Settings.TabIndex = 3;
            // 
            // binaryInput4SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryInput4SettingsContainer, true);
            this.binaryInput4SettingsContainer.AutoSize = true;
            this.binaryInput4SettingsContainer.DataPathValid = true;
            this.binaryInput4SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryInput4SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_4");
            this.binaryInput4SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryInput4SettingsContainer.Name = "binaryInput4SettingsContainer";
            this.binaryInput4SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryInput4SettingsContainer.RootPathProvider = this.panelInput;
            this.binaryInput4SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_4_SETTINGS");
            this.binaryInput4SettingsContainer.SettingsDataPathValid = true;
            this.binaryInput4SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryInput4SettingsContainer.TabIndex = 0;
            // 
            // sectionBinaryinput3Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryinput3Settings, true);
            this.sectionBinaryinput3Settings.AutoSize = true;
            this.sectionBinaryinput3Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryinput3Settings.Controls.Add(this.binaryinput3SettingsContainer);
            this.sectionBinaryinput3Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryinput3Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryinput3Settings.Location = new System.Drawing.Point(8, 542);
            this.sectionBinaryinput3Settings.Name = "sectionBinaryinput3Settings";
            this.sectionBinaryinput3Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryinput3Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryinput3Settings.TabIndex = 2;
            // 
            // binaryinput3SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryinput3SettingsContainer, true);
            this.binaryinput3SettingsContainer.AutoSize = true;
            this.binaryinput3SettingsContainer.DataPathValid = true;
            this.binaryinput3SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryinput3SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_3");
            this.binaryinput3SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryinput3SettingsContainer.Name = "binaryinput3SettingsContainer";
            this.binaryinput3SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryinput3SettingsContainer.RootPathProvider = this.panelInput;
            this.binaryinput3SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_3_SETTINGS");
            this.binaryinput3SettingsContainer.SettingsDataPathValid = true;
            this.binaryinput3SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryinput3SettingsContainer.TabIndex = 0;
            // 
            // sectionInput2Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInput2Settings, true);
            this.sectionInput2Settings.AutoSize = true;
            this.sectionInput2Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInput2Settings.Controls.Add(this.input1SettingsContainer2);
            this.sectionInput2Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInput2Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInput2Settings.Location = new System.Drawing.Point(8, 275);
            this.sectionInput2Settings.Name = "sectionInput2Settings";
            this.sectionInput2Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInput2Settings.Size = new System.Drawing.Size(688, 267);
            this.sectionInput2Settings.TabIndex = 1;
            // 
            // input1SettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.input1SettingsContainer2, true);
            this.input1SettingsContainer2.AutoSize = true;
            this.input1SettingsContainer2.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_2");
            this.input1SettingsContainer2.DataPathValid = true;
            this.input1SettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.input1SettingsContainer2.FdMrMapDataPathValid = true;
            this.input1SettingsContainer2.FdOosMapDataPathValid = true;
            this.input1SettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.input1SettingsContainer2.Name = "input1SettingsContainer2";
            this.input1SettingsContainer2.OptionsMask = ((long)(3));
            this.input1SettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.input1SettingsContainer2.RootPathProvider = this.panelInput;
            this.input1SettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_2_SETTINGS");
            this.input1SettingsContainer2.SettingsDataPathValid = true;
            this.input1SettingsContainer2.Size = new System.Drawing.Size(656, 241);
            this.input1SettingsContainer2.TabIndex = 0;
            // 
            // sectionInput1Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInput1Settings, true);
            this.sectionInput1Settings.AutoSize = true;
            this.sectionInput1Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInput1Settings.Controls.Add(this.input1SettingsContainer1);
            this.sectionInput1Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInput1Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInput1Settings.Location = new System.Drawing.Point(8, 8);
            this.sectionInput1Settings.Name = "sectionInput1Settings";
            this.sectionInput1Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInput1Settings.Size = new System.Drawing.Size(688, 267);
            this.sectionInput1Settings.TabIndex = 0;
            // 
            // input1SettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.input1SettingsContainer1, true);
            this.input1SettingsContainer1.AutoSize = true;
            this.input1SettingsContainer1.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_1");
            this.input1SettingsContainer1.DataPathValid = true;
            this.input1SettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.input1SettingsContainer1.FdMrMapDataPathValid = true;
            this.input1SettingsContainer1.FdOosMapDataPathValid = true;
            this.input1SettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.input1SettingsContainer1.Name = "input1SettingsContainer1";
            this.input1SettingsContainer1.OptionsMask = ((long)(3));
            this.input1SettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.input1SettingsContainer1.RootPathProvider = this.panelInput;
            this.input1SettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_1_SETTINGS");
            this.input1SettingsContainer1.SettingsDataPathValid = true;
            this.input1SettingsContainer1.Size = new System.Drawing.Size(656, 241);
            this.input1SettingsContainer1.TabIndex = 0;
            // 
            // tabOutputConfig
            // 
            this.tabOutputConfig.AutoScroll = true;
            this.tabOutputConfig.Controls.Add(this.panelOutputConfig);
            this.tabOutputConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOutputConfig.Location = new System.Drawing.Point(0, 22);
            this.tabOutputConfig.Name = "tabOutputConfig";
            this.tabOutputConfig.Size = new System.Drawing.Size(1128, 1978);
            this.tabOutputConfig.TabIndex = 2;
            this.tabOutputConfig.Text = "Output Config";
            // 
            // panelOutputConfig
            // 
            this.panelOutputConfig.AutoSize = true;
            this.panelOutputConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOutputConfig.Controls.Add(this.sectionOutputSource);
            this.panelOutputConfig.Controls.Add(this.sectionBuzzerSettings);
            this.panelOutputConfig.Controls.Add(this.sectionCommonAlarmOutputSettings);
            this.panelOutputConfig.Controls.Add(this.sectionRelayOutputSettings2);
            this.panelOutputConfig.Controls.Add(this.sectionRelayOutputSettings1);
            this.panelOutputConfig.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelOutputConfig.DataPathValid = true;
            this.panelOutputConfig.Location = new System.Drawing.Point(0, 0);
            this.panelOutputConfig.Name = "panelOutputConfig";
            this.panelOutputConfig.Padding = new System.Windows.Forms.Padding(8);
            this.panelOutputConfig.RootPathProvider = this;
            this.panelOutputConfig.Size = new System.Drawing.Size(704, 482);
            this.panelOutputConfig.TabIndex = 0;
            // 
            // sectionOutputSource
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOutputSource, true);
            this.sectionOutputSource.AutoSize = true;
            this.sectionOutputSource.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOutputSource.Controls.Add(this.enumCombobox1);
            this.sectionOutputSource.Controls.Add(this.enumCombobox2);
            this.sectionOutputSource.Controls.Add(this.enumCombobox17);
            this.sectionOutputSource.Controls.Add(this.enumCombobox27);
            this.sectionOutputSource.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUTPUT_SOURCE");
            this.sectionOutputSource.DataPathValid = true;
            this.sectionOutputSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOutputSource.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOutputSource.Location = new System.Drawing.Point(8, 340);
            this.sectionOutputSource.Name = "sectionOutputSource";
            this.sectionOutputSource.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.sectionOutputSource.RootPathProvider = this.panelOutputConfig;
            this.sectionOutputSource.Size = new System.Drawing.Size(688, 134);
            this.sectionOutputSource.TabIndex = 4;
            // 
            // enumCombobox1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCombobox1, true);
            this.enumCombobox1.AutoSize = true;
            this.enumCombobox1.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumCombobox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("COMMON_ALARM_OUTPUT");
            this.enumCombobox1.DataPathValid = true;
            this.enumCombobox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumCombobox1.Location = new System.Drawing.Point(16, 97);
            this.enumCombobox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumCombobox1.Name = "enumCombobox1";
            this.enumCombobox1.RootPathProvider = this.sectionOutputSource;
            this.enumCombobox1.Size = new System.Drawing.Size(656, 21);
            this.enumCombobox1.TabIndex = 3;
            // 
            // enumCombobox2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCombobox2, true);
            this.enumCombobox2.AutoSize = true;
            this.enumCombobox2.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumCombobox2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BUZZER_OUTPUT");
            this.enumCombobox2.DataPathValid = true;
            this.enumCombobox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumCombobox2.Location = new System.Drawing.Point(16, 68);
            this.enumCombobox2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumCombobox2.Name = "enumCombobox2";
            this.enumCombobox2.RootPathProvider = this.sectionOutputSource;
            this.enumCombobox2.Size = new System.Drawing.Size(656, 21);
            this.enumCombobox2.TabIndex = 2;
            // 
            // enumCombobox17
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCombobox17, true);
            this.enumCombobox17.AutoSize = true;
            this.enumCombobox17.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumCombobox17.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_2");
            this.enumCombobox17.DataPathValid = true;
            this.enumCombobox17.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumCombobox17.Location = new System.Drawing.Point(16, 39);
            this.enumCombobox17.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumCombobox17.Name = "enumCombobox17";
            this.enumCombobox17.RootPathProvider = this.sectionOutputSource;
            this.enumCombobox17.Size = new System.Drawing.Size(656, 21);
            this.enumCombobox17.TabIndex = 1;
            // 
            // enumCombobox27
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCombobox27, true);
            this.enumCombobox27.AutoSize = true;
            this.enumCombobox27.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumCombobox27.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_1");
            this.enumCombobox27.DataPathValid = true;
            this.enumCombobox27.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumCombobox27.Location = new System.Drawing.Point(16, 10);
            this.enumCombobox27.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumCombobox27.Name = "enumCombobox27";
            this.enumCombobox27.RootPathProvider = this.sectionOutputSource;
            this.enumCombobox27.Size = new System.Drawing.Size(656, 21);
            this.enumCombobox27.TabIndex = 0;
            // 
            // sectionBuzzerSettings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBuzzerSettings, true);
            this.sectionBuzzerSettings.AutoSize = true;
            this.sectionBuzzerSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBuzzerSettings.Controls.Add(this.buzzerSettingsContainer);
            this.sectionBuzzerSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBuzzerSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBuzzerSettings.Location = new System.Drawing.Point(8, 257);
            this.sectionBuzzerSettings.Name = "sectionBuzzerSettings";
            this.sectionBuzzerSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBuzzerSettings.Size = new System.Drawing.Size(688, 83);
            this.sectionBuzzerSettings.TabIndex = 3;
            // 
            // buzzerSettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buzzerSettingsContainer, true);
            this.buzzerSettingsContainer.AutoSize = true;
            this.buzzerSettingsContainer.DataPathValid = true;
            this.buzzerSettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.buzzerSettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.buzzerSettingsContainer.Name = "buzzerSettingsContainer";
            this.buzzerSettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.buzzerSettingsContainer.RootPathProvider = this.panelOnboardConfig;
            this.buzzerSettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BUZZER_SETTINGS");
            this.buzzerSettingsContainer.SettingsDataPathValid = true;
            this.buzzerSettingsContainer.Size = new System.Drawing.Size(656, 57);
            this.buzzerSettingsContainer.TabIndex = 0;
            // 
            // panelOnboardConfig
            // 
            this.panelOnboardConfig.AutoSize = true;
            this.panelOnboardConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOnboardConfig.Controls.Add(this.sectionInputIntSettings2);
            this.panelOnboardConfig.Controls.Add(this.sectionInputIntSettings1);
            this.panelOnboardConfig.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelOnboardConfig.DataPathValid = true;
            this.panelOnboardConfig.Location = new System.Drawing.Point(0, 0);
            this.panelOnboardConfig.Name = "panelOnboardConfig";
            this.panelOnboardConfig.Padding = new System.Windows.Forms.Padding(8);
            this.panelOnboardConfig.RootPathProvider = this;
            this.panelOnboardConfig.Size = new System.Drawing.Size(704, 377);
            this.panelOnboardConfig.TabIndex = 0;
            // 
            // sectionInputIntSettings2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInputIntSettings2, true);
            this.sectionInputIntSettings2.AutoSize = true;
            this.sectionInputIntSettings2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInputIntSettings2.Controls.Add(this.inputIntSettingsContainer2);
            this.sectionInputIntSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInputIntSettings2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInputIntSettings2.Location = new System.Drawing.Point(8, 203);
            this.sectionInputIntSettings2.Name = "sectionInputIntSettings2";
            this.sectionInputIntSettings2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInputIntSettings2.Size = new System.Drawing.Size(688, 166);
            this.sectionInputIntSettings2.TabIndex = 1;
            // 
            // inputIntSettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.inputIntSettingsContainer2, true);
            this.inputIntSettingsContainer2.AutoSize = true;
            this.inputIntSettingsContainer2.DataPathValid = true;
            this.inputIntSettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputIntSettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.inputIntSettingsContainer2.Name = "inputIntSettingsContainer2";
            this.inputIntSettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.inputIntSettingsContainer2.RootPathProvider = this.panelOnboardConfig;
            this.inputIntSettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("HUMIDITY_INPUT_INT_SETTINGS");
            this.inputIntSettingsContainer2.SettingsDataPathValid = true;
            this.inputIntSettingsContainer2.Size = new System.Drawing.Size(656, 140);
            this.inputIntSettingsContainer2.TabIndex = 0;
            this.inputIntSettingsContainer2.UnitVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.NotSet;
            // 
            // sectionInputIntSettings1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInputIntSettings1, true);
            this.sectionInputIntSettings1.AutoSize = true;
            this.sectionInputIntSettings1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInputIntSettings1.Controls.Add(this.inputIntSettingsContainer1);
            this.sectionInputIntSettings1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInputIntSettings1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInputIntSettings1.Location = new System.Drawing.Point(8, 8);
            this.sectionInputIntSettings1.Name = "sectionInputIntSettings1";
            this.sectionInputIntSettings1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInputIntSettings1.Size = new System.Drawing.Size(688, 195);
            this.sectionInputIntSettings1.TabIndex = 0;
            // 
            // inputIntSettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.inputIntSettingsContainer1, true);
            this.inputIntSettingsContainer1.AutoSize = true;
            this.inputIntSettingsContainer1.DataPathValid = true;
            this.inputIntSettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputIntSettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.inputIntSettingsContainer1.Name = "inputIntSettingsContainer1";
            this.inputIntSettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.inputIntSettingsContainer1.RootPathProvider = this.panelOnboardConfig;
            this.inputIntSettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_INT_SETTINGS");
            this.inputIntSettingsContainer1.SettingsDataPathValid = true;
            this.inputIntSettingsContainer1.Size = new System.Drawing.Size(656, 169);
            this.inputIntSettingsContainer1.TabIndex = 0;
            this.inputIntSettingsContainer1.UnitDataPathValid = true;
            // 
            // sectionCommonAlarmOutputSettings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionCommonAlarmOutputSettings, true);
            this.sectionCommonAlarmOutputSettings.AutoSize = true;
            this.sectionCommonAlarmOutputSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionCommonAlarmOutputSettings.Controls.Add(this.commonAlarmOutputSettingsContainer);
            this.sectionCommonAlarmOutputSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionCommonAlarmOutputSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionCommonAlarmOutputSettings.Location = new System.Drawing.Point(8, 174);
            this.sectionCommonAlarmOutputSettings.Name = "sectionCommonAlarmOutputSettings";
            this.sectionCommonAlarmOutputSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionCommonAlarmOutputSettings.Size = new System.Drawing.Size(688, 83);
            this.sectionCommonAlarmOutputSettings.TabIndex = 2;
            // 
            // commonAlarmOutputSettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commonAlarmOutputSettingsContainer, true);
            this.commonAlarmOutputSettingsContainer.AutoSize = true;
            this.commonAlarmOutputSettingsContainer.DataPathValid = true;
            this.commonAlarmOutputSettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonAlarmOutputSettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.commonAlarmOutputSettingsContainer.Name = "commonAlarmOutputSettingsContainer";
            this.commonAlarmOutputSettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.commonAlarmOutputSettingsContainer.RootPathProvider = this.panelOutputConfig;
            this.commonAlarmOutputSettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("COMMON_ALARM_OUTPUT_SETTINGS");
            this.commonAlarmOutputSettingsContainer.SettingsDataPathValid = true;
            this.commonAlarmOutputSettingsContainer.Size = new System.Drawing.Size(656, 57);
            this.commonAlarmOutputSettingsContainer.TabIndex = 0;
            // 
            // sectionRelayOutputSettings2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionRelayOutputSettings2, true);
            this.sectionRelayOutputSettings2.AutoSize = true;
            this.sectionRelayOutputSettings2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionRelayOutputSettings2.Controls.Add(this.relayOutputSettingsContainer2);
            this.sectionRelayOutputSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionRelayOutputSettings2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionRelayOutputSettings2.Location = new System.Drawing.Point(8, 91);
            this.sectionRelayOutputSettings2.Name = "sectionRelayOutputSettings2";
            this.sectionRelayOutputSettings2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionRelayOutputSettings2.Size = new System.Drawing.Size(688, 83);
            this.sectionRelayOutputSettings2.TabIndex = 1;
            // 
            // relayOutputSettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.relayOutputSettingsContainer2, true);
            this.relayOutputSettingsContainer2.AutoSize = true;
            this.relayOutputSettingsContainer2.DataPathValid = true;
            this.relayOutputSettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.relayOutputSettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.relayOutputSettingsContainer2.Name = "relayOutputSettingsContainer2";
            this.relayOutputSettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.relayOutputSettingsContainer2.RootPathProvider = this.panelOutputConfig;
            this.relayOutputSettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_2_SETTINGS");
            this.relayOutputSettingsContainer2.SettingsDataPathValid = true;
            this.relayOutputSettingsContainer2.Size = new System.Drawing.Size(656, 57);
            this.relayOutputSettingsContainer2.TabIndex = 0;
            // 
            // sectionRelayOutputSettings1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionRelayOutputSettings1, true);
            this.sectionRelayOutputSettings1.AutoSize = true;
            this.sectionRelayOutputSettings1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionRelayOutputSettings1.Controls.Add(this.relayOutputSettingsContainer1);
            this.sectionRelayOutputSettings1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionRelayOutputSettings1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionRelayOutputSettings1.Location = new System.Drawing.Point(8, 8);
            this.sectionRelayOutputSettings1.Name = "sectionRelayOutputSettings1";
            this.sectionRelayOutputSettings1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionRelayOutputSettings1.Size = new System.Drawing.Size(688, 83);
            this.sectionRelayOutputSettings1.TabIndex = 0;
            // 
            // relayOutputSettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.relayOutputSettingsContainer1, true);
            this.relayOutputSettingsContainer1.AutoSize = true;
            this.relayOutputSettingsContainer1.DataPathValid = true;
            this.relayOutputSettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.relayOutputSettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.relayOutputSettingsContainer1.Name = "relayOutputSettingsContainer1";
            this.relayOutputSettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.relayOutputSettingsContainer1.RootPathProvider = this.panelOutputConfig;
            this.relayOutputSettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_1_SETTINGS");
            this.relayOutputSettingsContainer1.SettingsDataPathValid = true;
            this.relayOutputSettingsContainer1.Size = new System.Drawing.Size(656, 57);
            this.relayOutputSettingsContainer1.TabIndex = 0;
            // 
            // tabBoardConfig
            // 
            this.tabBoardConfig.AutoScroll = true;
            this.tabBoardConfig.Controls.Add(this.panelOnboardConfig);
            this.tabBoardConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBoardConfig.Location = new System.Drawing.Point(0, 22);
            this.tabBoardConfig.Name = "tabBoardConfig";
            this.tabBoardConfig.Size = new System.Drawing.Size(1128, 1978);
            this.tabBoardConfig.TabIndex = 3;
            this.tabBoardConfig.Text = "Onboard Config";
            // 
            // tabOnOffController
            // 
            this.tabOnOffController.AutoScroll = true;
            this.tabOnOffController.Controls.Add(this.panelOnOff);
            this.tabOnOffController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOnOffController.Location = new System.Drawing.Point(0, 22);
            this.tabOnOffController.Name = "tabOnOffController";
            this.tabOnOffController.Size = new System.Drawing.Size(1128, 1978);
            this.tabOnOffController.TabIndex = 4;
            this.tabOnOffController.Text = "On/Off Controller";
            // 
            // panelOnOff
            // 
            this.panelOnOff.AutoSize = true;
            this.panelOnOff.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings4);
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings3);
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings2);
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings1);
            this.panelOnOff.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelOnOff.DataPathValid = true;
            this.panelOnOff.Location = new System.Drawing.Point(0, 0);
            this.panelOnOff.Name = "panelOnOff";
            this.panelOnOff.Padding = new System.Windows.Forms.Padding(8);
            this.panelOnOff.RootPathProvider = this;
            this.panelOnOff.Size = new System.Drawing.Size(704, 556);
            this.panelOnOff.TabIndex = 0;
            // 
            // sectionOnOffSettings4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings4, true);
            this.sectionOnOffSettings4.AutoSize = true;
            this.sectionOnOffSettings4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings4.Controls.Add(this.onOffSettingsContainer4);
            this.sectionOnOffSettings4.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings4.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings4.Location = new System.Drawing.Point(8, 413);
            this.sectionOnOffSettings4.Name = "sectionOnOffSettings4";
            this.sectionOnOffSettings4.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings4.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings4.TabIndex = 3;
            // 
            // onOffSettingsContainer4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer4, true);
            this.onOffSettingsContainer4.AutoSize = true;
            this.onOffSettingsContainer4.DataPathValid = true;
            this.onOffSettingsContainer4.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer4.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer4.Name = "onOffSettingsContainer4";
            this.onOffSettingsContainer4.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer4.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer4.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_4");
            this.onOffSettingsContainer4.SettingsDataPathValid = true;
            this.onOffSettingsContainer4.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer4.TabIndex = 0;
            // 
            // sectionOnOffSettings3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings3, true);
            this.sectionOnOffSettings3.AutoSize = true;
            this.sectionOnOffSettings3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings3.Controls.Add(this.onOffSettingsContainer3);
            this.sectionOnOffSettings3.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings3.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings3.Location = new System.Drawing.Point(8, 278);
            this.sectionOnOffSettings3.Name = "sectionOnOffSettings3";
            this.sectionOnOffSettings3.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings3.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings3.TabIndex = 2;
            // 
            // onOffSettingsContainer3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer3, true);
            this.onOffSettingsContainer3.AutoSize = true;
            this.onOffSettingsContainer3.DataPathValid = true;
            this.onOffSettingsContainer3.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer3.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer3.Name = "onOffSettingsContainer3";
            this.onOffSettingsContainer3.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer3.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer3.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_3");
            this.onOffSettingsContainer3.SettingsDataPathValid = true;
            this.onOffSettingsContainer3.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer3.TabIndex = 0;
            // 
            // sectionOnOffSettings2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings2, true);
            this.sectionOnOffSettings2.AutoSize = true;
            this.sectionOnOffSettings2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings2.Controls.Add(this.onOffSettingsContainer2);
            this.sectionOnOffSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings2.Location = new System.Drawing.Point(8, 143);
            this.sectionOnOffSettings2.Name = "sectionOnOffSettings2";
            this.sectionOnOffSettings2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings2.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings2.TabIndex = 1;
            // 
            // onOffSettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer2, true);
            this.onOffSettingsContainer2.AutoSize = true;
            this.onOffSettingsContainer2.DataPathValid = true;
            this.onOffSettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer2.Name = "onOffSettingsContainer2";
            this.onOffSettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer2.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_2");
            this.onOffSettingsContainer2.SettingsDataPathValid = true;
            this.onOffSettingsContainer2.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer2.TabIndex = 0;
            // 
            // sectionOnOffSettings1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings1, true);
            this.sectionOnOffSettings1.AutoSize = true;
            this.sectionOnOffSettings1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings1.Controls.Add(this.onOffSettingsContainer1);
            this.sectionOnOffSettings1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings1.Location = new System.Drawing.Point(8, 8);
            this.sectionOnOffSettings1.Name = "sectionOnOffSettings1";
            this.sectionOnOffSettings1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings1.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings1.TabIndex = 0;
            // 
            // onOffSettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer1, true);
            this.onOffSettingsContainer1.AutoSize = true;
            this.onOffSettingsContainer1.DataPathValid = true;
            this.onOffSettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer1.Name = "onOffSettingsContainer1";
            this.onOffSettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer1.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_1");
            this.onOffSettingsContainer1.SettingsDataPathValid = true;
            this.onOffSettingsContainer1.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer1.TabIndex = 0;
            // 
            // TBIO
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl);
            this.Name = "TBIO";
            this.Size = new System.Drawing.Size(1128, 2000);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabBlockInformation.ResumeLayout(false);
            this.tabBlockInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
            this.tabInputConfig.ResumeLayout(false);
            this.tabInputConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInput)).EndInit();
            this.panelInput.ResumeLayout(false);
            this.panelInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput2Settings)).EndInit();
            this.sectionTempInput2Settings.ResumeLayout(false);
            this.sectionTempInput2Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput2SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput1Settings)).EndInit();
            this.sectionTempInput1Settings.ResumeLayout(false);
            this.sectionTempInput1Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput1SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput6Settings)).EndInit();
            this.sectionBinaryinput6Settings.ResumeLayout(false);
            this.sectionBinaryinput6Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput6SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput5Settings)).EndInit();
            this.sectionBinaryinput5Settings.ResumeLayout(false);
            this.sectionBinaryinput5Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput5SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput4Settings)).EndInit();
            this.sectionBinaryinput4Settings.ResumeLayout(false);
            this.sectionBinaryinput4Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput4SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryinput3Settings)).EndInit();
            this.sectionBinaryinput3Settings.ResumeLayout(false);
            this.sectionBinaryinput3Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryinput3SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInput2Settings)).EndInit();
            this.sectionInput2Settings.ResumeLayout(false);
            this.sectionInput2Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInput1Settings)).EndInit();
            this.sectionInput1Settings.ResumeLayout(false);
            this.sectionInput1Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer1)).EndInit();
            this.tabOutputConfig.ResumeLayout(false);
            this.tabOutputConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOutputConfig)).EndInit();
            this.panelOutputConfig.ResumeLayout(false);
            this.panelOutputConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOutputSource)).EndInit();
            this.sectionOutputSource.ResumeLayout(false);
            this.sectionOutputSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumCombobox27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBuzzerSettings)).EndInit();
            this.sectionBuzzerSettings.ResumeLayout(false);
            this.sectionBuzzerSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buzzerSettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnboardConfig)).EndInit();
            this.panelOnboardConfig.ResumeLayout(false);
            this.panelOnboardConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings2)).EndInit();
            this.sectionInputIntSettings2.ResumeLayout(false);
            this.sectionInputIntSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings1)).EndInit();
            this.sectionInputIntSettings1.ResumeLayout(false);
            this.sectionInputIntSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionCommonAlarmOutputSettings)).EndInit();
            this.sectionCommonAlarmOutputSettings.ResumeLayout(false);
            this.sectionCommonAlarmOutputSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonAlarmOutputSettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings2)).EndInit();
            this.sectionRelayOutputSettings2.ResumeLayout(false);
            this.sectionRelayOutputSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings1)).EndInit();
            this.sectionRelayOutputSettings1.ResumeLayout(false);
            this.sectionRelayOutputSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer1)).EndInit();
            this.tabBoardConfig.ResumeLayout(false);
            this.tabBoardConfig.PerformLayout();
            this.tabOnOffController.ResumeLayout(false);
            this.tabOnOffController.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnOff)).EndInit();
            this.panelOnOff.ResumeLayout(false);
            this.panelOnOff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings4)).EndInit();
            this.sectionOnOffSettings4.ResumeLayout(false);
            this.sectionOnOffSettings4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings3)).EndInit();
            this.sectionOnOffSettings3.ResumeLayout(false);
            this.sectionOnOffSettings3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings2)).EndInit();
            this.sectionOnOffSettings2.ResumeLayout(false);
            this.sectionOnOffSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings1)).EndInit();
            this.sectionOnOffSettings1.ResumeLayout(false);
            this.sectionOnOffSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControl;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabBlockInformation;
        private Parameterization.BlockInformation blockInformation;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabInputConfig;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabOnOffController;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabOutputConfig;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabBoardConfig;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelInput;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelOutputConfig;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelOnOff;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelOnboardConfig;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInput1Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInput2Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings1;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTempInput1Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInputIntSettings1;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionCommonAlarmOutputSettings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionRelayOutputSettings1;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBuzzerSettings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings2;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInputIntSettings2;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionRelayOutputSettings2;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings3;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryinput3Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTempInput2Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings4;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryinput4Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryinput5Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryinput6Settings;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionOutputSource;
        private Parameterization.TBIO.Input1SettingsContainer input1SettingsContainer1;
        private Parameterization.TBIO.Input1SettingsContainer input1SettingsContainer2;
        private Parameterization.TBIO.BinaryInput3SettingsContainer binaryinput3SettingsContainer;
        private Parameterization.TBIO.Input1SettingsContainer tempInput1SettingsContainer;
        private Parameterization.TBIO.InputIntSettingsContainer inputIntSettingsContainer1;
        private Parameterization.TBIO.CommonAlarmOutputSettingsContainer commonAlarmOutputSettingsContainer;
        private Parameterization.TBIO.RelayOutputSettingsContainer relayOutputSettingsContainer1;
        private Parameterization.TBIO.BuzzerSettingsContainer buzzerSettingsContainer;
        private Parameterization.TBIO.OnOffSettingsContainer onOffSettingsContainer1;
        private Parameterization.TBIO.OnOffSettingsContainer onOffSettingsContainer2;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumCombobox1;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumCombobox2;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumCombobox17;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumCombobox27;
        private Parameterization.TBIO.InputIntSettingsContainer inputIntSettingsContainer2;
        private Parameterization.TBIO.RelayOutputSettingsContainer relayOutputSettingsContainer2;
        private Parameterization.TBIO.OnOffSettingsContainer onOffSettingsContainer3;
        private Parameterization.TBIO.Input1SettingsContainer tempInput2SettingsContainer;
        private Parameterization.TBIO.OnOffSettingsContainer onOffSettingsContainer4;
        private Parameterization.TBIO.BinaryInput3SettingsContainer binaryInput4SettingsContainer;
        private Parameterization.TBIO.BinaryInput3SettingsContainer binaryInput5SettingsContainer;
        private Parameterization.TBIO.BinaryInput3SettingsContainer binaryInput6SettingsContainer;
    }
}
