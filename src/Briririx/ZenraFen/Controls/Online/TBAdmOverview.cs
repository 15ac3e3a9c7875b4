/*
 * Builds a two-tab overview control whose child controls are all data-bound relative to this
 * control. The status tab holds a grid and a command button, and the commissioned tab holds a
 * second grid. The designer step wires each child to this control as its root path provider and
 * leaves both grids without a navigation view. Callers then assign TreeView, which passes one view
 * to both grids. OnInitialize afterwards replaces the designer's default captions with localized
 * text.
 */
namespace Briririx.ZenraFen.Controls.Online 
{
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.ComponentModel;
	using PrireLin.Frameworks.GUIBase;
	using PrireLin.Frameworks.GUIBase.BaseControls;
	using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
	using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;

	using Briririx.ZenraFen.Controls.DeviceNavigation;

	using Briririx.Adm.Controls;

	/// <summary>
	/// Implements an overview of a TB.
	/// </summary>
	public class TBAdmOverview : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Fills the whole control and holds the status page and the commissioned page, each
		/// 760x486 and placed at y 22 below the tab strip.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControl;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabAdmOverview;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabCommissionedOverview;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTBOverview;
		/// <summary>
		/// Binds to "DgwResourceBlockParameters", which is resolved against this control. Its
		/// designer location, y 10, puts it above the button at y 292 inside the status section.
		/// </summary>
		private TBAdmOverviewGrid gridTB;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionCommissioned;
		/// <summary>
		/// Bound to the "^.ConfigureADMModesCommand" path, with this control as its root path
		/// provider.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton buttonConfigureAdmModes;
		/// <summary>
		/// Bound to the same "DgwResourceBlockParameters" path as gridTB, so both tabs read one
		/// parameter source.
		/// </summary>
		private Briririx.ZenraFen.Controls.Parameterization.Online.TBAdmOverviewCommissionedGrid tbAdmOverviewCommissionedGrid;
		/// <summary>
		/// Backing field for TreeView. It stays null until a caller assigns the property.
		/// </summary>
		private ZenraFenNavigationTreeviewOnline _treeView = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TBAdmOverview()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer code assigns no value to this field, so it may be null here and is
			// checked before use.
			if(disposing && (components != null))
			{
				// Disposes whatever the container tracks; the child controls are released through
				// the Controls hierarchy by the base disposal.
				components.Dispose();
			}
			// Base disposal runs for both the disposing and the finalizer path.
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabAdmOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.sectionTBOverview = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.buttonConfigureAdmModes = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.gridTB = new TBAdmOverviewGrid();
			this.tabCommissionedOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.sectionCommissioned = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.tbAdmOverviewCommissionedGrid = new Briririx.ZenraFen.Controls.Parameterization.Online.TBAdmOverviewCommissionedGrid();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabAdmOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionTBOverview)).BeginInit();
			this.sectionTBOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonConfigureAdmModes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTB)).BeginInit();
			this.tabCommissionedOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionCommissioned)).BeginInit();
			this.sectionCommissioned.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAdmOverviewCommissionedGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.tabAdmOverview,
			this.tabCommissionedOverview});
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.ShowMenuButton = true;
			this.tabControl.Size = new System.Drawing.Size(760, 508);
			this.tabControl.TabIndex = 0;
			// 
			// tabAdmOverview
			// 
			this.tabAdmOverview.AutoScroll = true;
			this.tabAdmOverview.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.sectionTBOverview});
			this.tabAdmOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabAdmOverview.Location = new System.Drawing.Point(0, 22);
			this.tabAdmOverview.Name = "tabAdmOverview";
			this.tabAdmOverview.Size = new System.Drawing.Size(760, 486);
			this.tabAdmOverview.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTBOverview, true);
			// 
			// sectionTBOverview
			// 
			this.sectionTBOverview.AutoSize = true;
			this.sectionTBOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionTBOverview.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.buttonConfigureAdmModes,
			this.gridTB});
			this.sectionTBOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionTBOverview.Location = new System.Drawing.Point(8, 8);
			this.sectionTBOverview.Name = "sectionTBOverview";
			this.sectionTBOverview.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionTBOverview.Size = new System.Drawing.Size(600, 339);
			this.sectionTBOverview.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonConfigureAdmModes, true);
			// 
			// buttonConfigureAdmModes
			// 
			this.buttonConfigureAdmModes.AutoSize = true;
			this.buttonConfigureAdmModes.ButtonOptions.FixedText = "Execute";
			this.buttonConfigureAdmModes.ButtonOptions.Size = new System.Drawing.Size(328, 23);
			this.buttonConfigureAdmModes.ButtonOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Fixed;
			this.buttonConfigureAdmModes.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.ConfigureADMModesCommand");
			this.buttonConfigureAdmModes.DataPathValid = true;
			this.buttonConfigureAdmModes.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonConfigureAdmModes.LabelSettings.Width = 200;
			this.buttonConfigureAdmModes.Location = new System.Drawing.Point(24, 292);
			this.buttonConfigureAdmModes.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.buttonConfigureAdmModes.Name = "buttonConfigureAdmModes";
			this.buttonConfigureAdmModes.RootPathProvider = this;
			this.buttonConfigureAdmModes.Size = new System.Drawing.Size(560, 23);
			this.buttonConfigureAdmModes.TabIndex = 1;
			// 
			// gridTB
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridTB, true);
			this.gridTB.AutoSize = true;
			this.gridTB.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters");
			this.gridTB.DataPathValid = true;
			this.gridTB.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridTB.Location = new System.Drawing.Point(0, 10);
			this.gridTB.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.gridTB.Name = "gridTB";
			this.gridTB.RootPathProvider = this;
			this.gridTB.Size = new System.Drawing.Size(584, 274);
			this.gridTB.TabIndex = 0;
			this.gridTB.TreeView = null;
			// 
			// tabCommissionedOverview
			// 
			this.tabCommissionedOverview.AutoScroll = true;
			this.tabCommissionedOverview.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.sectionCommissioned});
			this.tabCommissionedOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabCommissionedOverview.Location = new System.Drawing.Point(0, 22);
			this.tabCommissionedOverview.Name = "tabCommissionedOverview";
			this.tabCommissionedOverview.Size = new System.Drawing.Size(760, 486);
			this.tabCommissionedOverview.TabIndex = 1;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionCommissioned, true);
			// 
			// sectionCommissioned
			// 
			this.sectionCommissioned.AutoSize = true;
			this.sectionCommissioned.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionCommissioned.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.tbAdmOverviewCommissionedGrid});
			this.sectionCommissioned.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionCommissioned.Location = new System.Drawing.Point(8, 8);
			this.sectionCommissioned.Name = "sectionCommissioned";
			this.sectionCommissioned.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionCommissioned.Size = new System.Drawing.Size(600, 1068);
			this.sectionCommissioned.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tbAdmOverviewCommissionedGrid, true);
			// 
			// tbAdmOverviewCommissionedGrid
			// 
			this.tbAdmOverviewCommissionedGrid.AutoSize = true;
			this.tbAdmOverviewCommissionedGrid.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters");
			this.tbAdmOverviewCommissionedGrid.DataPathValid = true;
			this.tbAdmOverviewCommissionedGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.tbAdmOverviewCommissionedGrid.Location = new System.Drawing.Point(0, 10);
			this.tbAdmOverviewCommissionedGrid.Name = "tbAdmOverviewCommissionedGrid";
			this.tbAdmOverviewCommissionedGrid.RootPathProvider = this;
			this.tbAdmOverviewCommissionedGrid.Size = new System.Drawing.Size(584, 1042);
			this.tbAdmOverviewCommissionedGrid.TabIndex = 0;
			this.tbAdmOverviewCommissionedGrid.TreeView = null;
			// 
			// TBAdmOverview
			// 
			this.AutoScroll = true;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.tabControl});
			this.Name = "TBAdmOverview";
			this.Size = new System.Drawing.Size(760, 508);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabAdmOverview.ResumeLayout(false);
			this.tabAdmOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionTBOverview)).EndInit();
			this.sectionTBOverview.ResumeLayout(false);
			this.sectionTBOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonConfigureAdmModes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTB)).EndInit();
			this.tabCommissionedOverview.ResumeLayout(false);
			this.tabCommissionedOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionCommissioned)).EndInit();
			this.sectionCommissioned.ResumeLayout(false);
			this.sectionCommissioned.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAdmOverviewCommissionedGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// Provides a device navigation view for this control.
		/// </summary>
		public ZenraFenNavigationTreeviewOnline TreeView
		{
			// Returns the last assigned view, or null if none was set.
			get { return this._treeView; }
			// Setting the view forwards the same instance to both grids so the status and
			// commissioning lists always follow one navigation tree. Setting null detaches all
			// three at once.
			set
			{
				// The value is not checked, so null is accepted here.
				this._treeView = value;
				// The designer leaves both grids with a null TreeView, so until this setter runs
				// they have no device selection to follow.
				this.gridTB.TreeView = value;
				this.tbAdmOverviewCommissionedGrid.TreeView = value;
			}
		}

		/// <summary>
		/// Initializes user interface language dependent data.
		/// </summary>
		protected override void OnInitialize()
		{
			// The base initialization runs first, before the captions are replaced; the designer's
			// fixed "Execute" text stays only until this method runs.
			base.OnInitialize();

			// Language Sensitive
			this.sectionTBOverview.HeaderCaption.Text 		= this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings","Section.TBOverview","ed3ac7b7-610d-4653-9ded-260f41e8e308","Transducer Block Overview","Section Title of the Transducer Block Overview");	
			// Each lookup passes a table, a key, an id and an English fallback plus a translator
			// note, so an absent translation still shows the fallback.
			this.tabAdmOverview.Text						= this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings","TabPage.AdmOverview","741af099-8b34-406e-a2e3-5e14922a85e4","ADM Status","Tab page title for ADM Status Overview");
			// The tab title and the section header below it use separate keys,
			// TabPage.CommissionedOverview and Section.CommissionedOverview.
			this.tabCommissionedOverview.Text				= this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings","TabPage.CommissionedOverview","035010cd-dac9-4a23-b74d-8c568879200b","Commissioned Status","Tab page title for ADM Commissioned Overview");
			this.sectionCommissioned.HeaderCaption.Text		= this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings","Section.CommissionedOverview","b275641a-67be-4227-b07d-acf5271cf721","Commissioned Overview","Section header for section which contains the gridAdmModes with the ADM Commissioned Overview ");
			// The button uses the fixed caption style, so FixedText, not a bound value, is what
			// appears on it.
			this.buttonConfigureAdmModes.ButtonOptions.FixedText = this.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings","ConfigureAdmModes.ButtonText","03eb237d-7fb5-4a0d-b32c-dcd4d07ae7ae","Execute","Button text of the configure ADM Modes button in the the ADM Commissioned Overview ");
		}
	}
}
