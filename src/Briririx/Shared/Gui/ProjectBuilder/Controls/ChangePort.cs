/*
 * A modal dialog for editing the address of one port, shown as a tree node whose Tag is that port.
 * The constructor builds the controls and then runs InitDialog, which picks the Diagnostic Gateway
 * or serial port option from the port's current type and fills the serial list with numbers 1 to
 * 255, dropping the numbers that sibling ports with segments already use. The two radio buttons
 * share one handler, and it enables either the IP text box or the serial combo box. OK first asks
 * the optional validationHandler before closing. The caller then reads GetResult, which builds a
 * new PortAddress from whichever input is enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Components.GUI.NativeControls;


namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
	/// <summary>
	/// Dialog to change the address of a port.
	/// </summary>
	public class ChangePort : CustomManagedDialogTemplate
	{
		#region Members
		private AdvancedButton btnOK;
		private AdvancedButton btnCancel;
		private AdvancedLabel labelSerialPort;
		private ComboBox comboSerialPort;
		private AdvancedLabel labelIPAddress;
		private AdvancedLabel labelPortType;
		/// <summary>
		/// Its Tag must be a Port whose Parent is an ALVATEC. InitDialog dereferences both without
		/// checks.
		/// </summary>
		private TreeNode _node;
		private RadioButton optionDgw;
		private RadioButton optionComPort;
		private AdvancedTextBox textIPAddress;
		public delegate bool ValidationHandler(CustomDialogTemplate dialog);
		/// <summary>
		/// Called by btnOK_Click with this dialog; returning false keeps the dialog open with no
		/// DialogResult set. Left null, OK always closes.
		/// </summary>
		public ValidationHandler validationHandler = null;
		private Seperator seperatorActionArea;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor, Destructor
		/// <summary>
		/// InitializeComponent must run before InitDialog, because InitDialog writes to the
		/// controls it creates.
		/// </summary>
		public ChangePort(TreeNode referingTreeNode) {
			this._node      = referingTreeNode;
			InitializeComponent();
			InitDialog();
			this.VisibleChanged += new EventHandler(ChangePort_VisibleChanged);
		}


		///<summary>
		///Clean up any resources being used.
		///</summary>
		///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) )	{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Event handler
		/// <summary>
		/// If the port's type is neither of the two handled types, both radio buttons end up
		/// unchecked and both inputs disabled, so GetResult returns null.
		/// </summary>
		private void InitDialog() {
			Port currentPort            = this._node.Tag as Port;

			// Enable the correct option button
			optionDgw.Checked   = currentPort.Address.PortType == PortAddress.EnumPortType.DiagnosticGateway;
			optionComPort.Checked = currentPort.Address.PortType == PortAddress.EnumPortType.SerialPortOverDME;
			// Called directly so the enabled state matches the options even when setting Checked
			// did not change a value and so raised no event.
			optionDgw_CheckedChanged(this, EventArgs.Empty);

			// Fill used port list
			comboSerialPort.Items.Clear();
			// Each entry is the CombinedAddress of a serial PortAddress, the same string form that
			// GetResult parses back, so the list text and the result stay in step.
			for( int i=1; i <= 255; i++ ) {
				// Create the address type
				PortAddress serialAddress = new PortAddress(i.ToString(), PortAddress.EnumPortType.SerialPortOverDME);

				// Add the temporary object
				comboSerialPort.Items.Add(serialAddress.CombinedAddress);
			}
			comboSerialPort.SelectedIndex = 0;

			// Check if used
			foreach( Port usedPort in (currentPort.Parent as ALVATEC).Ports ) {
				if( usedPort.Address.PortType == PortAddress.EnumPortType.SerialPortOverDME ) {
					if( currentPort == usedPort )
						comboSerialPort.SelectedItem = usedPort.Address.CombinedAddress;
					else
						if( usedPort.GetSegments(true).Length > 0 )
							comboSerialPort.Items.Remove(usedPort.Address.CombinedAddress);
				}
			}
			
			// Initialise the IP Address
			if (currentPort.Address.PortType == PortAddress.EnumPortType.DiagnosticGateway)
				textIPAddress.Text      = currentPort.Address.Address;
			else
				textIPAddress.Text      = string.Empty;
		}

		/// <summary>
		/// Runs once, on the first show: it unsubscribes itself and focuses whichever input the
		/// selected option enables.
		/// </summary>
		private void ChangePort_VisibleChanged(object sender, System.EventArgs e) {
			if( this.Visible ) {
				this.VisibleChanged -= new EventHandler(ChangePort_VisibleChanged);
				if( this.optionDgw.Checked )
					this.textIPAddress.Select();
				else
					this.comboSerialPort.Select();
			}
		}

		/// <summary>
		/// Handles CheckedChanged for both radio buttons, so the two inputs are never enabled
		/// together while exactly one option is checked.
		/// </summary>
		private void optionDgw_CheckedChanged(object sender, System.EventArgs e) {
			textIPAddress.Enabled = optionDgw.Checked;
			comboSerialPort.Enabled = optionComPort.Checked;
		}
		#endregion

		#region Public routines
		/// <summary>
		/// The TreeNode on which the selection depends.
		/// </summary>
		public TreeNode ReferingNode
		{
			// The node passed to the constructor, so the caller can match GetResult back to the
			// port in its Tag.
			get {
				return this._node;
			}
		}

		#region GetResult
		/// <summary>
		/// Decides by the Enabled state, not by the radio buttons, and checks the combo box first.
		/// Example: with Serial Port checked, the selected combo text becomes the address through
		/// the one-argument PortAddress constructor. With Diagnostic Gateway checked, the trimmed
		/// IP text is used.
		/// </summary>
		public PortAddress GetResult() {
			PortAddress resultCode              = null;

			if( comboSerialPort.Enabled )
				resultCode                  = new PortAddress(comboSerialPort.SelectedItem.ToString());
			else if( textIPAddress.Enabled )
				resultCode                  = new PortAddress(textIPAddress.Text.Trim(), PortAddress.EnumPortType.DiagnosticGateway);

			return resultCode;
		}
		#endregion

		#endregion

		#region CustomManagedDialogTemplate OnInitialize override

		/// <summary>
		/// Sets the dialog title and the label and option texts from the ProjectBuilder.Strings
		/// resource, using the given fallback text when a string is not found. The OK and Cancel
		/// texts are not touched here and keep their designer values.
		/// </summary>
		protected override void OnInitialize ()
		{
			// Call the base OnInitialize
			base.OnInitialize ();

			// initialize form title
			this.Title = this.ResourceManager.GetString (
				/* Resource:   */   "ProjectBuilder.Strings",
				/* ResourceID: */   "ChangePortDialog.Title",
				/* Guid:       */   "f02d2ca6-5723-4157-b49e-02fd6bbd4980",
				/* Fallback:   */   "Change Port Settings",
				/* Comment:    */   "Title of the Change Port Dialog",
				/* Arguments:  */   new object[0]);

			this.labelPortType.Text = this.ResourceManager.GetString (
				/* Resource:   */   "ProjectBuilder.Strings",
				/* ResourceID: */   "ChangePortDialog.PortType.Label",
				/* Guid:       */   "0c0fab82-7d96-45ce-8e6e-7c10f412d237",
				/* Fallback:   */   "Port type:",
				/* Comment:    */   "Label for the Port type radio button in the Change Port Dialog",
				/* Arguments:  */   new object[0]);

			this.optionDgw.Text = this.ResourceManager.GetString (
				/* Resource:   */   "ProjectBuilder.Strings",
				/* ResourceID: */   "ChangePortDialogPortType.DiagnosticGateway",
				/* Guid:       */   "6e3ca7a9-8357-4d44-b7de-6c3b7968dfeb",
				/* Fallback:   */   "Diagnostic Gateway",
				/* Comment:    */   "Radio button label for the Diagnostic Gateway Port type in the Change Port Dialog",
				/* Arguments:  */   new object[0]);

			this.optionComPort.Text = this.ResourceManager.GetString (
				/* Resource:   */   "ProjectBuilder.Strings",
				/* ResourceID: */   "ChangePortDialogPortType.SerialPort",
				/* Guid:       */   "e3af52d8-1230-4d76-8cae-28af8bea1833",
				/* Fallback:   */   "Serial Port",
				/* Comment:    */   "Radio button label for the SerialPort Port type in the Change Port Dialog",
				/* Arguments:  */   new object[0]);

			this.labelIPAddress.Text = this.ResourceManager.GetString (
				/* Resource:   */   "ProjectBuilder.Strings",
				/* ResourceID: */   "ChangePortDialog.IPAddress.Label",
				/* Guid:       */   "93d2a9e5-482d-4924-b3a6-f1e4eb75341c",
				/* Fallback:   */   "IP-Address:",
				/* Comment:    */   "Label for the IP-Address in the Change Port Dialog",
				/* Arguments:  */   new object[0]);

			this.labelSerialPort.Text = this.ResourceManager.GetString (
				/* Resource:   */   "ProjectBuilder.Strings",
				/* ResourceID: */   "ChangePortDialog.SerialPort.Label",
				/* Guid:       */   "23967700-af6a-4f0b-9b5b-3e5b43589137",
				/* Fallback:   */   "Serial Port:",
				/* Comment:    */   "Label for the Serial Port combobox in the Change Port Dialog",
				/* Arguments:  */   new object[0]);

		}
		#endregion

		#region Import of Designer generated code
		private void InitializeComponent() {
			this.btnOK = new AdvancedButton();
			this.btnCancel = new AdvancedButton();
			this.labelSerialPort = new AdvancedLabel();
			this.comboSerialPort = new ComboBox();
			this.labelIPAddress = new AdvancedLabel();
			this.labelPortType = new AdvancedLabel();
			this.optionDgw = new RadioButton();
			this.optionComPort = new RadioButton();
			this.textIPAddress = new AdvancedTextBox();
			this.seperatorActionArea = new Seperator();
			this.seperatorActionArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
			this.btnOK.AutoSize = true;
			this.btnOK.AutoSizeDirection = AutoSizeDirection.Horizontal;
			this.btnOK.Location = new System.Drawing.Point(226, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
			this.btnCancel.AutoSize = true;
			this.btnCancel.AutoSizeDirection = AutoSizeDirection.Horizontal;
			this.btnCancel.Location = new System.Drawing.Point(309, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// labelSerialPort
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelSerialPort, true);
			this.labelSerialPort.Location = new System.Drawing.Point(48, 112);
			this.labelSerialPort.Name = "labelSerialPort";
			this.labelSerialPort.Size = new System.Drawing.Size(104, 23);
			this.labelSerialPort.TabIndex = 5;
			this.labelSerialPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboSerialPort
			// 
			this.comboSerialPort.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboSerialPort.Location = new System.Drawing.Point(152, 112);
			this.comboSerialPort.Name = "comboSerialPort";
			this.comboSerialPort.Size = new System.Drawing.Size(224, 21);
			this.comboSerialPort.TabIndex = 6;
			// 
			// labelIPAddress
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelIPAddress, true);
			this.labelIPAddress.Location = new System.Drawing.Point(48, 56);
			this.labelIPAddress.Name = "labelIPAddress";
			this.labelIPAddress.Size = new System.Drawing.Size(104, 23);
			this.labelIPAddress.TabIndex = 2;
			this.labelIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPortType
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelPortType, true);
			this.labelPortType.Location = new System.Drawing.Point(8, 8);
			this.labelPortType.Name = "labelPortType";
			this.labelPortType.Size = new System.Drawing.Size(100, 23);
			this.labelPortType.TabIndex = 0;
			// 
			// optionDgw
			// 
			this.optionDgw.Checked = true;
			this.optionDgw.Location = new System.Drawing.Point(24, 32);
			this.optionDgw.Name = "optionDgw";
			this.optionDgw.Size = new System.Drawing.Size(352, 24);
			this.optionDgw.TabIndex = 1;
			this.optionDgw.TabStop = true;
			this.optionDgw.CheckedChanged += new System.EventHandler(this.optionDgw_CheckedChanged);
			// 
			// optionComPort
			// 
			this.optionComPort.Location = new System.Drawing.Point(24, 88);
			this.optionComPort.Name = "optionComPort";
			this.optionComPort.Size = new System.Drawing.Size(352, 24);
			this.optionComPort.TabIndex = 4;
			this.optionComPort.CheckedChanged += new System.EventHandler(this.optionDgw_CheckedChanged);

			// 
			// textIPAddress
			// 
			this.textIPAddress.Location = new System.Drawing.Point(152, 56);
			this.textIPAddress.Name = "textIPAddress";
			this.textIPAddress.Size = new System.Drawing.Size(224, 20);
			this.textIPAddress.TabIndex = 3;
			// 
			// seperatorActionArea
			// 
			this.seperatorActionArea.AutoSizeDirection = AutoSizeDirection.Horizontal;
			this.seperatorActionArea.AutoSize = true;
			this.seperatorActionArea.Controls.Add(this.btnCancel);
			this.seperatorActionArea.Controls.Add(this.btnOK);
			this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperatorActionArea.Location = new System.Drawing.Point(0, 161);
			this.seperatorActionArea.Name = "seperatorActionArea";
			this.seperatorActionArea.Padding = new Padding(8);
			this.seperatorActionArea.Size = new System.Drawing.Size(392, 39);
			this.seperatorActionArea.TabIndex = 7;
			this.seperatorActionArea.Text = "seperator1";
			// 
			// ChangePort
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.seperatorActionArea);
			this.Controls.Add(this.comboSerialPort);
			this.Controls.Add(this.textIPAddress);
			this.Controls.Add(this.optionComPort);
			this.Controls.Add(this.optionDgw);
			this.Controls.Add(this.labelPortType);
			this.Controls.Add(this.labelIPAddress);
			this.Controls.Add(this.labelSerialPort);
			this.Name = "ChangePort";
			this.Size = new System.Drawing.Size(392, 200);
			this.seperatorActionArea.ResumeLayout(false);
			this.seperatorActionArea.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region btnOK_Click
		/// <summary>
		/// Leaves DialogResult unset when the handler rejects, so a modal dialog stays open for
		/// correction.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e) {
			if( validationHandler != null )
				if( !validationHandler(this) )
					return;

			this.DialogResult       = DialogResult.OK;
		}
		#endregion

		#region btnCancel_click
		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult       = DialogResult.Cancel;
		}
		#endregion
	}
}
