namespace Briririx.Alvatec.Controls
{
    partial class SelectableStringArrayListControl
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

        private void InitializeComponent()
        {
            this.checkboxgroupComPorts = new PrireLin.Components.GUI.NativeControls.CheckBoxGroup();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxgroupComPorts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tooltipProxyBase
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxgroupComPorts, true);
            // 
            // checkboxgroupComPorts
            // 
            this.checkboxgroupComPorts.AutoSize = true;
            this.checkboxgroupComPorts.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.checkboxgroupComPorts.BackColor = System.Drawing.SystemColors.Window;
            this.checkboxgroupComPorts.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxgroupComPorts.FrameStyle = PrireLin.Components.GUI.NativeControls.FrameStyle.Flat;
            this.checkboxgroupComPorts.Location = new System.Drawing.Point(182, 0);
            this.checkboxgroupComPorts.MinimumSize = new System.Drawing.Size(0, 16);
            this.checkboxgroupComPorts.Name = "checkboxgroupComPorts";
            this.checkboxgroupComPorts.Size = new System.Drawing.Size(370, 16);
            this.checkboxgroupComPorts.TabIndex = 1;
            // 
            // SelectableStringArrayListControl
            // 
            this.Controls.Add(this.checkboxgroupComPorts);
            this.Name = "SelectableStringArrayListControl";
            this.Size = new System.Drawing.Size(552, 32);
            ((System.ComponentModel.ISupportInitialize)(this.checkboxgroupComPorts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private PrireLin.Components.GUI.NativeControls.CheckBoxGroup checkboxgroupComPorts;
    }
}
