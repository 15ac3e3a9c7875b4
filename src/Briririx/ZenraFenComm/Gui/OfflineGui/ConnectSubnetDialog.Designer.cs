using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Components.GUI.NativeControls;


namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
    /// <summary>
    /// The ConnectSubnetDialog offers the user the possibility to enter an ip address.
    /// This address is used to connect to a subnet where the devices can not be connected by sending a broadcast.
    /// </summary>
    // $(ED124F34-7BD9-4aa9-B250-EDA3A144FEAC) ( DO NOT DELETE THIS COMMENT! )
    public partial class ConnectSubnetDialog : CustomManagedDialogTemplate
    {

        #region Component Designer generated code

        /// <summary>
        /// Required by the Designer
        /// </summary>
        private System.ComponentModel.IContainer components;
		private PrireLin.Components.GUI.NativeControls.Seperator seperator;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonOk;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonCancel;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelDescription;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelIPTextbox;
		private PrireLin.Components.GUI.NativeControls.IPTextBox ipTextBox;

		private void InitializeComponent()
		{
			this.seperator = new PrireLin.Components.GUI.NativeControls.Seperator();
			this.buttonCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.buttonOk = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.labelDescription = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.ipTextBox = new PrireLin.Components.GUI.NativeControls.IPTextBox();
			this.panelIPTextbox = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.seperator.SuspendLayout();
			this.panelIPTextbox.SuspendLayout();
			this.SuspendLayout();
			// 
			// seperator
			// 
			this.seperator.AutoSize = true;
			this.seperator.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.seperator.Controls.Add(this.buttonCancel);
			this.seperator.Controls.Add(this.buttonOk);
			this.seperator.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.seperator.Location = new System.Drawing.Point(0, 128);
			this.seperator.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.seperator.Name = "seperator";
			this.seperator.Padding = new System.Windows.Forms.Padding(8);
			this.seperator.Size = new System.Drawing.Size(336, 22);
			this.seperator.TabIndex = 2;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonCancel.Location = new System.Drawing.Point(253, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 6);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.AutoSize = true;
			this.buttonOk.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonOk.Location = new System.Drawing.Point(170, 8);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 6);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// tooltipProxy
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelDescription, true);
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDescription.Location = new System.Drawing.Point(8, 8);
			this.labelDescription.Margin = new System.Windows.Forms.Padding(8);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(320, 3);
			this.labelDescription.TabIndex = 0;
			// 
			// ipTextBox
			// 
			this.ipTextBox.Location = new System.Drawing.Point(0, 0);
			this.ipTextBox.Name = "ipTextBox";
			this.ipTextBox.Size = new System.Drawing.Size(216, 24);
			this.ipTextBox.TabIndex = 0;
			// 
			// panelIPTextbox
			// 
			this.panelIPTextbox.AutoSize = true;
			this.panelIPTextbox.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelIPTextbox.Controls.Add(this.ipTextBox);
			this.panelIPTextbox.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelIPTextbox.Location = new System.Drawing.Point(8, 19);
			this.panelIPTextbox.Margin = new System.Windows.Forms.Padding(8, 0, 8, 8);
			this.panelIPTextbox.Name = "panelIPTextbox";
			this.panelIPTextbox.Size = new System.Drawing.Size(320, 24);
			this.panelIPTextbox.TabIndex = 1;
			// 
			// ConnectSubnetDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoSize = true;
			this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelIPTextbox);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.seperator);
			this.Name = "ConnectSubnetDialog";
			this.Size = new System.Drawing.Size(336, 150);
			this.seperator.ResumeLayout(false);
			this.seperator.PerformLayout();
			this.panelIPTextbox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private member attributes

        // $(EA8AA7F9-7F62-4820-9556-CB8CB1C68FC5) ( DO NOT DELETE THIS COMMENT! )

        #endregion

		#region Private properties

		private string ipAddress;
        #endregion

        #region Public properties

        /// <summary>
        /// Returns the ip address entered by the user.
        /// </summary>
        // $(89492BE7-01C5-480e-8CC2-3DFAAC34CB92) ( DO NOT DELETE THIS COMMENT! )
        public string IpAddress
        {
            get { return ipAddress; }
        }
        #endregion
    }
}
