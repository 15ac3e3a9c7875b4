namespace Briririx.ZenraFen.Controls.Online {
	#region Using Directives
	using System.Text;
	using Briririx.ZenraFen.Controls.DeviceNavigation;
	#endregion

	/// <summary>
	/// Displays the overview of the function blocks and the transducer blocks on the device. 
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Block")]
	public partial class BlockOverview : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase {
		/// <summary>
		/// Kept so the getter returns the same instance that was handed on to both grids.
		/// </summary>
		private ZenraFenNavigationTreeviewOnline navigationTreeView;

		/// <summary>
		/// Inits a new instance of the <c>BlockOverview</c> class.
		/// </summary>
		public BlockOverview() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		#region Properties
		/// <summary>
		/// Gets or sets the navigation tree view used to navigate to the block overview.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "TreeView")]
		public Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline TreeView {
			get {
				return this.navigationTreeView;
			}

			set {
				// Both grids receive the same tree view, so the block overview and the grids
				// navigate through one tree; setting null clears it on all three.
				this.navigationTreeView = value;
				this.gridFB.TreeView = value;
				this.gridTB.TreeView = value;
			}
		}
		#endregion

		#region Control Lifecycle
		/// <summary>
		/// Is called, when the devices are initialized.
		/// </summary>
		protected override void OnInitialize() {
			base.OnInitialize();
			// Captions are set here instead of in the designer so they come from the string
			// resources once the resource manager is available.
			this.sectionFBOverview.HeaderCaption.Text = this.ResourceManager.GetString(
				"Briririx.ZenraFen.Controls.Strings",
				"Section.FBOverview",
				"4076a16c-0ff3-47eb-9d71-0cb2ee648137",
				"Function Block Overview",
				"Section Title of the Function Block Overview");
			this.sectionTBOverview.HeaderCaption.Text = this.ResourceManager.GetString(
				"Briririx.ZenraFen.Controls.Strings",
				"Section.TBOverview",
				"1402f22f-6404-4690-8f45-2f2cbe3649a2",
				"Transducer Block Overview",
				"Section Title of the Transducer Block Overview");
		}
		#endregion
	}
}
