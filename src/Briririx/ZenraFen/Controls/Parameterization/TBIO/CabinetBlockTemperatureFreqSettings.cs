/*
 * Builds a managed dialog with a unit combo box, four float text boxes and a Close button, and
 * keeps the CabinetBlock it was constructed with in a public field. The constructor stores the
 * block and then creates the controls, OnInitialize sets the button caption, and clicking Close
 * ends the dialog with an OK result.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

using PrireLin.Components.GUI.NativeControls;

using Briririx.DataTypes.ZenraFen;

#endregion Using Directives

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
    /// <summary>
    /// MANAGED Dialog Template.
    /// </summary>
    public class CabinetBlockTemperatureFreqSettings : PrireLin.Frameworks.GUIBase.BaseControls.CustomManagedDialogTemplate
    {
        public PrireLin.Components.GUI.NativeControls.Seperator panelButtons;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonClose;

        public readonly CabinetBlock Block;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CabinetBlockTemperatureFreqSettings(CabinetBlock block)
        {
            // The field is readonly, so it can only be set here.
            this.Block = block;

            InitializeComponent();
        }

        /// <summary>
        /// Initialize resources dependend controls.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The caption is set here because InitializeComponent leaves buttonClose.Text unset.
            this.buttonClose.Text = 
                ResourceManager.GetString(
                "Resources.PrireLin.CommonStrings", 
                "SessionAction.Close", 
                "8ab966a8-aa93-48f5-b130-3e6391768d33", 
                "Close", 
                "---",
                new object[0]);
        }

        /// <summary>
        /// Change DialogResult.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // InitializeComponent also makes this button the AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        /// <devdoc>
        /// Override HideSystemCloseButton if you don't like to see a close button at title bar.
        /// </devdoc>
        protected override bool HideSystemCloseButton
        {
            // This is always true, so this dialog never shows the title-bar close button.
            get { return true; }
        }

        #region Component Designer generated code

        /// <summary>
        /// All six children dock to Top, and WinForms docks the last-added control first. So
        /// comboBoxUnit, added last, sits at y 8, followed by floatHihi, floatHi, floatLo and
        /// floatLolo, with panelButtons at y 161. Changing the Controls.Add order reorders the
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.floatLolo = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.floatLo = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.floatHi = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.floatHihi = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.comboBoxUnit = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.panelButtons = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.buttonClose = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            ((System.ComponentModel.ISupportInitialize)(this.floatLolo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHihi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatLolo, true);
            // 
            // floatLolo
            // 
            this.floatLolo.AutoSize = true;
            this.floatLolo.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatLolo.Location = new System.Drawing.Point(8, 121);
            this.floatLolo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatLolo.Name = "floatLolo";
            this.floatLolo.Size = new System.Drawing.Size(384, 20);
            this.floatLolo.TabIndex = 4;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.floatLolo.TextboxOptions)).Size = new System.Drawing.Size(144, 20);
            ((PrireLin.Components.GUI.NativeControls.LabelOptions)(this.floatLolo.UnitSettings)).Visible = true;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatLo, true);
            // 
            // floatLo
            // 
            this.floatLo.AutoSize = true;
            this.floatLo.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatLo.Location = new System.Drawing.Point(8, 93);
            this.floatLo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatLo.Name = "floatLo";
            this.floatLo.Size = new System.Drawing.Size(384, 20);
            this.floatLo.TabIndex = 3;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.floatLo.TextboxOptions)).Size = new System.Drawing.Size(144, 20);
            ((PrireLin.Components.GUI.NativeControls.LabelOptions)(this.floatLo.UnitSettings)).Visible = true;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHi, true);
            // 
            // floatHi
            // 
            this.floatHi.AutoSize = true;
            this.floatHi.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatHi.Location = new System.Drawing.Point(8, 65);
            this.floatHi.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatHi.Name = "floatHi";
            this.floatHi.Size = new System.Drawing.Size(384, 20);
            this.floatHi.TabIndex = 2;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.floatHi.TextboxOptions)).Size = new System.Drawing.Size(144, 20);
            ((PrireLin.Components.GUI.NativeControls.LabelOptions)(this.floatHi.UnitSettings)).Visible = true;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatHihi, true);
            // 
            // floatHihi
            // 
            this.floatHihi.AutoSize = true;
            this.floatHihi.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatHihi.Location = new System.Drawing.Point(8, 37);
            this.floatHihi.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatHihi.Name = "floatHihi";
            this.floatHihi.Size = new System.Drawing.Size(384, 20);
            this.floatHihi.TabIndex = 1;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.floatHihi.TextboxOptions)).Size = new System.Drawing.Size(144, 20);
            ((PrireLin.Components.GUI.NativeControls.LabelOptions)(this.floatHihi.UnitSettings)).Visible = true;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboBoxUnit, true);
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.AutoSize = true;
            ((PrireLin.Components.GUI.NativeControls.ControlPropertyClass)(this.comboBoxUnit.ComboboxOptions)).Size = new System.Drawing.Size(202, 21);
            this.comboBoxUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxUnit.Location = new System.Drawing.Point(8, 8);
            this.comboBoxUnit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(384, 21);
            this.comboBoxUnit.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(8, 161);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(8);
            this.panelButtons.Size = new System.Drawing.Size(384, 22);
            this.panelButtons.TabIndex = 6;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
            this.buttonClose.Location = new System.Drawing.Point(301, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 6);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CabinetBlockTemperatureFreqSettings
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoSize = true;
            this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.floatLolo);
            this.Controls.Add(this.floatLo);
            this.Controls.Add(this.floatHi);
            this.Controls.Add(this.floatHihi);
            this.Controls.Add(this.comboBoxUnit);
            this.Name = "CabinetBlockTemperatureFreqSettings";
            this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.Size = new System.Drawing.Size(400, 232);
            ((System.ComponentModel.ISupportInitialize)(this.floatLolo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatLo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatHihi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region User Controls

        /// <summary>
        /// These are public, so code outside the dialog can reach the unit selector and the four
        /// value boxes directly.
        /// </summary>
        public EnumCombobox comboBoxUnit;
        public FloatTextbox floatHi;
        public FloatTextbox floatHihi;
        public FloatTextbox floatLolo;
        public FloatTextbox floatLo;

        #endregion

        #endregion
    }
}
