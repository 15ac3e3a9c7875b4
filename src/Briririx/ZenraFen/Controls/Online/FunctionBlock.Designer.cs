namespace Briririx.ZenraFen.Controls.Online
{
    partial class FunctionBlock
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.sectionFBOverview = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.gridFB = new Briririx.ZenraFen.Controls.Online.FunctionBlockGrid();
            this.sectionFBOverview.BeginInit();
            this.sectionFBOverview.SuspendLayout();
            this.gridFB.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionFBOverview
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFBOverview, true);
            this.sectionFBOverview.AutoSize = true;
            this.sectionFBOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionFBOverview.Controls.Add(this.gridFB);
            this.sectionFBOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionFBOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionFBOverview.Location = new System.Drawing.Point(0, 0);
            this.sectionFBOverview.Name = "sectionFBOverview";
            this.sectionFBOverview.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
            this.sectionFBOverview.Size = new System.Drawing.Size(760, 156);
            this.sectionFBOverview.TabIndex = 0;
            // 
            // gridFB
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFB, true);
            this.gridFB.AutoSize = true;
            this.gridFB.DataPathValid = true;
            this.gridFB.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFB.Location = new System.Drawing.Point(0, 10);
            this.gridFB.Name = "gridFB";
            this.gridFB.RootPathProvider = this;
            this.gridFB.Size = new System.Drawing.Size(744, 130);
            this.gridFB.TabIndex = 0;
            this.gridFB.TreeView = null;
            // 
            // FunctionBlock
            // 
            this.Controls.Add(this.sectionFBOverview);
            this.Name = "FunctionBlock";
            this.Size = new System.Drawing.Size(760, 203);
            this.sectionFBOverview.EndInit();
            this.sectionFBOverview.ResumeLayout(false);
            this.sectionFBOverview.PerformLayout();
            this.gridFB.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionFBOverview;
        private Briririx.ZenraFen.Controls.Online.FunctionBlockGrid gridFB;

		private Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline _treeView;

		/// <summary>
		/// Gets or sets treeview UI control instance associated with the function block.
		/// </summary>
		public Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline TreeView
		{
			get { return this._treeView; }
			set
			{
				this._treeView = value;
				this.gridFB.TreeView = value;
			}
		}

        #endregion
    }
}
