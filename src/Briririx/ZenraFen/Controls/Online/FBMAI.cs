/*
 * Shows two docked tabs: a main tab holding an FBMAI overview and a block information tab. Both
 * child views take this control as RootPathProvider, so their data paths resolve through it. The
 * designer code leaves the tab captions empty; OnInitialize sets them from the resource manager.
 */
using System.Windows.Forms;
using System.ComponentModel;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls.Online
{
	/// <summary>
	/// UserControl clas for FBMAI online strategy
	/// </summary>
	public class FBMAI : ManagedControlContainerBase
	{
		/// <summary>
		/// Fills the whole control and holds tabPageMain and tabPageBlockInfo in that order.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControl;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabPageMain;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabPageBlockInfo;
		private Briririx.ZenraFen.Controls.Parameterization.BlockInformation blockInformation;
		private Parameterization.Online.FBMAIOverview fbmaiOverview1;
		
		#region Constructor
		///<summary>
		/// Constructor
		///</summary>
		public FBMAI()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}
		#endregion Constructor

		#region Private member
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion Private member

		#region Web Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabPageMain = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.fbmaiOverview1 = new Briririx.ZenraFen.Controls.Parameterization.Online.FBMAIOverview();
			this.tabPageBlockInfo = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.blockInformation = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPageMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmaiOverview1)).BeginInit();
			this.tabPageBlockInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageMain);
			this.tabControl.Controls.Add(this.tabPageBlockInfo);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.ShowMenuButton = true;
			this.tabControl.Size = new System.Drawing.Size(792, 520);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageMain
			// 
			this.tabPageMain.AutoScroll = true;
			this.tabPageMain.Controls.Add(this.fbmaiOverview1);
			this.tabPageMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageMain.Location = new System.Drawing.Point(0, 22);
			this.tabPageMain.Name = "tabPageMain";
			this.tabPageMain.Size = new System.Drawing.Size(792, 498);
			this.tabPageMain.TabIndex = 0;
			// 
			// fbmaiOverview1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.fbmaiOverview1,true);
			this.fbmaiOverview1.AutoSize = true;
			this.fbmaiOverview1.DataPathValid = true;
			this.fbmaiOverview1.Location = new System.Drawing.Point(8, 8);
			this.fbmaiOverview1.Name = "fbmaiOverview1";
			this.fbmaiOverview1.RootPathProvider = this;
			this.fbmaiOverview1.Size = new System.Drawing.Size(608, 404);
			this.fbmaiOverview1.TabIndex = 0;
			// 
			// tabPageBlockInfo
			// 
			this.tabPageBlockInfo.AutoScroll = true;
			this.tabPageBlockInfo.Controls.Add(this.blockInformation);
			this.tabPageBlockInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageBlockInfo.Location = new System.Drawing.Point(0, 22);
			this.tabPageBlockInfo.Name = "tabPageBlockInfo";
			this.tabPageBlockInfo.Size = new System.Drawing.Size(792, 498);
			this.tabPageBlockInfo.TabIndex = 1;
			// 
			// blockInformation
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation,true);
			this.blockInformation.AutoSize = true;
			this.blockInformation.DataPathValid = true;
			this.blockInformation.Location = new System.Drawing.Point(8, 8);
			this.blockInformation.Name = "blockInformation";
			this.blockInformation.RootPathProvider = this;
			this.blockInformation.Size = new System.Drawing.Size(648, 137);
			this.blockInformation.TabIndex = 0;
			// 
			// FBMAI
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl);
			this.Name = "FBMAI";
			this.Size = new System.Drawing.Size(792, 520);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPageMain.ResumeLayout(false);
			this.tabPageMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmaiOverview1)).EndInit();
			this.tabPageBlockInfo.ResumeLayout(false);
			this.tabPageBlockInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Overrides
		/// <summary>
		/// Gets called during control initialization
		/// </summary>
		protected override void OnInitialize()
		{
			// The base initialization runs before the captions are set.
			base.OnInitialize ();
			// Both captions are looked up in the same "Briririx.ZenraFen.Controls.Strings" table,
			// each by its own key.
			BrinoLin.Infrastructure.Localization.IResourceManager resources = this.ResourceManager;
			// The caption is set here, not in InitializeComponent, so it comes from the resource
			// manager when the control initializes.
			this.tabPageMain.Text = resources.GetString ("Briririx.ZenraFen.Controls.Strings", "TabPage.Main", "8bba77f3-d2e2-4f9c-b682-ac9a12dd2df6", "Main", "Label FBMAI Tabpage Main");
			this.tabPageBlockInfo.Text = resources.GetString ("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "469a99a1-f7ca-4885-9f69-9e2593ca80c7", "Block Information", "Label FBMAI Tabpage Block Information");

		}
		#endregion	// Overrides
	}
}
