namespace Briririx.ZenraFen.Controls.AlvatecPort
{
    partial class AlvatecPortIO
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabFDDiag;
        private Briririx.ZenraFen.Controls.AlvatecPort.AlvatecPortFdConditionContainer alvatecPortFdConditionContainer1;
    
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Methods

        protected override void OnInitialize()
        {
            base.OnInitialize();

			BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = this.ResourceManager;

			this.tabFDDiag.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.FDOverview", "46279dbb-e040-4433-bb6d-82d22d3d2355", "FD Overview", "ALVATEC Port: FD Overview tab text");
        }

		#endregion

        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.tabFDDiag = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.alvatecPortFdConditionContainer1 = new Briririx.ZenraFen.Controls.AlvatecPort.AlvatecPortFdConditionContainer();
			this.tabControl.BeginInit();
			this.tabControl.SuspendLayout();
			this.tabFDDiag.SuspendLayout();
			this.alvatecPortFdConditionContainer1.BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabFDDiag);
			this.tabControl.Controls.SetChildIndex(this.tabFDDiag, 0);
			// 
			// tabFDDiag
			// 
			this.tabFDDiag.AutoScroll = true;
			this.tabFDDiag.Controls.Add(this.alvatecPortFdConditionContainer1);
			this.tabFDDiag.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabFDDiag.Location = new System.Drawing.Point(0, 22);
			this.tabFDDiag.Name = "tabFDDiag";
			this.tabFDDiag.Size = new System.Drawing.Size(1228, 1982);
			this.tabFDDiag.TabIndex = 7;
            // 
            // alvatecPortFdConditionContainer1
            // 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.alvatecPortFdConditionContainer1, true);
			this.alvatecPortFdConditionContainer1.AutoSize = true;
			this.alvatecPortFdConditionContainer1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.ResourceBlock");
            this.alvatecPortFdConditionContainer1.DataPathValid = true;
            this.alvatecPortFdConditionContainer1.Location = new System.Drawing.Point(8, 8);
            this.alvatecPortFdConditionContainer1.Name = "alvatecPortFdConditionContainer1";
			this.alvatecPortFdConditionContainer1.Readonly = false;
			this.alvatecPortFdConditionContainer1.RootPathProvider = this;
			this.alvatecPortFdConditionContainer1.Size = new System.Drawing.Size(472, 54);
            this.alvatecPortFdConditionContainer1.TabIndex = 0;
            // 
            // AlvatecPortIO
            // 
            this.Name = "AlvatecPortIO";
			this.tabControl.EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabFDDiag.ResumeLayout(false);
			this.tabFDDiag.PerformLayout();
			this.alvatecPortFdConditionContainer1.EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
