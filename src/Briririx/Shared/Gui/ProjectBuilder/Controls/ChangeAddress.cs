/*
 * Modal dialog in which the user picks a new address for a tree node from a drop-down list. The
 * node passed in is only stored and handed back through ReferingNode, so the caller knows what to
 * change after the dialog closes with OK. The combo box is reached through pass-through
 * properties, and the title and label text are localized in OnInitialize.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
	using PrireLin.Frameworks.GUIBase.BaseControls;
	using BrinoLin.Infrastructure.Localization;
	using PrireLin.Components.GUI.NativeControls;

	/// <summary>
	/// Zusammenfassung für ChangeAddress.
	/// </summary>
	public class ChangeAddress : CustomManagedDialogTemplate
	{
		private AdvancedButton btnOK;
		private AdvancedButton btnCancel;
		private System.Windows.Forms.ComboBox comboBox;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel label;
		private System.Windows.Forms.TreeNode node;
		private PrireLin.Components.GUI.NativeControls.Seperator seperatorActionArea;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChangeAddress(System.Windows.Forms.TreeNode referingTreeNode)
		{
			node = referingTreeNode;
			InitializeComponent();
		}

		#region Dispose
		/// <summary> 
		/// Nach Verwendung alle verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.btnCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.label = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.seperatorActionArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.AutoSize = true;
			this.btnOK.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.btnOK.Location = new System.Drawing.Point(83, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AutoSize = true;
			this.btnCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.btnCancel.Location = new System.Drawing.Point(166, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Items.AddRange(new object[] {
				"1",
				"2",
				"3",
				"4",
				"5",
				"6",
				"7",
				"8",
				"9"});
			this.comboBox.Location = new System.Drawing.Point(8, 16);
			this.comboBox.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(233, 21);
			this.comboBox.TabIndex = 1;
			// 
			// label
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.label, true);
			this.label.AutoSize = true;
			this.label.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.label.BackColor = System.Drawing.Color.Transparent;
			this.label.Dock = System.Windows.Forms.DockStyle.Top;
			this.label.Location = new System.Drawing.Point(8, 8);
			this.label.Margin = new System.Windows.Forms.Padding(8);
			this.label.Name = "label";
			this.label.Padding = new System.Windows.Forms.Padding(0);
			this.label.Size = new System.Drawing.Size(233, 0);
			this.label.TabIndex = 0;
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// seperatorActionArea
			// 
			this.seperatorActionArea.AutoSize = true;
			this.seperatorActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.seperatorActionArea.Controls.Add(this.btnCancel);
			this.seperatorActionArea.Controls.Add(this.btnOK);
			this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperatorActionArea.Location = new System.Drawing.Point(0, 83);
			this.seperatorActionArea.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.seperatorActionArea.Name = "seperatorActionArea";
			this.seperatorActionArea.Padding = new System.Windows.Forms.Padding(8);
			this.seperatorActionArea.Size = new System.Drawing.Size(249, 39);
			this.seperatorActionArea.TabIndex = 2;
			this.seperatorActionArea.Text = "seperator1";
			// 
			// ChangeAddress
			// 
			this.AcceptButton = this.btnOK;
			this.AutoSize = true;
			this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.comboBox);
			this.Controls.Add(this.seperatorActionArea);
			this.Controls.Add(this.label);
			this.Name = "ChangeAddress";
			this.Size = new System.Drawing.Size(249, 122);
			this.seperatorActionArea.ResumeLayout(false);
			this.seperatorActionArea.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Properties
		/// <summary>
		/// These properties forward straight to the combo box. The designer fills Items with the
		/// strings "1" to "9", and the drop-down list style means only listed entries can be
		/// chosen.
		/// </summary>
		public object DataSource 
		{
			get {return comboBox.DataSource;}
			set {comboBox.DataSource = value;}
		}

		/// <summary>
		/// Returns -1 when nothing is selected, as ComboBox does.
		/// </summary>
		public int SelectedIndex 
		{
			get {return comboBox.SelectedIndex;}
			set {comboBox.SelectedIndex = value;}
		}

		public object SelectedItem 
		{
			get {return comboBox.SelectedItem;}
			set {comboBox.SelectedItem = value;}
		}

		public System.Windows.Forms.ComboBox.ObjectCollection Items
		{
			get {return comboBox.Items;}
		}

		public string LabelText
		{
			get {return label.Text;}
			set {label.Text = value;}
		}

		public System.Windows.Forms.TreeNode ReferingNode
		{
			get {return node;}
		}
		#endregion

		/// <summary>
		/// Runs after the base initialization and takes both strings from the inherited
		/// ResourceManager, with English fallbacks.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize ();
			this.Title = this.ResourceManager.GetString(new LocalizedString("ProjectBuilder.Strings", "ChangeAddressDialog.Title", "f021711d-ea66-4d78-900f-a6eb2f9d34fa", "Change Address", "Change Address Dialog Title"));
			this.LabelText = this.ResourceManager.GetString("ProjectBuilder.Strings","ChangeAddressDialog.RearrangeLabel","b4ca4ae0-09b8-47fc-85f4-28474d071f95","New address: ","Text of the label within the dialog 'Rearrange Address'");
		}

		#region Event Handler
		/// <summary>
		/// OK and Cancel only set DialogResult. AcceptButton and CancelButton also map Enter and
		/// Escape to them.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		#endregion
	}
}
