using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;

namespace Briririx.ZenraFen.Controls.Parameterization.TBIO {
    partial class CabinetBlockTemperatureDiffControlSettings {
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
		private void InitializeComponent() {
            this.floatOffLevel = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.floatOnLevel = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.comboBoxUnit2 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.comboBoxUnit1 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.advancedLabel1 = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.panelButtons = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.buttonClose = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            ((System.ComponentModel.ISupportInitialize)(this.floatOffLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatOnLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit1)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // floatOffLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatOffLevel, true);
            this.floatOffLevel.AutoSize = true;
            this.floatOffLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatOffLevel.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.floatOffLevel.Location = new System.Drawing.Point(8, 105);
            this.floatOffLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatOffLevel.Name = "floatOffLevel";
            this.floatOffLevel.Size = new System.Drawing.Size(464, 20);
            this.floatOffLevel.TabIndex = 4;
            this.floatOffLevel.TextboxOptions.Size = new System.Drawing.Size(224, 20);
            this.floatOffLevel.UnitSettings.Visible = true;
            // 
            // floatOnLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.floatOnLevel, true);
            this.floatOnLevel.AutoSize = true;
            this.floatOnLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.floatOnLevel.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.floatOnLevel.Location = new System.Drawing.Point(8, 77);
            this.floatOnLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.floatOnLevel.Name = "floatOnLevel";
            this.floatOnLevel.Size = new System.Drawing.Size(464, 20);
            this.floatOnLevel.TabIndex = 3;
            this.floatOnLevel.TextboxOptions.Size = new System.Drawing.Size(224, 20);
            this.floatOnLevel.UnitSettings.Visible = true;
            // 
            // comboBoxUnit2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboBoxUnit2, true);
            this.comboBoxUnit2.AutoSize = true;
            this.comboBoxUnit2.ComboboxOptions.Size = new System.Drawing.Size(282, 21);
            this.comboBoxUnit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxUnit2.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.comboBoxUnit2.Location = new System.Drawing.Point(8, 48);
            this.comboBoxUnit2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboBoxUnit2.Name = "comboBoxUnit2";
            this.comboBoxUnit2.Size = new System.Drawing.Size(464, 21);
            this.comboBoxUnit2.TabIndex = 2;
            // 
            // comboBoxUnit1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboBoxUnit1, true);
            this.comboBoxUnit1.AutoSize = true;
            this.comboBoxUnit1.ComboboxOptions.Size = new System.Drawing.Size(282, 21);
            this.comboBoxUnit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxUnit1.LabelSettings.Text = ((PrireLin.Frameworks.GUIBase.LabelText)(1));
            this.comboBoxUnit1.Location = new System.Drawing.Point(8, 19);
            this.comboBoxUnit1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboBoxUnit1.Name = "comboBoxUnit1";
            this.comboBoxUnit1.Size = new System.Drawing.Size(464, 21);
            this.comboBoxUnit1.TabIndex = 1;
            // 
            // advancedLabel1
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.advancedLabel1, true);
            this.advancedLabel1.AutoSize = true;
            this.advancedLabel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedLabel1.Location = new System.Drawing.Point(8, 8);
            this.advancedLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.advancedLabel1.Name = "advancedLabel1";
            this.advancedLabel1.Size = new System.Drawing.Size(464, 3);
            this.advancedLabel1.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(8, 145);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(8);
            this.panelButtons.Size = new System.Drawing.Size(464, 22);
            this.panelButtons.TabIndex = 6;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonClose.Location = new System.Drawing.Point(381, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 6);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CabinetBlockTemperatureDiffControlSettings
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoSize = true;
            this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.floatOffLevel);
            this.Controls.Add(this.floatOnLevel);
            this.Controls.Add(this.comboBoxUnit2);
            this.Controls.Add(this.comboBoxUnit1);
            this.Controls.Add(this.advancedLabel1);
            this.Name = "CabinetBlockTemperatureDiffControlSettings";
            this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.Size = new System.Drawing.Size(480, 216);
            ((System.ComponentModel.ISupportInitialize)(this.floatOffLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floatOnLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUnit1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public FloatTextbox floatOnLevel;
        public FloatTextbox floatOffLevel;
        public EnumCombobox comboBoxUnit2;
        public EnumCombobox comboBoxUnit1;
        private AdvancedLabel advancedLabel1;
        private Seperator panelButtons;
        private AdvancedButton buttonClose;
    }
}
