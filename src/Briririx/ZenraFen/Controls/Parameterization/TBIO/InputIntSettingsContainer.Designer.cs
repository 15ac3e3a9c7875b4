namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.StandardControls;
    using System.Windows.Forms;

    /// <summary>
    /// Container, containing the controls to set input parameters.
    /// </summary>
    public partial class InputIntSettingsContainer
    {
        #region Controls

        /// <summary>
        /// Combobox, choose unit.
        /// </summary>
        private EnumCombobox enumUnit;

        /// <summary>
        /// Floattextbox for inputting HYSTERESIS.
        /// </summary>
        private FloatTextbox floatHysteresis;

        /// <summary>
        /// Floattextbox for inputting LO_LO_OOS.
        /// </summary>
        private FloatTextbox floatLoLoOos;

        /// <summary>
        /// Floattextbox for inputting LO_MR.
        /// </summary>
        private FloatTextbox floatLoMr;

        /// <summary>
        /// Floattextbox for inputting HI_MR.
        /// </summary>
        private FloatTextbox floatHiMr;

        /// <summary>
        /// Floattextbox for inputting HI_HI_OOS.
        /// </summary>
        private FloatTextbox floatHiHiOos;

        /// <summary>
        /// Picturebox for showing status of FD_MR_ACTIVE.
        /// </summary>
        private EnumPicturebox enumFdMrActive;

        /// <summary>
        /// Picturebox for showing status of FD_OOS_ACTIVE.
        /// </summary>
        private EnumPicturebox enumFdOosActive;

        /// <summary>
        /// Combobox for showing status of value.
        /// </summary>
        private EnumCombobox enumAnalogStatus;

        /// <summary>
        /// Floattextbox for showing value.
        /// </summary>
        private FloatTextbox floatAnalogValue;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the data path validity of unit element of the
        /// <see cref="InputIntSettingsContainer"/>.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("InputSettings")]
        public bool UnitDataPathValid
        {
            get
            {
                return this.enumUnit.DataPathValid;
            }
            set
            {
                this.enumUnit.DataPathValid = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible preset of unit element of the <see cref="InputIntSettingsContainer"/>.
        /// </summary>
        [System.ComponentModel.DefaultValue(BooleanSetting.Undefined)]
        [System.ComponentModel.Category("InputSettings")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(
            System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public BooleanSetting UnitVisiblePreset
        {
            get
            {
                return this.enumUnit.VisiblePreset;
            }
            set
            {
                this.enumUnit.VisiblePreset = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the <see cref="InputIntSettingsContainer"/>.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.enumFdOosActive.LabelSettings.FixedText = this.ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings",
                "TBIO.InputSettingsContainer.FdOosActive.Label",
                "b7010292-ef63-46fb-8153-2d21005ee386",
                "FD_OOS_ACTIVE",
                "Label of the status FD_MR_ACTIVE");

            this.enumFdMrActive.LabelSettings.FixedText = this.ResourceManager.GetString(
                "Briririx.ZenraFen.Controls.Strings",
                "TBIO.InputSettingsContainer.FdMrActive.Label",
                "eb1cf573-72c6-4fe6-90e2-a4c49b317167",
                "FD_MR_ACTIVE",
                "Label of the status FD_MR_ACTIVE");
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.enumUnit = new EnumCombobox();
            this.floatHysteresis = new FloatTextbox();
            this.floatLoLoOos = new FloatTextbox();
            this.floatLoMr = new FloatTextbox();
            this.floatHiMr = new FloatTextbox();
            this.floatHiHiOos = new FloatTextbox();
            this.enumFdMrActive = new EnumPicturebox();
            this.enumFdOosActive = new EnumPicturebox();
            this.enumAnalogStatus = new EnumCombobox();
            this.floatAnalogValue = new FloatTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnlineContent)).BeginInit();
            this.panelOnlineContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataPathProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHysteresis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoLoOos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoMr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiMr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiHiOos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumFdMrActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumFdOosActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatAnalogValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // panelOnlineContent
            //
            this.panelOnlineContent.AutoSize = true;
            this.panelOnlineContent.Controls.Add(this.enumFdMrActive);
            this.panelOnlineContent.Controls.Add(this.enumFdOosActive);
            this.panelOnlineContent.Controls.Add(this.enumAnalogStatus);
            this.panelOnlineContent.Controls.Add(this.floatAnalogValue);
            this.panelOnlineContent.Size = new System.Drawing.Size(256, 105);
            this.panelOnlineContent.TabIndex = 6;
            //
            // enumUnit
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumUnit, true);
            this.enumUnit.AutoSize = true;
            this.enumUnit.BackColor = System.Drawing.SystemColors.Control;
            this.enumUnit.ComboboxOptions.Size = new System.Drawing.Size(234, 21);
            this.enumUnit.DataPath = new DataPath("UNIT");
            this.enumUnit.Dock = DockStyle.Top;
            this.enumUnit.Location = new System.Drawing.Point(0, 140);
            this.enumUnit.Margin = new Padding(0, 0, 0, 8);
            this.enumUnit.Name = "enumUnit";
            this.enumUnit.RootPathProvider = this.settingsDataPathProvider;
            this.enumUnit.Size = new System.Drawing.Size(416, 21);
            this.enumUnit.TabIndex = 5;
            //
            // floatHysteresis
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHysteresis, true);
            this.floatHysteresis.AutoSize = true;
            this.floatHysteresis.BackColor = System.Drawing.SystemColors.Control;
            this.floatHysteresis.DataPath = new DataPath("HYSTERESIS");
            this.floatHysteresis.DataPathValid = true;
            this.floatHysteresis.Dock = DockStyle.Top;
            this.floatHysteresis.Location = new System.Drawing.Point(0, 112);
            this.floatHysteresis.Margin = new Padding(0, 0, 0, 8);
            this.floatHysteresis.Name = "floatHysteresis";
            this.floatHysteresis.RootPathProvider = this.settingsDataPathProvider;
            this.floatHysteresis.Size = new System.Drawing.Size(416, 20);
            this.floatHysteresis.TabIndex = 4;
            this.floatHysteresis.TextboxOptions.Size = new System.Drawing.Size(206, 20);
            this.floatHysteresis.UnitSettings.Visible = true;
            this.floatHysteresis.UnitSettings.Width = 20;
            //
            // floatLoLoOos
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatLoLoOos, true);
            this.floatLoLoOos.AutoSize = true;
            this.floatLoLoOos.BackColor = System.Drawing.SystemColors.Control;
            this.floatLoLoOos.DataPath = new DataPath("LO_LO_OOS");
            this.floatLoLoOos.DataPathValid = true;
            this.floatLoLoOos.Dock = DockStyle.Top;
            this.floatLoLoOos.Location = new System.Drawing.Point(0, 84);
            this.floatLoLoOos.Margin = new Padding(0, 0, 0, 8);
            this.floatLoLoOos.Name = "floatLoLoOos";
            this.floatLoLoOos.RootPathProvider = this.settingsDataPathProvider;
            this.floatLoLoOos.Size = new System.Drawing.Size(416, 20);
            this.floatLoLoOos.TabIndex = 3;
            this.floatLoLoOos.TextboxOptions.Size = new System.Drawing.Size(206, 20);
            this.floatLoLoOos.UnitSettings.Visible = true;
            this.floatLoLoOos.UnitSettings.Width = 20;
            //
            // floatLoMr
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatLoMr, true);
            this.floatLoMr.AutoSize = true;
            this.floatLoMr.BackColor = System.Drawing.SystemColors.Control;
            this.floatLoMr.DataPath = new DataPath("LO_MR");
            this.floatLoMr.DataPathValid = true;
            this.floatLoMr.Dock = DockStyle.Top;
            this.floatLoMr.Location = new System.Drawing.Point(0, 56);
            this.floatLoMr.Margin = new Padding(0, 0, 0, 8);
            this.floatLoMr.Name = "floatLoMr";
            this.floatLoMr.RootPathProvider = this.settingsDataPathProvider;
            this.floatLoMr.Size = new System.Drawing.Size(416, 20);
            this.floatLoMr.TabIndex = 2;
            this.floatLoMr.TextboxOptions.Size = new System.Drawing.Size(206, 20);
            this.floatLoMr.UnitSettings.Visible = true;
            this.floatLoMr.UnitSettings.Width = 20;
            //
            // floatHiMr
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHiMr, true);
            this.floatHiMr.AutoSize = true;
            this.floatHiMr.BackColor = System.Drawing.SystemColors.Control;
            this.floatHiMr.DataPath = new DataPath("HI_MR");
            this.floatHiMr.DataPathValid = true;
            this.floatHiMr.Dock = DockStyle.Top;
            this.floatHiMr.Location = new System.Drawing.Point(0, 28);
            this.floatHiMr.Margin = new Padding(0, 0, 0, 8);
            this.floatHiMr.Name = "floatHiMr";
            this.floatHiMr.RootPathProvider = this.settingsDataPathProvider;
            this.floatHiMr.Size = new System.Drawing.Size(416, 20);
            this.floatHiMr.TabIndex = 1;
            this.floatHiMr.TextboxOptions.Size = new System.Drawing.Size(206, 20);
            this.floatHiMr.UnitSettings.Visible = true;
            this.floatHiMr.UnitSettings.Width = 20;
            //
            // floatHiHiOos
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHiHiOos, true);
            this.floatHiHiOos.AutoSize = true;
            this.floatHiHiOos.BackColor = System.Drawing.SystemColors.Control;
            this.floatHiHiOos.DataPath = new DataPath("HI_HI_OOS");
            this.floatHiHiOos.DataPathValid = true;
            this.floatHiHiOos.Dock = DockStyle.Top;
            this.floatHiHiOos.Location = new System.Drawing.Point(0, 0);
            this.floatHiHiOos.Margin = new Padding(0, 0, 0, 8);
            this.floatHiHiOos.Name = "floatHiHiOos";
            this.floatHiHiOos.RootPathProvider = this.settingsDataPathProvider;
            this.floatHiHiOos.Size = new System.Drawing.Size(416, 20);
            this.floatHiHiOos.TabIndex = 0;
            this.floatHiHiOos.TextboxOptions.Size = new System.Drawing.Size(206, 20);
            this.floatHiHiOos.UnitSettings.Visible = true;
            this.floatHiHiOos.UnitSettings.Width = 20;
            //
            // enumFdMrActive
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumFdMrActive, true);
            this.enumFdMrActive.AutoSize = true;
            this.enumFdMrActive.DataPath = new DataPath("MRActive");
            this.enumFdMrActive.DataPathValid = true;
            this.enumFdMrActive.Dock = DockStyle.Top;
            this.enumFdMrActive.LabelSettings.FixedText = "FD MR Active";
            this.enumFdMrActive.LabelSettings.Text = LabelText.FixedText;
            this.enumFdMrActive.LabelSettings.Width = 180;
            this.enumFdMrActive.Location = new System.Drawing.Point(8, 81);
            this.enumFdMrActive.Margin = new Padding(0, 0, 0, 8);
            this.enumFdMrActive.Name = "enumFdMrActive";
            this.enumFdMrActive.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumFdMrActive.RootPathProvider = this.panelOnlineContent;
            this.enumFdMrActive.Size = new System.Drawing.Size(248, 16);
            this.enumFdMrActive.TabIndex = 3;
            //
            // enumFdOosActive
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumFdOosActive, true);
            this.enumFdOosActive.AutoSize = true;
            this.enumFdOosActive.DataPath = new DataPath("OOSActive");
            this.enumFdOosActive.DataPathValid = true;
            this.enumFdOosActive.Dock = DockStyle.Top;
            this.enumFdOosActive.LabelSettings.FixedText = "FD OOS Active";
            this.enumFdOosActive.LabelSettings.Text = LabelText.FixedText;
            this.enumFdOosActive.LabelSettings.Width = 180;
            this.enumFdOosActive.Location = new System.Drawing.Point(8, 57);
            this.enumFdOosActive.Margin = new Padding(0, 0, 0, 8);
            this.enumFdOosActive.Name = "enumFdOosActive";
            this.enumFdOosActive.PictureboxOptions.Alignment = HorizontalAlignment.Right;
            this.enumFdOosActive.RootPathProvider = this.panelOnlineContent;
            this.enumFdOosActive.Size = new System.Drawing.Size(248, 16);
            this.enumFdOosActive.TabIndex = 2;
            //
            // enumAnalogStatus
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumAnalogStatus, true);
            this.enumAnalogStatus.AutoSize = true;
            this.enumAnalogStatus.ComboboxOptions.Size = new System.Drawing.Size(224, 21);
            this.enumAnalogStatus.DataPath = new DataPath("Status");
            this.enumAnalogStatus.DataPathValid = true;
            this.enumAnalogStatus.Dock = DockStyle.Top;
            this.enumAnalogStatus.LabelSettings.Visible = false;
            this.enumAnalogStatus.Location = new System.Drawing.Point(8, 28);
            this.enumAnalogStatus.Margin = new Padding(0, 0, 0, 8);
            this.enumAnalogStatus.Name = "enumAnalogStatus";
            this.enumAnalogStatus.RootPathProvider = this.panelOnlineContent;
            this.enumAnalogStatus.Size = new System.Drawing.Size(248, 21);
            this.enumAnalogStatus.TabIndex = 1;
            //
            // floatAnalogValue
            //
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatAnalogValue, true);
            this.floatAnalogValue.AutoSize = true;
            this.floatAnalogValue.DataPath = new DataPath("Value");
            this.floatAnalogValue.DataPathValid = true;
            this.floatAnalogValue.Dock = DockStyle.Top;
            this.floatAnalogValue.LabelSettings.Width = 140;
            this.floatAnalogValue.Location = new System.Drawing.Point(8, 0);
            this.floatAnalogValue.Margin = new Padding(0, 0, 0, 8);
            this.floatAnalogValue.Name = "floatAnalogValue";
            this.floatAnalogValue.RootPathProvider = this.panelOnlineContent;
            this.floatAnalogValue.Size = new System.Drawing.Size(248, 20);
            this.floatAnalogValue.TabIndex = 0;
            this.floatAnalogValue.TextboxOptions.Size = new System.Drawing.Size(48, 20);
            this.floatAnalogValue.UnitSettings.Visible = true;
            this.floatAnalogValue.UnitSettings.Width = 20;
            //
            // InputIntSettingsContainer
            //
            this.Controls.Add(this.enumUnit);
            this.Controls.Add(this.floatHysteresis);
            this.Controls.Add(this.floatLoLoOos);
            this.Controls.Add(this.floatLoMr);
            this.Controls.Add(this.floatHiMr);
            this.Controls.Add(this.floatHiHiOos);
            this.Name = "InputIntSettingsContainer";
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
            ((System.ComponentModel.ISupportInitialize)(this.enumUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHysteresis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoLoOos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLoMr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiMr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHiHiOos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumFdMrActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumFdOosActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumAnalogStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatAnalogValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
