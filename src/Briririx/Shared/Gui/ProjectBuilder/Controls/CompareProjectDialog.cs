/*
 * Shows a resizable dialog with two device trees, one for devices that will be added and one for
 * devices that will be removed, plus a packing selector. The constructor only stores the two
 * device arrays and the ALVATEC object, and all filling happens in the Load handler. That handler
 * requires the object's Packing to be other than None, builds the localized packing choices, lets
 * each device add itself to its tree, preselects the entry matching the current packing and lays
 * out the panels. Clicking OK writes the chosen packing back into the ALVATEC object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Briririx.Shared.Gui.ProjectBuilder.Data;

namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
	#region class CompareProjectDialog 

	/// <summary>
	/// Dialog showing the devices that will be added to and removed from the project.
	/// </summary>
	public class CompareProjectDialog : PrireLin.Frameworks.GUIBase.BaseControls.CustomManagedDialogTemplate
	{

		#region Controls

		private TreeViewEx			treeViewNew;
		private TreeViewEx			treeViewDel;
		private AdvancedButton		btnOk;
		private AdvancedButton		btnCancel;
		private ImageList			imageListTrees;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBoxPacking;
		private System.Windows.Forms.Label labelPacking;
		private PrireLin.Components.GUI.NativeControls.Seperator seperatorActionArea;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelMain;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDel;
		private System.Windows.Forms.Splitter splitterMiddle;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelNew;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelNew;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelDel;

		#endregion Controls

		#region Private Fields

		private IDevice[] 		_newDevices;
		private IDevice[]  		_deletedDevices;
		private ALVATEC				_alvatec;
		/// <summary>
		/// These two flags are recomputed from the array lengths in the Load handler and read only
		/// by RefreshSize.
		/// </summary>
		private bool 		   _delDevicesVisible = true;
		private bool 		   _newDevicesVisible = true;
		private bool 		   _cancelVisible = true;
		/// <summary>
		/// Passed to both trees' ExpandAll during Load, so a change through ExpandLevel only takes
		/// effect if it is made before the dialog loads.
		/// </summary>
		private int		 expandLevel = 4;

		#endregion Private Fields


		#region Construction/Destruction

		/// <summary>
		/// Initializes a new instance of the CompareProjectDialog class.
		/// </summary>
		public CompareProjectDialog(IDevice[] newDevices, IDevice[] deletedDevices, ALVATEC alvatec)
		{
			// Controls are created first; the arrays and the ALVATEC object are kept as
			// references, not copied.
			InitializeComponent();
			_newDevices = newDevices;
			_deletedDevices = deletedDevices;
			_alvatec = alvatec;
		}


		/// <summary>
		/// Disposes the object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container also owns the designer-created imageListTrees, so it is disposed with
			// the dialog.
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion Construction/Destruction


		#region override

		protected override bool	IsSizeable
		{
			get { return true; }  // dialog can be sized with LEFT RIGHT UP  DOWN behavior
		}

		#endregion override

		#region Properties

		public AdvancedLabel TextBoxNew
		{
			get { return labelNew; }
		}

		public AdvancedLabel TextBoxDel
		{
			get { return labelDel; }
		}

		public int ExpandLevel
		{
			get{return expandLevel;}
			set{expandLevel = value;}
		}
		#endregion Properties

		#region Private methods

		/// <summary>
		/// Picks one of three layouts. For example, 3 new devices and 0 deleted shows only
		/// panelNew, which fills panelMain. Deleted-only switches panelDel to Fill. Every other
		/// case, including both arrays empty, shows both panels with the splitter, and panelDel is
		/// docked Right beside the filling panelNew.
		/// </summary>
		private void RefreshSize()
		{
			int clientWidth = ClientSize.Width;
			if(_newDevicesVisible == true && _delDevicesVisible == false)
			{
				panelDel.Dock = DockStyle.Right;
				panelDel.Visible = false;
				splitterMiddle.Visible = false;
				panelNew.Visible = true;
				return;
			}
			if(_newDevicesVisible == false && _delDevicesVisible == true)
			{
				panelNew.Visible = false;
				splitterMiddle.Visible = false;
				panelDel.Dock = DockStyle.Fill;
				panelDel.Visible = true;
				return;
			}
			panelDel.Dock = DockStyle.Right;
			panelDel.Visible = true;
			splitterMiddle.Visible = true;
			panelNew.Visible = true;
		}

		#endregion Private methods
		#region private eventhandler

		private void CompareProjectDialog_Load(object sender, System.EventArgs e)
		{
			// Precondition: no combo entry carries None, so with None nothing would be preselected
			// and OK would write None back.
			DbC.Require(this, _alvatec.Packing != EnumPacking.None, "Alvatec.Packing parameter has wrong value");

			// Suspends tree redrawing while nodes are added and expanded; it is paired with
			// EndUpdate at the end of this handler.
			BeginUpdate();

			Title = ResourceManager.GetString(
				"ProjectBuilder.Strings", "Dialog.CompareProjectDialog", 
				"618a2a03-e57f-4eeb-8641-53ca1581bcf2",
				"Merge Result", 
				"Dialog Title Merge Result"
			);
			
			labelPacking.Text = ResourceManager.GetString(
				"ProjectBuilder.Strings", "Dialog.CompareProjectDialog.labelPacking", 
				"f13d6e45-2cf7-44ce-a982-af47e1cc40f8",
				"Packing:", 
				"Compare Dialog Packing label"
				);
		
			// Runs after the label gets its localized text, because the auto-sized label's width
			// depends on that text; the combo sits 8 pixels to its right.
			comboBoxPacking.Left = labelPacking.Right+8;
			// Five entries in fixed order. The combo displays each one through ToString, which
			// returns its localized Title.
			comboBoxPacking.Items.AddRange(new object[]{
					new ComboBoxPackingEntry(ResourceManager.GetString(
							"ProjectBuilder.Strings", "enumPacking.OneNode",
							"e1aa7dd3-40e2-467b-8045-22f7841fe177", 
							"One node per port (Default)", 
							"Packing One node per port"
						), EnumPacking.OneNode),
					new ComboBoxPackingEntry(ResourceManager.GetString(
							"ProjectBuilder.Strings", "enumPacking.TwoNodes",
							"6fa208be-1658-4dbe-95d8-5cae52fc7d52", 
							"Two nodes per port ", 
							"Packing two nodes per port"
						), EnumPacking.TwoNodes),
					new ComboBoxPackingEntry(ResourceManager.GetString(
							"ProjectBuilder.Strings", "enumPacking.ThreeNodes",
							"2705960a-2340-44f4-ab8d-1ede36e16198", 
							"Three nodes per port ", 
							"Packing three nodes per port"
						), EnumPacking.ThreeNodes),
					new ComboBoxPackingEntry(ResourceManager.GetString(
							"ProjectBuilder.Strings", "enumPacking.FourNodes",
							"e9e2bb39-950c-4894-933b-474b13e90644", 
							"Four nodes per port", 
							"Packing four nodes per port"
						), EnumPacking.FourNodes),
					new ComboBoxPackingEntry(ResourceManager.GetString(
							"ProjectBuilder.Strings", "enumPacking.EightNodes",
							"57a4ec09-eb18-4c62-a9f4-1601229ab777", 
							"Eight nodes per port", 
							"Packing eight nodes per port"
						), EnumPacking.EightNodes)});
			
			// Both arrays must be non-null, since foreach over a null array throws.
			foreach(IDevice device in _newDevices)
				device.AddDeviceToTree(treeViewNew);
			foreach(IDevice device in _deletedDevices)
				device.AddDeviceToTree(treeViewDel);
            // An empty array hides its panel through RefreshSize below.
            _newDevicesVisible = _newDevices.Length > 0;
			_delDevicesVisible = _deletedDevices.Length > 0;
			treeViewNew.ExpandAll(expandLevel);
			treeViewDel.ExpandAll(expandLevel);

			// Selects the first entry whose Packing equals the object's current packing; with no
			// match the selection stays empty.
			foreach(ComboBoxPackingEntry entry in comboBoxPacking.Items)
			{
				if(entry.Packing == _alvatec.Packing)
				{
					comboBoxPacking.SelectedItem = entry;
					break;
				}
			}
			// Packing can only be changed while GetSegments(false) returns no segments.
			comboBoxPacking.Enabled = _alvatec.GetSegments(false).Length == 0;
			
			RefreshSize();

			// Scrolls each tree back to its first node after expansion.
			if(treeViewDel.Nodes.Count > 0)
				treeViewDel.Nodes[0].EnsureVisible();
			if(treeViewNew.Nodes.Count > 0)
				treeViewNew.Nodes[0].EnsureVisible();

			EndUpdate();
		}

		/// <summary>
		/// Shows or hides the combo box and its label together.
		/// </summary>
		public bool PackingVisible
		{
			get
			{
				return comboBoxPacking.Visible;
			}
			set
			{
				comboBoxPacking.Visible  = value;
				labelPacking.Visible = value;
			}
		}

		[Browsable(false)]
		public bool CancelVisible
		{
			get
			{
				return _cancelVisible;
			}
			set
			{
				// The guard makes each real change swap the two buttons exactly once. For example,
				// hiding Cancel moves OK from x=624 to Cancel's slot at 712, and showing it again
				// swaps them back.
				if(value != CancelVisible)
				{
					_cancelVisible = value;
					btnCancel.Visible = value;
					Point pos = btnCancel.Location;
					btnCancel.Location = btnOk.Location;
					btnOk.Location = pos;
				}
			}
		}

		/// <summary>
		/// A replacement list is assigned to both trees but is not added to the components
		/// container, so Dispose does not release it.
		/// </summary>
		public ImageList ImageListTrees
		{
			get{return imageListTrees;}
			set
			{
				imageListTrees = value;
				treeViewNew.ImageList = imageListTrees;
				treeViewDel.ImageList = imageListTrees;
			}
		}

		#endregion private eventhandler

		#region Private Methods

		private void BeginUpdate()
		{
			treeViewNew.BeginUpdate();
			treeViewDel.BeginUpdate();
		}

		private void EndUpdate()
		{
			treeViewNew.EndUpdate();
			treeViewDel.EndUpdate();
		}

		/// <summary>
		/// Handle click on Ok Button
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Packing yields None when nothing is selected in the combo.
			_alvatec.Packing = Packing;
			
			// btnOk already carries DialogResult.OK from the designer; setting it here happens
			// after the packing has been written back.
			DialogResult = DialogResult.OK;
		}

		#endregion Private Methods

		#region Public Properties

		/// <summary>
		/// Returns the same array passed to the constructor.
		/// </summary>
		public IDevice[] NewDevices
		{
			get	{ return _newDevices; }
		}

		public IDevice[] DeletedDevices
		{
			get	{ return _deletedDevices; }
		}

		#endregion Public Properties

		/// <summary>
		/// Reads the selected entry through an as-cast to ComboBoxPackingEntry.
		/// </summary>
		EnumPacking Packing
		{
			get
			{
				if(comboBoxPacking.SelectedItem == null)
					return EnumPacking.None;
				else
					return (comboBoxPacking.SelectedItem as ComboBoxPackingEntry).Packing;
			}
		}

		// --------------------- COMBOBOX ----------------------
		class ComboBoxPackingEntry
		{
			/// <summary>
			/// Both field defaults are overwritten by the only constructor.
			/// </summary>
			public string Title = String.Empty;
			public EnumPacking Packing = EnumPacking.OneNode;

			public ComboBoxPackingEntry(string title, EnumPacking packing)
			{
				Title = title;
				Packing = packing;
			}

			/// <summary>
			/// The ComboBox calls this to get the text it displays.
			/// </summary>
			public override string ToString()
			{
				return Title;
			}
		}


		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.treeViewNew = new Briririx.Shared.Gui.ProjectBuilder.Controls.TreeViewEx();
			this.imageListTrees = new System.Windows.Forms.ImageList(this.components);
			this.treeViewDel = new Briririx.Shared.Gui.ProjectBuilder.Controls.TreeViewEx();
			this.btnOk = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.btnCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.comboBoxPacking = new System.Windows.Forms.ComboBox();
			this.labelPacking = new System.Windows.Forms.Label();
			this.seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.panelMain = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.panelNew = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.labelNew = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.splitterMiddle = new System.Windows.Forms.Splitter();
			this.panelDel = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.labelDel = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.seperatorActionArea.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.panelNew.SuspendLayout();
			this.panelDel.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewNew
			// 
			this.treeViewNew.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewNew.ImageIndex = 0;
			this.treeViewNew.ImageList = this.imageListTrees;
			this.treeViewNew.Location = new System.Drawing.Point(0, 24);
			this.treeViewNew.Name = "treeViewNew";
			this.treeViewNew.SelectedImageIndex = 0;
			this.treeViewNew.Size = new System.Drawing.Size(392, 424);
			this.treeViewNew.TabIndex = 1;
			// 
			// imageListTrees
			// 
			this.imageListTrees.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListTrees.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTrees.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// treeViewDel
			// 
			this.treeViewDel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewDel.ImageIndex = 0;
			this.treeViewDel.ImageList = this.imageListTrees;
			this.treeViewDel.Location = new System.Drawing.Point(0, 24);
			this.treeViewDel.Name = "treeViewDel";
			this.treeViewDel.SelectedImageIndex = 0;
			this.treeViewDel.Size = new System.Drawing.Size(397, 424);
			this.treeViewDel.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.AutoSize = true;
			this.btnOk.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(624, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AutoSize = true;
			this.btnCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(712, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// comboBoxPacking
			// 
			this.comboBoxPacking.Location = new System.Drawing.Point(88, 8);
			this.comboBoxPacking.Name = "comboBoxPacking";
			this.comboBoxPacking.Size = new System.Drawing.Size(240, 21);
			this.comboBoxPacking.TabIndex = 1;
			// 
			// labelPacking
			// 
			this.labelPacking.AutoSize = true;
			this.labelPacking.Location = new System.Drawing.Point(24, 8);
			this.labelPacking.Name = "labelPacking";
			this.labelPacking.Size = new System.Drawing.Size(46, 16);
			this.labelPacking.TabIndex = 0;
			this.labelPacking.Text = "Packing";
			this.labelPacking.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// seperatorActionArea
			// 
			this.seperatorActionArea.AutoSize = true;
			this.seperatorActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
			this.seperatorActionArea.Controls.Add(this.btnCancel);
			this.seperatorActionArea.Controls.Add(this.btnOk);
			this.seperatorActionArea.Controls.Add(this.labelPacking);
			this.seperatorActionArea.Controls.Add(this.comboBoxPacking);
			this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperatorActionArea.Location = new System.Drawing.Point(0, 456);
			this.seperatorActionArea.Name = "seperatorActionArea";
			this.seperatorActionArea.Padding = new System.Windows.Forms.Padding(8);
			this.seperatorActionArea.Size = new System.Drawing.Size(800, 40);
			this.seperatorActionArea.TabIndex = 1;
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.panelNew);
			this.panelMain.Controls.Add(this.splitterMiddle);
			this.panelMain.Controls.Add(this.panelDel);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(4, 4);
			this.panelMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(792, 448);
			this.panelMain.TabIndex = 0;
			// 
			// panelNew
			// 
			this.panelNew.Controls.Add(this.treeViewNew);
			this.panelNew.Controls.Add(this.labelNew);
			this.panelNew.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNew.Location = new System.Drawing.Point(0, 0);
			this.panelNew.Name = "panelNew";
			this.panelNew.Size = new System.Drawing.Size(392, 448);
			this.panelNew.TabIndex = 0;
			// 
			// labelNew
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelNew, true);
			this.labelNew.AutoSize = true;
			this.labelNew.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
			this.labelNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelNew.Location = new System.Drawing.Point(0, 0);
			this.labelNew.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelNew.Name = "labelNew";
			this.labelNew.Size = new System.Drawing.Size(392, 16);
			this.labelNew.TabIndex = 0;
			this.labelNew.Text = "Segments which will be imported from the device path file to the project.";
			this.labelNew.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// splitterMiddle
			// 
			this.splitterMiddle.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterMiddle.Location = new System.Drawing.Point(392, 0);
			this.splitterMiddle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.splitterMiddle.Name = "splitterMiddle";
			this.splitterMiddle.Size = new System.Drawing.Size(3, 448);
			this.splitterMiddle.TabIndex = 1;
			this.splitterMiddle.TabStop = false;
			// 
			// panelDel
			// 
			this.panelDel.Controls.Add(this.treeViewDel);
			this.panelDel.Controls.Add(this.labelDel);
			this.panelDel.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelDel.Location = new System.Drawing.Point(395, 0);
			this.panelDel.Name = "panelDel";
			this.panelDel.Size = new System.Drawing.Size(397, 448);
			this.panelDel.TabIndex = 2;
			// 
			// labelDel
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelDel, true);
			this.labelDel.AutoSize = true;
			this.labelDel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
			this.labelDel.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDel.Location = new System.Drawing.Point(0, 0);
			this.labelDel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelDel.Name = "labelDel";
			this.labelDel.Size = new System.Drawing.Size(397, 16);
			this.labelDel.TabIndex = 0;
			this.labelDel.Text = "Segments which will be removed from the project file:";
			this.labelDel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// CompareProjectDialog
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.seperatorActionArea);
			this.Name = "CompareProjectDialog";
			this.Size = new System.Drawing.Size(800, 496);
			this.Load += new System.EventHandler(this.CompareProjectDialog_Load);
			this.seperatorActionArea.ResumeLayout(false);
			this.seperatorActionArea.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.panelNew.ResumeLayout(false);
			this.panelNew.PerformLayout();
			this.panelDel.ResumeLayout(false);
			this.panelDel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	#endregion class CompareProjectDialog
}
