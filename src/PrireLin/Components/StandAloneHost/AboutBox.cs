using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// Summary description for About.
    /// </summary>
    public class AboutBox : Form
    {
        #region Data Members

        /// <summary>
        /// Reference value passed with the typed password to MD5Provider.IsPasswordValid when the
        /// dialog closes.
        /// </summary>
        private static readonly byte[] MD5reference = new byte[32]; // password hash placeholder
        private PictureBox pictureBoxPfLogo;
        private AdvancedLabel labelVersion;
        private AdvancedButton buttonClose;
        private Seperator seperatorActionArea;
        private AdvancedLabel labelCopyright;
        private AdvancedLabel labelApplication;
        private AdvancedPanel panelTextLayout;
        private AdvancedPanel advancedPanel1;
        private System.ComponentModel.Container components;
        private readonly Assembly _versionInfoAssembly;
        /// <summary>
        /// Only read when the logo is double-clicked, so it must be set before then to have any
        /// effect.
        /// </summary>
        private bool _enableServiceModeActivation;
        /// <summary>
        /// Written only in AboutBox_Closed; stays false when no password was typed.
        /// </summary>
        private bool _serviceModeActivated;
        /// <summary>
        /// Null until the first qualifying double-click creates it.
        /// </summary>
        private AdvancedTextBox textboxPassword;
        #endregion

        #region Constructors and Destructors

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The label texts set here are replaced in OnVisibleChanged, and the Close button serves
        /// as both the Accept and Cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrireLin.Components.StandAloneHost.AboutBox));
            this.pictureBoxPfLogo = new System.Windows.Forms.PictureBox();
            this.labelApplication = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelVersion = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelCopyright = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.buttonClose = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.panelTextLayout = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.advancedPanel1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPfLogo)).BeginInit();
            this.seperatorActionArea.SuspendLayout();
            this.panelTextLayout.SuspendLayout();
            this.advancedPanel1.SuspendLayout();
            this.SuspendLayout();
            
            // 
            // pictureBoxPfLogo
            // 
            this.pictureBoxPfLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPfLogo.Image")));
            this.pictureBoxPfLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxPfLogo.Name = "pictureBoxPfLogo";
            this.pictureBoxPfLogo.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxPfLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxPfLogo.TabIndex = 3;
            this.pictureBoxPfLogo.TabStop = false;
            this.pictureBoxPfLogo.DoubleClick += new System.EventHandler(this.PictureBoxPfLogo_DoubleClick);
            
            // 
            // labelApplication
            // 	
            this.labelApplication.AutoSize = true;
            this.labelApplication.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.labelApplication.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelApplication.Ellipsis = AdvancedLabelEllipsis.End;
            this.labelApplication.Location = new System.Drawing.Point(0, 0);
            this.labelApplication.Name = "labelApplication";
            this.labelApplication.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.labelApplication.Size = new System.Drawing.Size(286, 23);
            this.labelApplication.TabIndex = 4;
            this.labelApplication.Text = "Application";
            
            // 
            // labelVersion
            // 	
            this.labelVersion.AutoSize = true;
            this.labelVersion.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.labelVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelVersion.Ellipsis = AdvancedLabelEllipsis.End;
            this.labelVersion.Location = new System.Drawing.Point(0, 23);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.labelVersion.Size = new System.Drawing.Size(286, 23);
            this.labelVersion.TabIndex = 5;
            this.labelVersion.Text = "Version";
            
            // 
            // labelCopyright
            // 		
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.labelCopyright.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCopyright.Ellipsis = AdvancedLabelEllipsis.End;
            this.labelCopyright.Location = new System.Drawing.Point(0, 46);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.labelCopyright.Size = new System.Drawing.Size(286, 23);
            this.labelCopyright.TabIndex = 6;
            this.labelCopyright.Text = "Copyright";
            
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(274, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(104, 23);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Close";
            
            // 
            // seperatorActionArea
            // 			
            this.seperatorActionArea.AutoSize = true;
            this.seperatorActionArea.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.seperatorActionArea.Controls.Add(this.buttonClose);
            this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperatorActionArea.Location = new System.Drawing.Point(4, 119);
            this.seperatorActionArea.Name = "seperatorActionArea";
            this.seperatorActionArea.Padding = new System.Windows.Forms.Padding(8, 8, 8, 4);
            this.seperatorActionArea.Size = new System.Drawing.Size(378, 35);
            this.seperatorActionArea.TabIndex = 8;
            
            // 
            // panelTextLayout
            // 
            this.panelTextLayout.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.panelTextLayout.Controls.Add(this.labelCopyright);
            this.panelTextLayout.Controls.Add(this.labelVersion);
            this.panelTextLayout.Controls.Add(this.labelApplication);
            this.panelTextLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTextLayout.Location = new System.Drawing.Point(92, 12);
            this.panelTextLayout.Margin = new System.Windows.Forms.Padding(92, 12, 0, 0);
            this.panelTextLayout.Name = "panelTextLayout";
            this.panelTextLayout.Size = new System.Drawing.Size(286, 103);
            this.panelTextLayout.TabIndex = 0;
            
            // 
            // advancedPanel1
            // 
            this.advancedPanel1.Controls.Add(this.pictureBoxPfLogo);
            this.advancedPanel1.Controls.Add(this.panelTextLayout);
            this.advancedPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedPanel1.Location = new System.Drawing.Point(4, 4);
            this.advancedPanel1.Name = "advancedPanel1";
            this.advancedPanel1.Size = new System.Drawing.Size(378, 115);
            this.advancedPanel1.TabIndex = 9;
            
            // 
            // AboutBox
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(386, 158);
            this.Controls.Add(this.advancedPanel1);
            this.Controls.Add(this.seperatorActionArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Closed += new System.EventHandler(this.AboutBox_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPfLogo)).EndInit();
            this.seperatorActionArea.ResumeLayout(false);
            this.seperatorActionArea.PerformLayout();
            this.panelTextLayout.ResumeLayout(false);
            this.panelTextLayout.PerformLayout();
            this.advancedPanel1.ResumeLayout(false);
            this.advancedPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public Methods and Operators
        
        /// <summary>
        /// Constructor
        /// </summary>
        public AboutBox(Assembly versionInfoAssembly)
        {
            // Set before InitializeComponent so the controls created there pick up the menu font.
            this.Font = SystemInformation.MenuFont;
            this._versionInfoAssembly = versionInfoAssembly;
            InitializeComponent();
        }

        #endregion

        #region Properties

        public bool EnableServiceModeActivation
        {
            get { return _enableServiceModeActivation; }
            set { _enableServiceModeActivation = value; }
        }

        public bool ServiceModeActivated
        {
            get { return _serviceModeActivated; }
        }
        #endregion

        #region Overrides

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            string assemblyTitle = string.Empty;
            string assemblyCopyright = string.Empty;
            object[] attributes = this._versionInfoAssembly.GetCustomAttributes(false);
            foreach (object attribute in attributes)
            {
                if (attribute is AssemblyCopyrightAttribute) assemblyCopyright = (attribute as AssemblyCopyrightAttribute).Copyright;
                else if (attribute is AssemblyTitleAttribute) assemblyTitle = (attribute as AssemblyTitleAttribute).Title;
            }
            // Labels are only updated when the form is becoming visible.
            if (this.Visible)
            {
                this.labelApplication.Text = assemblyTitle;
                this.labelVersion.Text = "Version " + _versionInfoAssembly.GetName().Version;
                this.labelCopyright.Text = "Copyright " + assemblyCopyright;
            }
        }

        private void PictureBoxPfLogo_DoubleClick(object sender, EventArgs e)
        {
            if(_enableServiceModeActivation)
            {
                // If the version label is still present, the password box has not been added yet;
                // later double-clicks only refocus the existing box.
                if (panelTextLayout.Controls.Contains(labelVersion))
                {
                    this.labelApplication.Text = "Please enter password for service mode:";
                    textboxPassword = new AdvancedTextBox();
                    textboxPassword.UseSystemPasswordChar = true;
                    textboxPassword.Dock = DockStyle.Top;
                    textboxPassword.AutoSize = true;
                    this.panelTextLayout.Controls.Remove(this.labelVersion);
                    this.panelTextLayout.Controls.Remove(this.labelCopyright);
                    this.panelTextLayout.Controls.Add(this.textboxPassword);
                    // Child index 0 is docked last among the Top-docked controls, so the box sits
                    // below the prompt label.
                    this.panelTextLayout.Controls.SetChildIndex(this.textboxPassword, 0);
                }
                textboxPassword.Focus();
            }
        }
        private void AboutBox_Closed(object sender, EventArgs e)
        {
            // Checked only when text was entered, so closing with an empty box leaves
            // ServiceModeActivated unchanged.
            if (this.textboxPassword != null && textboxPassword.Text.Length>0) _serviceModeActivated = MD5Provider.IsPasswordValid(textboxPassword.Text, MD5reference);
        }
        #endregion
    }
}
