using System;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Adm.Controls
{
	partial class FieldbusTypeDialog
	{
		//##### MarkerTargetElementInfo begin #####
		private System.ComponentModel.IContainer components;
		//id:[System.Resources.ResourceManager-Properties-Settings] c:[] p:["resources"] t:[ResourceManager] ns:[System.Resources]
		//id:[PrireLin.Components.GUI.NativeControls.AdvancedLabel-Properties-Settings] c:[advancedLabel1] p:[AdvancedLabel] t:[AdvancedLabel] ns:[PrireLin.Components.GUI.NativeControls]
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel advancedLabel1;
		//id:[PrireLin.Components.GUI.NativeControls.Seperator-Properties-Settings] c:[seperator1] p:[Seperator] t:[Seperator] ns:[PrireLin.Components.GUI.NativeControls]
		private PrireLin.Components.GUI.NativeControls.Seperator seperator1;
		//id:[] p:[Button] t:[Button] target-asm:[] target-ns:[System.Windows.Forms]
		private System.Windows.Forms.Button buttonCancel;
		//id:[PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton-Properties-Settings] c:[buttonFoundationFieldbus] p:[ImageOfficeXpButton] t:[ImageOfficeXpButton] ns:[PrireLin.Components.GUI.NativeControls]
		private PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton buttonFoundationFieldbus;
		//id:[PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton-Properties-Settings] c:[buttonProfibus] p:[ImageOfficeXpButton] t:[ImageOfficeXpButton] ns:[PrireLin.Components.GUI.NativeControls]
		private PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton buttonProfibus;
		//##### MarkerTargetElementInfo end #####

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(FieldbusTypeDialog));
			this.advancedLabel1 = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonFoundationFieldbus = new PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton();
			this.buttonProfibus = new PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton();
			this.seperator1.SuspendLayout();
			this.SuspendLayout();
			// 
			// advancedLabel1
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.advancedLabel1, true);
			this.advancedLabel1.AutoSize = true;
			this.advancedLabel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.advancedLabel1.Text = "Please select the Fieldbus Type:";
			this.advancedLabel1.Location = new System.Drawing.Point(8, 8);
			this.advancedLabel1.Name = "advancedLabel1";
			this.advancedLabel1.Size = new System.Drawing.Size(168, 17);
			this.advancedLabel1.TabIndex = 1;
			// 
			// seperator1
			// 
			this.seperator1.Controls.Add(this.buttonCancel);
			this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperator1.Location = new System.Drawing.Point(0, 240);
			this.seperator1.Name = "seperator1";
			this.seperator1.Size = new System.Drawing.Size(408, 40);
			this.seperator1.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(264, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(136, 24);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonFoundationFieldbus
			// 
			this.buttonFoundationFieldbus.Image = ((System.Drawing.Image)(resources.GetObject("buttonFoundationFieldbus.Image")));
			this.buttonFoundationFieldbus.Location = new System.Drawing.Point(24, 48);
			this.buttonFoundationFieldbus.Name = "buttonFoundationFieldbus";
			this.buttonFoundationFieldbus.Size = new System.Drawing.Size(168, 168);
			this.buttonFoundationFieldbus.TabIndex = 2;
			this.buttonFoundationFieldbus.Click += new System.EventHandler(this.buttonFoundationFieldbus_Click);
			// 
			// buttonProfibus
			// 
			this.buttonProfibus.Image = ((System.Drawing.Image)(resources.GetObject("buttonProfibus.Image")));
			this.buttonProfibus.Location = new System.Drawing.Point(216, 48);
			this.buttonProfibus.Name = "buttonProfibus";
			this.buttonProfibus.Size = new System.Drawing.Size(168, 168);
			this.buttonProfibus.TabIndex = 3;
			this.buttonProfibus.Click += new System.EventHandler(this.buttonProfibus_Click);
			// 
			// FieldbusTypeDialog
			// 
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonProfibus);
			this.Controls.Add(this.buttonFoundationFieldbus);
			this.Controls.Add(this.seperator1);
			this.Controls.Add(this.advancedLabel1);
			this.Name = "FieldbusTypeDialog";
			this.Size = new System.Drawing.Size(408, 280);
			this.Title = "Fieldbus Type Setup";
			this.seperator1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code

	}
}
