/*
 * Shows the logic blocks of a CabinetBlocksManager as a radio button list and returns the block
 * the user picks in the public LogicBlock field. The constructor stores the manager before
 * building the controls, OnInitialize fills in the texts, and PerformInitialLayout adds one item
 * per block, marked with whether the manager lists it as available, then checks the first enabled
 * item. When the dialog closes, the checked item's Tag is copied into LogicBlock, while the OK and
 * Cancel buttons only set DialogResult, so callers read that to know whether to use the field.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

using Briririx.DataTypes.ZenraFen;


namespace Briririx.ZenraFen.Controls.Parameterization.TBIO
{
	/// <summary>
	/// This dialog is for selecting one of the defined logic blocks in the cabinets description table
	/// </summary>
	public class CabinetBlocksSelector : CustomManagedDialogTemplate
	{
		#region Fields
		//====================================================================================
		// Fields
		//------------------------------------------------------------------------------------
		// Misc
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set once in the constructor and read only in PerformInitialLayout, which takes both the
		/// full block list and the available block list from it.
		/// </summary>
		private readonly CabinetBlocksManager _manager;
		// GUI Controls
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonOk;
		private PrireLin.Components.GUI.NativeControls.RadioButtonGroup radioButtonGroup;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonCancel;
		public PrireLin.Components.GUI.NativeControls.Seperator panelButtons;
		//------------------------------------------------------------------------------------
		// Results
		public Briririx.DataTypes.ZenraFen.CabinetBlocksDescription.LogicBlock LogicBlock;
		//------------------------------------------------------------------------------------
		#endregion
		#region Lifecycle
		//====================================================================================
		/// <summary>
		/// Creates and initializes the form
		/// </summary>
		public CabinetBlocksSelector(CabinetBlocksManager manager)
		{
			// Init
			_manager = manager;

			// Forward to generated code
			InitializeComponent();
		}
		//------------------------------------------------------------------------------------
		/// <summary>
		/// Loads the GUI with strings from the ResourceManager. Logic is from 
		/// CustomManagedDialogTemplate.
		/// </summary>
		protected override void OnInitialize()
		{
			// The base runs first, so the texts set below are not overwritten by its own setup.
			base.OnInitialize();

			// Set contents
			Title        = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings","CabinetBlocks.SelectBlockDialog","091434a7-4453-4ac2-a870-5f477a4ff4f7", "Logic Block Selection", "Dialog title");
			// The group's Text holds the explanation line shown above the choices.
			this.radioButtonGroup.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings","CabinetBlocks.SelectBlockExplanation","e323a6a6-aa98-4b0a-8752-d758591d0882", "Please select the logic block you want to use:", "Explanation on GUI");
			// Button captions come from the common string table, not from this control's own
			// table.
			this.buttonOk.Text = ResourceManager.GetString("Resources.PrireLin.CommonStrings","MessageboxButton.Ok","e2110eec-9df4-4b2c-8502-1ef5d08780c1", "OK", "---"); 
			this.buttonCancel.Text = ResourceManager.GetString("Resources.PrireLin.CommonStrings","MessageboxButton.Cancel","7063f226-f488-44d4-a941-1b7e3635252c", "Cancel", "---");
							
		}
		//------------------------------------------------------------------------------------
		/// <summary>
		/// Performs the initial layout and state update. Especially, the radiobuttons are 
		/// setup: one button per logic block of the manager, flagged by whether the block is 
		/// available, and the first enabled button is checked.<br/>
		/// Logic is from CustomManagedDialogTemplate.
		/// </summary>
		/// <param name="maximumSize"></param>
		protected override void PerformInitialLayout(Size maximumSize)
		{
			// Determine the available blocks
			ArrayList selectedBlocks = _manager.GetAvailableLogicBlocks();

			// Setup the buttons
			this.radioButtonGroup.SuspendLayout();
			// ArrayList.Contains compares with Equals, so a block counts as available only if an
			// object from GetAvailableLogicBlocks equals this one from GetAllLogicBlocks.
			foreach (CabinetBlocksDescription.LogicBlock block in _manager.GetAllLogicBlocks())
			{
				// Setup button
				this.radioButtonGroup.Items.Add(new RadioButtonGroupItem(
					ResourceManager.GetString(block.Name),
					selectedBlocks.Contains(block),
					false,
					block,
					null,
					false));
			}
			// Passing true lays the group out once after all items are added, not once per item.
			this.radioButtonGroup.ResumeLayout(true);
			// Check the first enabled item
			foreach (RadioButtonGroupItem item in this.radioButtonGroup.Items)
			{
				// If no block is available, no item is checked, and on closing LogicBlock keeps
				// its old value, which is null on a new dialog.
				if (item.Enabled)
				{
					item.Checked = true;
					// Stopping here leaves exactly one item checked, so the radio group starts
					// with a single choice.
					break;
				}
			}
		}
		//------------------------------------------------------------------------------------
		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Free resources
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Forward to inherited method
			base.Dispose(disposing);
		}
		//------------------------------------------------------------------------------------
		#endregion
		#region Code generated by designer
		//====================================================================================
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOk = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.radioButtonGroup = new PrireLin.Components.GUI.NativeControls.RadioButtonGroup();
			this.buttonCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.panelButtons = new PrireLin.Components.GUI.NativeControls.Seperator();
			((System.ComponentModel.ISupportInitialize)(this.radioButtonGroup)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOk.AutoSize = true;
			this.buttonOk.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.buttonOk.Location = new System.Drawing.Point(378, 8);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 6);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Click += new System.EventHandler(buttonOk_Click);
			// 
			// radioButtonGroup
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.radioButtonGroup, true);
			this.radioButtonGroup.AutoSize = true;
			this.radioButtonGroup.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.radioButtonGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioButtonGroup.FrameStyle = PrireLin.Components.GUI.NativeControls.FrameStyle.NoFrame;
			this.radioButtonGroup.ItemSpacing = 5;
			this.radioButtonGroup.Location = new System.Drawing.Point(8, 8);
			this.radioButtonGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.radioButtonGroup.Name = "radioButtonGroup";
			this.radioButtonGroup.PaddingInner = new System.Windows.Forms.Padding(12);
			this.radioButtonGroup.Size = new System.Drawing.Size(536, 30);
			this.radioButtonGroup.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.buttonCancel.Location = new System.Drawing.Point(461, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 6);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
			// 
			// panelButtons
			// 
			this.panelButtons.AutoSize = true;
			this.panelButtons.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Controls.Add(this.buttonOk);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons.Location = new System.Drawing.Point(8, 50);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Padding = new System.Windows.Forms.Padding(8);
			this.panelButtons.SeperatorAlign = System.Windows.Forms.AnchorStyles.None;
			this.panelButtons.Size = new System.Drawing.Size(536, 22);
			this.panelButtons.TabIndex = 2;
			// 
			// CabinetBlocksSelector
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoSize = true;
			this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.radioButtonGroup);
			this.Name = "CabinetBlocksSelector";
			this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
			this.Size = new System.Drawing.Size(552, 120);
			((System.ComponentModel.ISupportInitialize)(this.radioButtonGroup)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.panelButtons.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		//------------------------------------------------------------------------------------
		#endregion
		#region Event handlers
		//====================================================================================
		/// <summary>
		/// Collects the result of the dialog
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Walk through the radio buttons
			foreach (RadioButtonGroupItem item in this.radioButtonGroup.Items)
			{
				// Runs for every close, Cancel included, so LogicBlock may be set even when
				// DialogResult is Cancel.
				if (item.Checked)
				{
					// The cast expects the Tag to be a LogicBlock; the items built in
					// PerformInitialLayout pass the block as their fourth constructor argument,
					// and the cast depends on that argument ending up in Tag.
					LogicBlock = ((CabinetBlocksDescription.LogicBlock)item.Tag);
					break;
				}
			}

			// Called after the field is set, so anything the base class does while closing already
			// sees the chosen block.
			base.OnClosing (e);
		}
		//------------------------------------------------------------------------------------
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Set the result to positive
			base.DialogResult = DialogResult.OK;
		}
		//------------------------------------------------------------------------------------
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Set the result to negative
			base.DialogResult = DialogResult.Cancel;
		}
		//------------------------------------------------------------------------------------
		#endregion
	}
}
