using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BrinoLin.Infrastructure.Localization;

namespace ALVATEC.NorleRix
{
	/// <summary>
	/// A small modal dialog which tells the user that an elevated function
	/// is in progress.
	/// </summary>
	public sealed class ElevationInProgressDlg : Form
	{
		/// <summary>
		/// The label is the only control. With no control box, ElevationTasks closes the dialog
		/// once the helper process exits.
		/// </summary>
		private System.Windows.Forms.Label label;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="ElevationInProgressDlg"/> class.
    /// </summary>
    /// <param name="resourceManager">The resource manager.</param>
    public ElevationInProgressDlg(IResourceManager resourceManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set after InitializeComponent, so the system menu font replaces the font chosen in
			// the designer.
			this.Font = System.Windows.Forms.SystemInformation.MenuFont;
			AutoScaleBaseSize = System.Drawing.Size.Empty;
			// an empty base size scales nothing (Mono divides by it unless AutoScale is off)
			AutoScale = false;
			
			//  The title and the label text are taken from the language resource DLLs.
			
			Text = resourceManager.GetString(new LocalizedString(
                                "NorleRix.Strings",
                                "ElevationDlgTitle",                            // Message token
                                "21bedf3d-ed07-407d-99ba-c80a9c424d15",         // CODIA GUID
                                "NorleRix - Elevated task in progress",
                                                                                // Default value
                                "Title of the elevation dialog",                // Comment
                                new object[] {                                  // Arguments to display in message
                                             }));
			// The localized title and label replace the designer texts, which equal the default
			// values given here.
			label.Text = resourceManager.GetString(new LocalizedString(
                                "NorleRix.Strings",
                                "ElevationDlgLabel",                            // Message token
                                "0fa706fb-2fab-4e3f-ae47-3be93d89d4e6",         // CODIA GUID
                                "Elevated task in progress, please wait...",    // Default value
                                "Message of the elevation dialog",              // Comment
                                new object[] {                                  // Arguments to display in message
                                             }));
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only on explicit disposal, not when called from the
      // finalizer.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof (ElevationInProgressDlg));
      this.label = new System.Windows.Forms.Label();
      this.SuspendLayout();
      //
      // label
      //
      this.label.Location = new System.Drawing.Point(24, 24);
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size(328, 32);
      this.label.TabIndex = 0;
      this.label.Text = "Elevated task in progress, please wait...";
      //
      // ElevationInProgressDlg
      //
      this.ClientSize = new System.Drawing.Size(360, 61);
      this.ControlBox = false;
      this.Controls.Add(this.label);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ElevationInProgressDlg";
      this.ShowInTaskbar = false;
      this.Text = "NorleRix - Elevated task in progress";
      this.ResumeLayout(false);
    }
		#endregion
	}
}
