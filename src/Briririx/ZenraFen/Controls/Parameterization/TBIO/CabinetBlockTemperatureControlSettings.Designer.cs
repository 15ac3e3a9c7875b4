using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

using Briririx.DataTypes.ZenraFen;

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    public class CabinetBlockTemperatureControlSettings : CustomManagedDialogTemplate
    {
        public readonly CabinetBlock Block;

        public CabinetBlockTemperatureControlSettings(CabinetBlock block)
        {
            this.Block = block;
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.buttonClose.Text = ResourceManager.GetString("Resources.PrireLin.CommonStrings",
                 "SessionAction.Close",
                 "f01f03ea-3b46-4b39-a4ff-ac4eedfd8641",
                 "Close",
                 "---");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        protected override bool HideSystemCloseButton
        {
            get { return true; }
        }

        #region Designer-Code
        private void InitializeComponent()
        {
            this.floatOffLevel = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.floatOnLevel = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.comboBoxUnit = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.panelButtons = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.buttonClose = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            ((System.ComponentModel.ISupportInitialize)(this.floatOffLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatOnLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // floatOffLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatOffLevel, true);
            this.floatOffLevel.AutoSize = true;
            this.floatOffLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatOffLevel.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.HeadlineText;
            this.floatOffLevel.Location = new System.Drawing.Point(8, 65);
            this.floatOffLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatOffLevel.Name = "floatOffLevel";
            this.floatOffLevel.Size = new System.Drawing.Size(416, 20);
            this.floatOffLevel.TabIndex = 2;
            this.floatOffLevel.TextboxOptions.Size = new System.Drawing.Size(176, 20);
            this.floatOffLevel.UnitSettings.Visible = true;
            // 
            // floatOnLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatOnLevel, true);
            this.floatOnLevel.AutoSize = true;
            this.floatOnLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatOnLevel.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.HeadlineText;
            this.floatOnLevel.Location = new System.Drawing.Point(8, 37);
            this.floatOnLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatOnLevel.Name = "floatOnLevel";
            this.floatOnLevel.Size = new System.Drawing.Size(416, 20);
            this.floatOnLevel.TabIndex = 1;
            this.floatOnLevel.TextboxOptions.Size = new System.Drawing.Size(176, 20);
            this.floatOnLevel.UnitSettings.Visible = true;
            // 
            // comboBoxUnit
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboBoxUnit, true);
            this.comboBoxUnit.AutoSize = true;
            this.comboBoxUnit.ComboboxOptions.Size = new System.Drawing.Size(234, 21);
            this.comboBoxUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxUnit.Location = new System.Drawing.Point(8, 8);
            this.comboBoxUnit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(416, 21);
            this.comboBoxUnit.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(8, 105);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(8);
            this.panelButtons.Size = new System.Drawing.Size(416, 22);
            this.panelButtons.TabIndex = 4;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.buttonClose.Location = new System.Drawing.Point(333, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 6);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CabinetBlockTemperatureControlSettings
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoSize = true;
            this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.floatOffLevel);
            this.Controls.Add(this.floatOnLevel);
            this.Controls.Add(this.comboBoxUnit);
            this.Name = "CabinetBlockTemperatureControlSettings";
            this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.Size = new System.Drawing.Size(432, 168);
            ((System.ComponentModel.ISupportInitialize)(this.floatOffLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatOnLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region GUI-Controls
        public PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboBoxUnit;
        public PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox floatOnLevel;
        public PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox floatOffLevel;
        public PrireLin.Components.GUI.NativeControls.Seperator panelButtons;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonClose;
        #endregion
    }
}
