using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Rectangle = System.Drawing.Rectangle;
using BooleanSetting = PrireLin.Components.GUI.NativeControls.BooleanSetting;
using VerticalAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment;

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    public class Input1SettingsContainer : InputSettingsContainerBase
    {
        #region Controls
        private FloatTextbox floatHysteresis;
        private FloatTextbox floatLoLoOos;
        private FloatTextbox floatLoMr;
        private FloatTextbox floatHiMr;
        private FloatTextbox floatHiHiOos;
        private StringTextbox stringTextbox1;
        private FlagsCheckboxGroup flagsBinaryOptions;
        private FlagsCheckboxGroup flagsOptions;
        private BooleanCheckbox boolFdMrMap;
        private BooleanCheckbox boolFdOosMap;
        private EnumCombobox enumAnalogStatus;
        private FloatTextbox floatAnalogValue;
        private EnumCombobox enumBinaryStatus;
        private IntegerTextbox integerBinaryValue;
        private BooleanCheckbox boolPortInput;
        private EnumPicturebox enumBinaryErrorSC;
        private EnumPicturebox enumBinaryErrorLB;
        private EnumPicturebox enumAnalogError;
        private EnumPicturebox enumAnalogFdOosActive;
        private EnumPicturebox enumAnalogFdMrActive;
        private EnumCombobox enumUnit;
        private EnumPicturebox enumBinaryFdMrActive;
        private EnumPicturebox enumBinaryFdOosActive;
        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private DataPath _analogValueDataPath = DataPath.Empty;
        private DataPath _binaryValueDataPath = DataPath.Empty;
        private DataPath _binaryFdEnumDataPath = DataPath.Empty;

        public Input1SettingsContainer()
        {
            InitializeComponent();

            flagsBinaryOptions_ParameterStateChanged(this, new ParameterStateChangedEventArgs(false, false,
                false, false));
            integerBinaryValue_ParameterStateChanged(this, new ParameterStateChangedEventArgs(false, false,
                false, false));
            floatAnalogValue_ParameterStateChanged(this, new ParameterStateChangedEventArgs(false, false,
                false, false));
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.floatHysteresis = new FloatTextbox();
            this.floatLoLoOos = new FloatTextbox();
            this.floatLoMr = new FloatTextbox();
            this.floatHiMr = new FloatTextbox();
            this.floatHiHiOos = new FloatTextbox();
            this.flagsBinaryOptions = new FlagsCheckboxGroup();
            this.flagsOptions = new FlagsCheckboxGroup();
            this.boolFdMrMap = new BooleanCheckbox();
            this.boolFdOosMap = new BooleanCheckbox();
            this.stringTextbox1 = new StringTextbox();
            this.enumBinaryErrorSC = new EnumPicturebox();
            this.enumBinaryErrorLB = new EnumPicturebox();
            this.enumBinaryFdMrActive = new EnumPicturebox();
            this.enumBinaryFdOosActive = new EnumPicturebox();
            this.enumAnalogStatus = new EnumCombobox();
            this.floatAnalogValue = new FloatTextbox();
            this.enumBinaryStatus = new EnumCombobox();
            this.integerBinaryValue = new IntegerTextbox();
            this.boolPortInput = new BooleanCheckbox();
            this.enumAnalogError = new EnumPicturebox();
            this.enumAnalogFdOosActive = new EnumPicturebox();
            this.enumAnalogFdMrActive = new EnumPicturebox();
            this.enumUnit = new EnumCombobox();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            this.panelOnlineContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHysteresis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoLoOos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoMr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiMr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiHiOos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsBinaryOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFdMrMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFdOosMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryErrorSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryErrorLB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryFdMrActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryFdOosActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatAnalogValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerBinaryValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolPortInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogFdOosActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogFdMrActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOnlineContent
            // 
            this.panelOnlineContent.AutoSize = true;
            this.panelOnlineContent.Controls.Add(this.enumAnalogError);
            this.panelOnlineContent.Controls.Add(this.enumBinaryErrorSC);
            this.panelOnlineContent.Controls.Add(this.enumBinaryErrorLB);
            this.panelOnlineContent.Controls.Add(this.enumAnalogFdOosActive);
            this.panelOnlineContent.Controls.Add(this.enumAnalogFdMrActive);
            this.panelOnlineContent.Controls.Add(this.enumBinaryFdMrActive);
            this.panelOnlineContent.Controls.Add(this.enumBinaryFdOosActive);
            this.panelOnlineContent.Controls.Add(this.enumAnalogStatus);
            this.panelOnlineContent.Controls.Add(this.floatAnalogValue);
            this.panelOnlineContent.Controls.Add(this.enumBinaryStatus);
            this.panelOnlineContent.Controls.Add(this.integerBinaryValue);
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 298);
            this.panelOnlineContent.TabIndex = 12;
            // 
            // floatHysteresis
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHysteresis,true);
            this.floatHysteresis.AutoSize = true;
            this.floatHysteresis.BackColor = System.Drawing.SystemColors.Control;
            this.floatHysteresis.DataPath = new DataPath("HYSTERESIS");
            this.floatHysteresis.DataPathValid = true;
            this.floatHysteresis.Dock = DockStyle.Top;
            this.floatHysteresis.KeepSizeWhenNotSubscribed = true;
            this.floatHysteresis.Location = new Point(0, 263);
            this.floatHysteresis.Margin = new Padding(0, 0, 0, 8);
            this.floatHysteresis.Name = "floatHysteresis";
            this.floatHysteresis.TextboxOptions.Size = new Size(206, 20);
            this.floatHysteresis.RootPathProvider = this.settingsDataPathProvider;
            this.floatHysteresis.Size = new System.Drawing.Size(416, 20);
            this.floatHysteresis.TabIndex = 10;
            this.floatHysteresis.UnitSettings.Visible = true;
            this.floatHysteresis.UnitSettings.Width = 20;
            // 
            // floatLoLoOos
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatLoLoOos,true);
            this.floatLoLoOos.AutoSize = true;
            this.floatLoLoOos.BackColor = System.Drawing.SystemColors.Control;
            this.floatLoLoOos.DataPath = new DataPath("LO_LO_OOS");
            this.floatLoLoOos.DataPathValid = true;
            this.floatLoLoOos.Dock = DockStyle.Top;
            this.floatLoLoOos.KeepSizeWhenNotSubscribed = true;
            this.floatLoLoOos.Location = new Point(0, 235);
            this.floatLoLoOos.Margin = new Padding(0, 0, 0, 8);
            this.floatLoLoOos.Name = "floatLoLoOos";
            this.floatLoLoOos.TextboxOptions.Size = new Size(206, 20);
            this.floatLoLoOos.RootPathProvider = this.settingsDataPathProvider;
            this.floatLoLoOos.Size = new System.Drawing.Size(416, 20);
            this.floatLoLoOos.TabIndex = 9;
            this.floatLoLoOos.UnitSettings.Visible = true;
            this.floatLoLoOos.UnitSettings.Width = 20;
            // 
            // floatLoMr
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatLoMr,true);
            this.floatLoMr.AutoSize = true;
            this.floatLoMr.BackColor = System.Drawing.SystemColors.Control;
            this.floatLoMr.DataPath = new DataPath("LO_MR");
            this.floatLoMr.DataPathValid = true;
            this.floatLoMr.Dock = DockStyle.Top;
            this.floatLoMr.KeepSizeWhenNotSubscribed = true;
            this.floatLoMr.Location = new Point(0, 207);
            this.floatLoMr.Margin = new Padding(0, 0, 0, 8);
            this.floatLoMr.Name = "floatLoMr";
            this.floatLoMr.TextboxOptions.Size = new Size(206, 20);
            this.floatLoMr.RootPathProvider = this.settingsDataPathProvider;
            this.floatLoMr.Size = new System.Drawing.Size(416, 20);
            this.floatLoMr.TabIndex = 8;
            this.floatLoMr.UnitSettings.Visible = true;
            this.floatLoMr.UnitSettings.Width = 20;
            // 
            // floatHiMr
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHiMr,true);
            this.floatHiMr.AutoSize = true;
            this.floatHiMr.BackColor = System.Drawing.SystemColors.Control;
            this.floatHiMr.DataPath = new DataPath("HI_MR");
            this.floatHiMr.DataPathValid = true;
            this.floatHiMr.Dock = DockStyle.Top;
            this.floatHiMr.KeepSizeWhenNotSubscribed = true;
            this.floatHiMr.Location = new Point(0, 179);
            this.floatHiMr.Margin = new Padding(0, 0, 0, 8);
            this.floatHiMr.Name = "floatHiMr";
            this.floatHiMr.TextboxOptions.Size = new Size(206, 20);
            this.floatHiMr.RootPathProvider = this.settingsDataPathProvider;
            this.floatHiMr.Size = new System.Drawing.Size(416, 20);
            this.floatHiMr.TabIndex = 7;
            this.floatHiMr.UnitSettings.Visible = true;
            this.floatHiMr.UnitSettings.Width = 20;
            // 
            // floatHiHiOos
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHiHiOos,true);
            this.floatHiHiOos.AutoSize = true;
            this.floatHiHiOos.BackColor = System.Drawing.SystemColors.Control;
            this.floatHiHiOos.DataPath = new DataPath("HI_HI_OOS");
            this.floatHiHiOos.DataPathValid = true;
            this.floatHiHiOos.Dock = DockStyle.Top;
            this.floatHiHiOos.KeepSizeWhenNotSubscribed = true;
            this.floatHiHiOos.Location = new Point(0, 151);
            this.floatHiHiOos.Margin = new Padding(0, 0, 0, 8);
            this.floatHiHiOos.Name = "floatHiHiOos";
            this.floatHiHiOos.TextboxOptions.Size = new Size(206, 20);
            this.floatHiHiOos.RootPathProvider = this.settingsDataPathProvider;
            this.floatHiHiOos.Size = new System.Drawing.Size(416, 20);
            this.floatHiHiOos.TabIndex = 6;
            this.floatHiHiOos.UnitSettings.Visible = true;
            this.floatHiHiOos.UnitSettings.Width = 20;
            // 
            // flagsBinaryOptions
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsBinaryOptions,true);
            this.flagsBinaryOptions.AutoSize = true;
            this.flagsBinaryOptions.DataPath = new DataPath("BINARYOPTIONS");
            this.flagsBinaryOptions.DataPathValid = true;
            this.flagsBinaryOptions.Dock = DockStyle.Top;
            this.flagsBinaryOptions.GroupOptions.Size = new Size(234, 0);
            this.flagsBinaryOptions.LineAlignment = VerticalAlignment.Top;
            this.flagsBinaryOptions.Location = new Point(0, 77);
            this.flagsBinaryOptions.Margin = new Padding(0, 0, 0, 8);
            this.flagsBinaryOptions.Name = "flagsBinaryOptions";
            this.flagsBinaryOptions.RootPathProvider = this.settingsDataPathProvider;
            this.flagsBinaryOptions.Size = new System.Drawing.Size(416, 16);
            this.flagsBinaryOptions.TabIndex = 3;
            this.flagsBinaryOptions.ParameterStateChanged += new ParameterStateChangedEventHandler(this.flagsBinaryOptions_ParameterStateChanged);
            // 
            // flagsOptions
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsOptions,true);
            this.flagsOptions.AutoSize = true;
            this.flagsOptions.DataPath = new DataPath("OPTIONS");
            this.flagsOptions.DataPathValid = true;
            this.flagsOptions.Dock = DockStyle.Top;
            this.flagsOptions.GroupOptions.Size = new Size(234, 0);
            this.flagsOptions.KeepSizeWhenNotSubscribed = true;
            this.flagsOptions.LineAlignment = VerticalAlignment.Top;
            this.flagsOptions.Location = new Point(0, 53);
            this.flagsOptions.Margin = new Padding(0, 0, 0, 8);
            this.flagsOptions.Name = "flagsOptions";
            this.flagsOptions.RootPathProvider = this.settingsDataPathProvider;
            this.flagsOptions.Size = new System.Drawing.Size(416, 16);
            this.flagsOptions.TabIndex = 2;
            // 
            // boolFdMrMap
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolFdMrMap,true);
            this.boolFdMrMap.AutoSize = true;
            this.boolFdMrMap.CheckboxOptions.FixedText = "Enable";
            this.boolFdMrMap.CheckboxOptions.Size = new Size(234, 17);
            this.boolFdMrMap.CheckboxOptions.Text = CaptionStyle.Static;
            this.boolFdMrMap.Dock = DockStyle.Top;
            this.boolFdMrMap.KeepSizeWhenNotSubscribed = true;
            this.boolFdMrMap.LabelSettings.FixedText = "FD MR Map";
            this.boolFdMrMap.LabelSettings.Text = LabelText.Static;
            this.boolFdMrMap.Location = new Point(0, 126);
            this.boolFdMrMap.Margin = new Padding(0, 0, 0, 8);
            this.boolFdMrMap.Name = "boolFdMrMap";
            this.boolFdMrMap.RootPathProvider = this;
            this.boolFdMrMap.Size = new System.Drawing.Size(416, 17);
            this.boolFdMrMap.TabIndex = 5;
            // 
            // boolFdOosMap
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolFdOosMap,true);
            this.boolFdOosMap.AutoSize = true;
            this.boolFdOosMap.CheckboxOptions.FixedText = "Enable";
            this.boolFdOosMap.CheckboxOptions.Size = new Size(234, 17);
            this.boolFdOosMap.CheckboxOptions.Text = CaptionStyle.Static;
            this.boolFdOosMap.Dock = DockStyle.Top;
            this.boolFdOosMap.KeepSizeWhenNotSubscribed = true;
            this.boolFdOosMap.LabelSettings.FixedText = "FD OOS Map";
            this.boolFdOosMap.LabelSettings.Text = LabelText.Static;
            this.boolFdOosMap.Location = new Point(0, 101);
            this.boolFdOosMap.Margin = new Padding(0, 0, 0, 8);
            this.boolFdOosMap.Name = "boolFdOosMap";
            this.boolFdOosMap.RootPathProvider = this;
            this.boolFdOosMap.Size = new System.Drawing.Size(416, 17);
            this.boolFdOosMap.TabIndex = 4;
            // 
            // stringTextbox1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextbox1,true);
            this.stringTextbox1.AutoSize = true;
            this.stringTextbox1.DataPath = new DataPath("TAG");
            this.stringTextbox1.DataPathValid = true;
            this.stringTextbox1.Dock = DockStyle.Top;
            this.stringTextbox1.KeepSizeWhenNotSubscribed = true;
            this.stringTextbox1.Location = new Point(0, 0);
            this.stringTextbox1.Margin = new Padding(0, 0, 0, 8);
            this.stringTextbox1.Name = "stringTextbox1";
            this.stringTextbox1.TextboxOptions.Size = new Size(234, 20);
            this.stringTextbox1.RootPathProvider = this.settingsDataPathProvider;
            this.stringTextbox1.Size = new System.Drawing.Size(416, 20);
            this.stringTextbox1.TabIndex = 0;
            // 
            // enumBinaryErrorSC
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryErrorSC,true);
            this.enumBinaryErrorSC.AutoSize = true;
            this.enumBinaryErrorSC.DataPathValid = true;
            this.enumBinaryErrorSC.Dock = DockStyle.Top;
            this.enumBinaryErrorSC.KeepSizeWhenNotSubscribed = true;
            this.enumBinaryErrorSC.LabelSettings.FixedText = "SC";
            this.enumBinaryErrorSC.LabelSettings.Text = LabelText.Static;
            this.enumBinaryErrorSC.LabelSettings.Width = 180;
            this.enumBinaryErrorSC.Location = new Point(8, 250);
            this.enumBinaryErrorSC.Margin = new Padding(0, 0, 0, 8);
            this.enumBinaryErrorSC.Name = "enumBinaryErrorSC";
            this.enumBinaryErrorSC.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumBinaryErrorSC.RootPathProvider = this.panelOnlineContent;
            this.enumBinaryErrorSC.Size = new System.Drawing.Size(248, 16);
            this.enumBinaryErrorSC.TabIndex = 9;
            // 
            // enumBinaryErrorLB
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryErrorLB,true);
            this.enumBinaryErrorLB.AutoSize = true;
            this.enumBinaryErrorLB.DataPathValid = true;
            this.enumBinaryErrorLB.Dock = DockStyle.Top;
            this.enumBinaryErrorLB.KeepSizeWhenNotSubscribed = true;
            this.enumBinaryErrorLB.LabelSettings.FixedText = "LB";
            this.enumBinaryErrorLB.LabelSettings.Text = LabelText.Static;
            this.enumBinaryErrorLB.LabelSettings.Width = 180;
            this.enumBinaryErrorLB.Location = new Point(8, 226);
            this.enumBinaryErrorLB.Margin = new Padding(0, 0, 0, 8);
            this.enumBinaryErrorLB.Name = "enumBinaryErrorLB";
            this.enumBinaryErrorLB.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumBinaryErrorLB.RootPathProvider = this.panelOnlineContent;
            this.enumBinaryErrorLB.Size = new System.Drawing.Size(248, 16);
            this.enumBinaryErrorLB.TabIndex = 8;
            // 
            // enumBinaryFdMrActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryFdMrActive,true);
            this.enumBinaryFdMrActive.AutoSize = true;
            this.enumBinaryFdMrActive.DataPathValid = true;
            this.enumBinaryFdMrActive.Dock = DockStyle.Top;
            this.enumBinaryFdMrActive.KeepSizeWhenNotSubscribed = true;
            this.enumBinaryFdMrActive.LabelSettings.FixedText = "FD MR Active";
            this.enumBinaryFdMrActive.LabelSettings.Text = LabelText.Static;
            this.enumBinaryFdMrActive.LabelSettings.Width = 180;
            this.enumBinaryFdMrActive.Location = new Point(8, 138);
            this.enumBinaryFdMrActive.Margin = new Padding(0, 0, 0, 8);
            this.enumBinaryFdMrActive.Name = "enumBinaryFdMrActive";
            this.enumBinaryFdMrActive.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumBinaryFdMrActive.RootPathProvider = this.panelOnlineContent;
            this.enumBinaryFdMrActive.Size = new System.Drawing.Size(248, 16);
            this.enumBinaryFdMrActive.TabIndex = 5;
            // 
            // enumBinaryFdOosActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryFdOosActive,true);
            this.enumBinaryFdOosActive.AutoSize = true;
            this.enumBinaryFdOosActive.DataPathValid = true;
            this.enumBinaryFdOosActive.Dock = DockStyle.Top;
            this.enumBinaryFdOosActive.KeepSizeWhenNotSubscribed = true;
            this.enumBinaryFdOosActive.LabelSettings.FixedText = "FD OOS Active";
            this.enumBinaryFdOosActive.LabelSettings.Text = LabelText.Static;
            this.enumBinaryFdOosActive.LabelSettings.Width = 180;
            this.enumBinaryFdOosActive.Location = new Point(8, 114);
            this.enumBinaryFdOosActive.Margin = new Padding(0, 0, 0, 8);
            this.enumBinaryFdOosActive.Name = "enumBinaryFdOosActive";
            this.enumBinaryFdOosActive.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumBinaryFdOosActive.RootPathProvider = this.panelOnlineContent;
            this.enumBinaryFdOosActive.Size = new System.Drawing.Size(248, 16);
            this.enumBinaryFdOosActive.TabIndex = 4;
            // 
            // enumAnalogStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumAnalogStatus,true);
            this.enumAnalogStatus.AutoSize = true;
            this.enumAnalogStatus.ComboboxOptions.Size = new Size(224, 21);
            this.enumAnalogStatus.DataPathValid = true;
            this.enumAnalogStatus.Dock = DockStyle.Top;
            this.enumAnalogStatus.LabelSettings.Visible = false;
            this.enumAnalogStatus.Location = new Point(8, 85);
            this.enumAnalogStatus.Margin = new Padding(0, 0, 0, 8);
            this.enumAnalogStatus.Name = "enumAnalogStatus";
            this.enumAnalogStatus.RootPathProvider = this.panelOnlineContent;
            this.enumAnalogStatus.Size = new System.Drawing.Size(248, 21);
            this.enumAnalogStatus.TabIndex = 3;
            // 
            // floatAnalogValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatAnalogValue,true);
            this.floatAnalogValue.AutoSize = true;
            this.floatAnalogValue.DataPathValid = true;
            this.floatAnalogValue.Dock = DockStyle.Top;
            this.floatAnalogValue.LabelSettings.Width = 130;
            this.floatAnalogValue.Location = new Point(8, 57);
            this.floatAnalogValue.Margin = new Padding(0, 0, 0, 8);
            this.floatAnalogValue.Name = "floatAnalogValue";
            this.floatAnalogValue.TextboxOptions.Size = new Size(58, 20);
            this.floatAnalogValue.RootPathProvider = this.panelOnlineContent;
            this.floatAnalogValue.Size = new System.Drawing.Size(248, 20);
            this.floatAnalogValue.TabIndex = 2;
            this.floatAnalogValue.UnitSettings.Visible = true;
            this.floatAnalogValue.UnitSettings.Width = 20;
            this.floatAnalogValue.ParameterStateChanged += new ParameterStateChangedEventHandler(this.floatAnalogValue_ParameterStateChanged);
            // 
            // enumBinaryStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBinaryStatus,true);
            this.enumBinaryStatus.AutoSize = true;
            this.enumBinaryStatus.ComboboxOptions.Size = new Size(224, 21);
            this.enumBinaryStatus.DataPathValid = true;
            this.enumBinaryStatus.Dock = DockStyle.Top;
            this.enumBinaryStatus.LabelSettings.Visible = false;
            this.enumBinaryStatus.Location = new Point(8, 28);
            this.enumBinaryStatus.Margin = new Padding(0, 0, 0, 8);
            this.enumBinaryStatus.Name = "enumBinaryStatus";
            this.enumBinaryStatus.RootPathProvider = this.panelOnlineContent;
            this.enumBinaryStatus.Size = new System.Drawing.Size(248, 21);
            this.enumBinaryStatus.TabIndex = 1;
            // 
            // integerBinaryValue
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerBinaryValue,true);
            this.integerBinaryValue.AutoSize = true;
            this.integerBinaryValue.DataPathValid = true;
            this.integerBinaryValue.Dock = DockStyle.Top;
            this.integerBinaryValue.LabelSettings.Width = 130;
            this.integerBinaryValue.Location = new Point(8, 0);
            this.integerBinaryValue.Margin = new Padding(0, 0, 0, 8);
            this.integerBinaryValue.Name = "integerBinaryValue";
            this.integerBinaryValue.TextboxOptions.Size = new Size(86, 20);
            this.integerBinaryValue.RootPathProvider = this.panelOnlineContent;
            this.integerBinaryValue.Size = new System.Drawing.Size(248, 20);
            this.integerBinaryValue.TabIndex = 0;
            this.integerBinaryValue.ParameterStateChanged += new ParameterStateChangedEventHandler(this.integerBinaryValue_ParameterStateChanged);
            // 
            // boolPortInput
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.boolPortInput,true);
            this.boolPortInput.AutoSize = true;
            this.boolPortInput.CheckboxOptions.FixedText = "Enable";
            this.boolPortInput.CheckboxOptions.Size = new Size(234, 17);
            this.boolPortInput.CheckboxOptions.Text = CaptionStyle.Static;
            this.boolPortInput.DataPath = new DataPath("PORT_USAGE");
            this.boolPortInput.DataPathValid = true;
            this.boolPortInput.Dock = DockStyle.Top;
            this.boolPortInput.KeepSizeWhenNotSubscribed = true;
            this.boolPortInput.Location = new Point(0, 28);
            this.boolPortInput.Margin = new Padding(0, 0, 0, 8);
            this.boolPortInput.Name = "boolPortInput";
            this.boolPortInput.RootPathProvider = this.settingsDataPathProvider;
            this.boolPortInput.Size = new System.Drawing.Size(416, 17);
            this.boolPortInput.TabIndex = 1;
            // 
            // enumAnalogError
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumAnalogError,true);
            this.enumAnalogError.AutoSize = true;
            this.enumAnalogError.DataPathValid = true;
            this.enumAnalogError.Dock = DockStyle.Top;
            this.enumAnalogError.KeepSizeWhenNotSubscribed = true;
            this.enumAnalogError.LabelSettings.FixedText = "Connection Error";
            this.enumAnalogError.LabelSettings.Text = LabelText.Static;
            this.enumAnalogError.LabelSettings.Width = 180;
            this.enumAnalogError.Location = new Point(8, 274);
            this.enumAnalogError.Margin = new Padding(0, 0, 0, 8);
            this.enumAnalogError.Name = "enumAnalogError";
            this.enumAnalogError.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumAnalogError.RootPathProvider = this.panelOnlineContent;
            this.enumAnalogError.Size = new System.Drawing.Size(248, 16);
            this.enumAnalogError.TabIndex = 10;
            // 
            // enumAnalogFdOosActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumAnalogFdOosActive,true);
            this.enumAnalogFdOosActive.AutoSize = true;
            this.enumAnalogFdOosActive.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.enumAnalogFdOosActive.DataPathValid = true;
            this.enumAnalogFdOosActive.Dock = DockStyle.Top;
            this.enumAnalogFdOosActive.KeepSizeWhenNotSubscribed = true;
            this.enumAnalogFdOosActive.LabelSettings.FixedText = "FD MR Active";
            this.enumAnalogFdOosActive.LabelSettings.Text = LabelText.Static;
            this.enumAnalogFdOosActive.LabelSettings.Width = 180;
            this.enumAnalogFdOosActive.Location = new Point(8, 194);
            this.enumAnalogFdOosActive.Margin = new Padding(0, 0, 0, 8);
            this.enumAnalogFdOosActive.Name = "enumAnalogFdOosActive";
            this.enumAnalogFdOosActive.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumAnalogFdOosActive.RootPathProvider = this.panelOnlineContent;
            this.enumAnalogFdOosActive.Size = new System.Drawing.Size(248, 24);
            this.enumAnalogFdOosActive.TabIndex = 7;
            this.enumAnalogFdOosActive.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            // 
            // enumAnalogFdMrActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumAnalogFdMrActive,true);
            this.enumAnalogFdMrActive.AutoSize = true;
            this.enumAnalogFdMrActive.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.enumAnalogFdMrActive.DataPathValid = true;
            this.enumAnalogFdMrActive.Dock = DockStyle.Top;
            this.enumAnalogFdMrActive.KeepSizeWhenNotSubscribed = true;
            this.enumAnalogFdMrActive.LabelSettings.FixedText = "FD OOS Active";
            this.enumAnalogFdMrActive.LabelSettings.Text = LabelText.Static;
            this.enumAnalogFdMrActive.LabelSettings.Width = 180;
            this.enumAnalogFdMrActive.Location = new Point(8, 162);
            this.enumAnalogFdMrActive.Margin = new Padding(0, 0, 0, 8);
            this.enumAnalogFdMrActive.Name = "enumAnalogFdMrActive";
            this.enumAnalogFdMrActive.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumAnalogFdMrActive.RootPathProvider = this.panelOnlineContent;
            this.enumAnalogFdMrActive.Size = new System.Drawing.Size(248, 24);
            this.enumAnalogFdMrActive.TabIndex = 6;
            this.enumAnalogFdMrActive.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            // 
            // enumUnit
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumUnit,true);
            this.enumUnit.AutoSize = true;
            this.enumUnit.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.enumUnit.BackColor = System.Drawing.SystemColors.Control;
            this.enumUnit.ComboboxOptions.Size = new Size(234, 21);
            this.enumUnit.DataPath = new DataPath("UNIT");
            this.enumUnit.Dock = DockStyle.Top;
            this.enumUnit.KeepSizeWhenNotSubscribed = true;
            this.enumUnit.Location = new Point(0, 291);
            this.enumUnit.Margin = new Padding(0, 0, 0, 8);
            this.enumUnit.Name = "enumUnit";
            this.enumUnit.RootPathProvider = this.settingsDataPathProvider;
            this.enumUnit.Size = new System.Drawing.Size(416, 29);
            this.enumUnit.TabIndex = 11;
            this.enumUnit.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            // 
            // Input1SettingsContainer
            // 
            this.Controls.Add(this.enumUnit);
            this.Controls.Add(this.floatHysteresis);
            this.Controls.Add(this.floatLoLoOos);
            this.Controls.Add(this.floatLoMr);
            this.Controls.Add(this.floatHiMr);
            this.Controls.Add(this.floatHiHiOos);
            this.Controls.Add(this.boolFdMrMap);
            this.Controls.Add(this.boolFdOosMap);
            this.Controls.Add(this.flagsBinaryOptions);
            this.Controls.Add(this.flagsOptions);
            this.Controls.Add(this.boolPortInput);
            this.Controls.Add(this.stringTextbox1);
            this.Name = "Input1SettingsContainer";
            this.Controls.SetChildIndex(this.stringTextbox1, 0);
            this.Controls.SetChildIndex(this.boolPortInput, 0);
            this.Controls.SetChildIndex(this.flagsOptions, 0);
            this.Controls.SetChildIndex(this.flagsBinaryOptions, 0);
            this.Controls.SetChildIndex(this.boolFdOosMap, 0);
            this.Controls.SetChildIndex(this.boolFdMrMap, 0);
            this.Controls.SetChildIndex(this.floatHiHiOos, 0);
            this.Controls.SetChildIndex(this.floatHiMr, 0);
            this.Controls.SetChildIndex(this.floatLoMr, 0);
            this.Controls.SetChildIndex(this.floatLoLoOos, 0);
            this.Controls.SetChildIndex(this.floatHysteresis, 0);
            this.Controls.SetChildIndex(this.enumUnit, 0);
            this.Controls.SetChildIndex(this.panelOnlineContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).EndInit();
            this.panelOnlineContent.ResumeLayout(false);
            this.panelOnlineContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHysteresis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoLoOos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoMr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiMr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiHiOos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsBinaryOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFdMrMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFdOosMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextbox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryErrorSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryErrorLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryFdMrActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryFdOosActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatAnalogValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBinaryStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerBinaryValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolPortInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogFdOosActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogFdMrActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Properties
        [Category("InputSettings")]
        public DataPath BinaryValueDataPath
        {
            get
            {
                return _binaryValueDataPath;
            }
            set
            {
                _binaryValueDataPath = value;

                integerBinaryValue.DataPath = _binaryValueDataPath.Append(new
                    DataPath("Value"));
                enumBinaryStatus.DataPath = _binaryValueDataPath.Append(new
                    DataPath("Status"));
                enumBinaryFdMrActive.DataPath = _binaryValueDataPath.Append(new
                    DataPath("MRActive"));
                enumBinaryFdOosActive.DataPath = _binaryValueDataPath.Append(new
                    DataPath("OOSActive"));
                enumBinaryErrorLB.DataPath = _binaryValueDataPath.Append(new
                    DataPath("LBActive"));
                enumBinaryErrorSC.DataPath = _binaryValueDataPath.Append(new
                    DataPath("SCActive"));
            }
        }
        private bool ShouldSerializeBinaryValueDataPath()
        {
            return (_binaryValueDataPath.Length > 0);
        }
        private void ResetBinaryValueDataPath()
        {
            BinaryValueDataPath = DataPath.Empty;
        }

        [Category("InputSettings")]
        public DataPath AnalogValueDataPath
        {
            get
            {
                return _analogValueDataPath;
            }
            set
            {
                _analogValueDataPath = value;

                floatAnalogValue.DataPath = _analogValueDataPath.Append(new
                    DataPath("Value"));
                enumAnalogStatus.DataPath = _analogValueDataPath.Append(new
                    DataPath("Status"));
                enumAnalogFdMrActive.DataPath = _analogValueDataPath.Append(new
                    DataPath("MRActive"));
                enumAnalogFdOosActive.DataPath = _analogValueDataPath.Append(new
                    DataPath("OOSActive"));
                enumAnalogError.DataPath = _analogValueDataPath.Append(new
                    DataPath("ConnectionError"));
            }
        }
        private bool ShouldSerializeAnalogValueDataPath()
        {
            return (AnalogValueDataPath.Length > 0);
        }
        private void ResetAnalogValueDataPath()
        {
            AnalogValueDataPath = DataPath.Empty;
        }

        [Category("InputSettings")]
        public DataPath BinaryFdEnumDataPath
        {
            get
            {
                return _binaryFdEnumDataPath;
            }
            set
            {
                _binaryFdEnumDataPath = value;

                boolFdMrMap.DataPath = new DataPath("FD_BINARY_MR_MAP").Append
                    (_binaryFdEnumDataPath);
                boolFdOosMap.DataPath = new DataPath("FD_BINARY_OOS_MAP").Append
                    (_binaryFdEnumDataPath);
            }
        }
        private bool ShouldSerializeBinaryFdEnumDataPath()
        {
            return (BinaryFdEnumDataPath.Length > 0);
        }
        private void ResetBinaryFdEnumDataPath()
        {
            BinaryFdEnumDataPath = DataPath.Empty;
        }

        [Category("InputSettings")]
        [DefaultValue(false)]
        public bool FdMrMapDataPathValid
        {
            get
            {
                return boolFdMrMap.DataPathValid;
            }
            set
            {
                boolFdMrMap.DataPathValid = value;
            }
        }

        [Category("InputSettings")]
        [DefaultValue(false)]
        public bool FdOosMapDataPathValid
        {
            get
            {
                return boolFdOosMap.DataPathValid;
            }
            set
            {
                boolFdOosMap.DataPathValid = value;
            }
        }

        [Category("InputSettings")]
        [DefaultValue(0xFFFFFFFFL)]
        public long OptionsMask
        {
            get
            {
                return flagsOptions.Mask;
            }
            set
            {
                flagsOptions.Mask = value;
            }
        }

        [Category("InputSettings")]
        [DefaultValue(true)]
        public bool OptionsDataPathValid
        {
            get
            {
                return flagsOptions.DataPathValid;
            }
            set
            {
                flagsOptions.DataPathValid = value;
            }
        }

        [Category("InputSettings")]
        [DefaultValue(BooleanSetting.True)]
        public BooleanSetting OptionsVisiblePreset
        {
            get
            {
                return flagsOptions.VisiblePreset;
            }
            set
            {
                flagsOptions.VisiblePreset = value;
            }
        }

        [Category("InputSettings")]
        [DefaultValue(false)]
        public bool UnitDataPathValid
        {
            get
            {
                return enumUnit.DataPathValid;
            }
            set
            {
                enumUnit.DataPathValid = value;
            }
        }

        [Category("InputSettings")]
        [DefaultValue(BooleanSetting.False)]
        public BooleanSetting UnitVisiblePreset
        {
            get
            {
                return enumUnit.VisiblePreset;
            }
            set
            {
                enumUnit.VisiblePreset = value;
            }
        }
        #endregion

        #region Event Handlers

        protected override void OnInitialize()
        {
            base.OnInitialize();

            enumBinaryFdOosActive.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.FdOosActive.Label", // Name of the string within the string resource
                "5b1efd37-53e3-464f-b55f-a81325da2b4e", // unique ID
                "FD_OOS_ACTIVE",                        // default value
                "Input1SettingsContainer: Label of the status FD_MR_ACTIVE for BINARY_INPUT");    // description text

            enumBinaryFdMrActive.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.FdMrActive.Label", // Name of the string within the string resource
                "2413c77e-73f1-4fe5-8a2e-bbcf9b3aaf29", // unique ID
                "FD_MR_ACTIVE",                        // default value
                "Input1SettingsContainer: Label of the status FD_MR_ACTIVE for BINARY_INPUT");    // description text

            enumAnalogFdOosActive.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.FdOosActive.Label", // Name of the string within the string resource
                "4a9558ec-64d1-4214-98ab-b5fb1f27bc8a", // unique ID
                "FD_OOS_ACTIVE",                        // default value
                "Input1SettingsContainer: Label of the status FD_MR_ACTIVE for FREQ/TEMP_INPUT");    // description text

            enumAnalogFdMrActive.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.FdMrActive.Label", // Name of the string within the string resource
                "f78825da-47d2-4dbc-a5b5-d0c1cad929fe", // unique ID
                "FD_MR_ACTIVE",                        // default value
                "Input1SettingsContainer: Label of the status FD_MR_ACTIVE for FREQ/TEMP_INPUT");    // description text

            boolFdOosMap.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.FdBinaryOosMap.Label", // Name of the string within the string resource
                "51e9df5b-9d35-4384-aba1-244f1bc3095f", // unique ID
                "FD_BINARY_OOS_MAP",                        // default value
                "Input1SettingsContainer: Label of the checkbox FD_BINARY_OOS_MAP");    // description text

            boolFdOosMap.CheckboxOptions.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "Checkboxtext.Enable", // Name of the string within the string resource
                "bae2e359-085a-4e27-9bf6-85f5bf5dc3c5", // unique ID
                "Enable",                        // default value
                "Input1SettingsContainer: Checkbox text of the FD_BINARY_OOS_MAP");    // description text

            boolFdMrMap.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.FdBinaryMrMap.Label", // Name of the string within the string resource
                "d5c9cf32-f4ff-461e-8521-f64c873da033", // unique ID
                "FD_BINARY_MR_MAP",                        // default value
                "Input1SettingsContainer: Label of the checkbox FD_MR_ACTIVE");    // description text

            boolFdMrMap.CheckboxOptions.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "Checkboxtext.Enable", // Name of the string within the string resource
                "40038061-3599-4663-97d8-cc73430494c1", // unique ID
                "Enable",                        // default value
                "Input1SettingsContainer: Checkbox text of the FD_MR_ACTIVE");    // description text

            enumBinaryErrorLB.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.ErrorLB.Label", // Name of the string within the string resource
                "e57ae604-c77d-4865-815f-3a6dbc9b2a94", // unique ID
                "Lead break",                        // default value
                "Input1SettingsContainer: Label of the status ErrorLB for BINARY_INPUT");    // description text

            enumBinaryErrorSC.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.ErrorSC.Label", // Name of the string within the string resource
                "c4b3b69b-0892-40c0-a888-baf5fec098c0", // unique ID
                "Shortcircuit",                        // default value
                "Input1SettingsContainer: Label of the status ErrorSC for BINARY_INPUT");    // description text

            enumAnalogError.LabelSettings.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "TBIO.InputSettingsContainer.AnalogError.Label", // Name of the string within the string resource
                "03ed90ef-25f4-4834-b0a5-14c556586043", // unique ID
                "Connection error",                        // default value
                "Input1SettingsContainer: Label of the status Connection Error for FREQ/TEMP_INPUT");    // description text

            boolPortInput.CheckboxOptions.FixedText = ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings", // Name of the string resource
                "Checkboxtext.Enable", // Name of the string within the string resource
                "928b2f2d-f777-48f8-8aa6-9d05ccbdbfe9", // unique ID
                "Enable",                        // default value
                "Input1SettingsContainer: Checkbox text of the FREQ_INPUT/TEMP_INPUT");    // description text

        }

        private void flagsBinaryOptions_ParameterStateChanged(object sender, ParameterStateChangedEventArgs e)
        {
            this.SuspendLayout();
            
            boolFdMrMap.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);
            boolFdOosMap.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);

            this.ResumeLayout();
        }

        private void integerBinaryValue_ParameterStateChanged(object sender, ParameterStateChangedEventArgs e)
        {
            panelOnlineContent.SuspendLayout();

            enumBinaryFdMrActive.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);
            enumBinaryFdOosActive.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);
            enumBinaryErrorLB.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);
            enumBinaryErrorSC.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);

            enumBinaryFdMrActive.DataPathValid = e.Visible;
            enumBinaryFdOosActive.DataPathValid = e.Visible;
            enumBinaryErrorLB.DataPathValid = e.Visible;
            enumBinaryErrorSC.DataPathValid = e.Visible;

            panelOnlineContent.ResumeLayout();
        }

        private void floatAnalogValue_ParameterStateChanged(object sender, ParameterStateChangedEventArgs e)
        {
            panelOnlineContent.SuspendLayout();

            enumAnalogFdMrActive.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);
            enumAnalogFdOosActive.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);
            enumAnalogError.VisiblePreset = (e.Visible ? BooleanSetting.True : BooleanSetting.False);

            enumAnalogFdMrActive.DataPathValid = e.Visible;
            enumAnalogFdOosActive.DataPathValid = e.Visible;
            enumAnalogError.DataPathValid = e.Visible;
            panelOnlineContent.ResumeLayout();
        }
        #endregion
    }
}
