using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using ALVATEC;

namespace ALVATEC.NorleRix
{
    /// <summary>
    /// About dialog.
    /// </summary>
    internal sealed class About : System.Windows.Forms.Form
    {
        private Button btn_OK;
        private LinkLabel linkLabel1;
		private AdvancedLabel labelCopyright;
		private AdvancedLabel labelProductInfo;
		private PictureBox pictureBoxPFLogo;
		private Seperator seperator1;
		private AdvancedPanel advancedPanel1;

        /// <summary>
        /// Needed by the Windows Form Designer.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates a new instance of this form.
        /// </summary>
        /// <param name="resourceManager">Resource manager for localization</param>
        public About(IResourceManager resourceManager)
        {
            // The menu font is set before InitializeComponent, so the controls created there
            // inherit it. AutoScaleMode is None, so the font change does not rescale the designer
            // layout.
            this.Font = System.Windows.Forms.SystemInformation.MenuFont;
            InitializeComponent();
            this.CenterToScreen();

            // This must run after InitializeComponent, because the controls are null until then.
            // It overrides the designer's default texts.
            this.Text = resourceManager.GetString(new LocalizedString("NorleRix.Strings", "AboutDlgTitle", "82328209-fcaa-4a3f-afe0-652578bc757a", "About NorleRix", "Title of the about dialog"));
            this.btn_OK.Text = resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ButtonOk", "c347b4ed-d769-435b-bd4b-ffbe3979e51d", "OK", "Label of the button OK"));

            // Replaces the logo image loaded from the form's own designer resources.
            this.pictureBoxPFLogo.Image = resourceManager.GetImage("NorleRix.Icons", "ImagePfLogo", "6d8da91e-3c5c-4a87-a1ee-5cbc60614a93", "PF-Logo shown in the About Dialog");
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // The assembly must carry an AssemblyCopyrightAttribute, because the next line reads
            // from the result without a null check.
            System.Reflection.AssemblyCopyrightAttribute copyrightAttr = (System.Reflection.AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(System.Reflection.AssemblyCopyrightAttribute));
            labelCopyright.Text = copyrightAttr.Copyright;
            string productVersion = AlvatecOpcVersion.Version;
            string productInfo = resourceManager.GetString(new LocalizedString("NorleRix.Strings", "AboutProductInfo", "f1d75d25-f091-491d-a64f-6d463fe13695", "This application is part of the product {0} {1}.", "Product info string"));
            // Plain Replace is used instead of string.Format, so any other braces in a translation
            // are left as they are. For example, "part of the product {0} {1}." with name "X" and
            // version "2.0" becomes "part of the product X 2.0.".
            productInfo = productInfo.Replace("{0}", Application.ProductName).Replace("{1}", productVersion);
            labelProductInfo.Text = productInfo;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit Dispose call passes true; finalization skips the managed container.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.pictureBoxPFLogo = new System.Windows.Forms.PictureBox();
            this.labelCopyright = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.btn_OK = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelProductInfo = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.advancedPanel1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPFLogo)).BeginInit();
            this.seperator1.SuspendLayout();
            this.advancedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxPFLogo
            // 
            this.pictureBoxPFLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPFLogo.Image")));
            this.pictureBoxPFLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxPFLogo.Name = "pictureBoxPFLogo";
            this.pictureBoxPFLogo.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxPFLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxPFLogo.TabIndex = 0;
            this.pictureBoxPFLogo.TabStop = false;
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelCopyright.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCopyright.Location = new System.Drawing.Point(92, 53);
            this.labelCopyright.Margin = new System.Windows.Forms.Padding(84, 0, 0, 0);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(246, 16);
            this.labelCopyright.TabIndex = 1;
            this.labelCopyright.Text = "<Copyright>";
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_OK.Location = new System.Drawing.Point(264, 8);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "OK";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(0, 25);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
            this.linkLabel1.Location = new System.Drawing.Point(8, 8);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(176, 23);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Tag = "";
            this.linkLabel1.Text = "www.diagnostics.example";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelProductInfo
            // 
            this.labelProductInfo.AutoSize = true;
            this.labelProductInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelProductInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelProductInfo.Location = new System.Drawing.Point(92, 8);
            this.labelProductInfo.Margin = new System.Windows.Forms.Padding(84, 0, 0, 16);
            this.labelProductInfo.Name = "labelProductInfo";
            this.labelProductInfo.Size = new System.Drawing.Size(246, 29);
            this.labelProductInfo.TabIndex = 0;
            this.labelProductInfo.Text = "This application is part of the product QuameRen Diagnostics 1.11.7.";
            // 
            // seperator1
            // 
            this.seperator1.Controls.Add(this.btn_OK);
            this.seperator1.Controls.Add(this.linkLabel1);
            this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperator1.Location = new System.Drawing.Point(0, 98);
            this.seperator1.Name = "seperator1";
            this.seperator1.Size = new System.Drawing.Size(346, 40);
            this.seperator1.TabIndex = 2;
            // 
            // advancedPanel1
            // 
            this.advancedPanel1.Controls.Add(this.pictureBoxPFLogo);
            this.advancedPanel1.Controls.Add(this.labelCopyright);
            this.advancedPanel1.Controls.Add(this.labelProductInfo);
            this.advancedPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedPanel1.Location = new System.Drawing.Point(0, 0);
            this.advancedPanel1.Name = "advancedPanel1";
            this.advancedPanel1.Padding = new System.Windows.Forms.Padding(8);
            this.advancedPanel1.Size = new System.Drawing.Size(346, 98);
            this.advancedPanel1.TabIndex = 3;
            // 
            // About
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btn_OK;
            this.ClientSize = new System.Drawing.Size(346, 138);
            this.Controls.Add(this.advancedPanel1);
            this.Controls.Add(this.seperator1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.Text = "About NorleRix";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPFLogo)).EndInit();
            this.seperator1.ResumeLayout(false);
            this.advancedPanel1.ResumeLayout(false);
            this.advancedPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Event handler called when user clicks on the 'OK' button.
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments.</param>
        private void btn_OK_Click(object sender, System.EventArgs e)
        {
            // btn_OK already carries DialogResult.OK, so a modal caller sees OK after this Close.
            this.Close();
        }

        /// <summary>
        /// Event handler called when the user clicks on the link to follow it.
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments.</param>
        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link's displayed text is passed to the shell as the target, so that text
                // must stay launchable. A failure to start it is ignored and the dialog stays
                // open.
                System.Diagnostics.Process.Start(this.linkLabel1.Text);
            }
            catch (Exception)
            {
                // well...we tried.
            }
        }
    }
}
