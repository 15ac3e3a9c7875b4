/*
 * Shows a dialog that waits until the number of online sessions drops to one or fewer. The
 * constructor builds an observer subscribed to the session-count data path and enables it.
 * Initialize must then hand that observer to a data access manager before any count can arrive.
 * Each count update may set the result to OK, the Cancel button ends the dialog with Cancel, and a
 * release on application exit sets Ignore.
 */
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Adm.Gui.FirmwareUpdate
{
	/// <summary>
    /// Dieser Dialog wird angezeigt, wenn das FirmwareUpdate-GUI gestartet wird,
	/// wobei noch eine Online-Applikation gestartet ist. Diese muss dann erst
	/// geschlossen werden, bevor das Firmware-Update angezeigt werden kann.
	/// </summary>
	public partial class WaitAllApplicationsClosedDialog : CustomManagedDialogTemplate
	{
        private PictureBox pictureBox1;
		private Seperator seperator1;
		private AdvancedLabel labelUserHint;
        private System.Windows.Forms.Button buttonCancel;

		private System.ComponentModel.Container components = null;

		private Observer guiCountObserver;

		/// <summary>
		/// The enum value is the client reference that tags this subscription's updates, so the
		/// update handler can pick them out.
		/// </summary>
		enum SubscriptionId
		{
			OnlineGuiCount,
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WaitAllApplicationsClosedDialog));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelUserHint = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.seperator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 37);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // seperator1
            // 
            this.seperator1.Controls.Add(this.buttonCancel);
            this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperator1.Location = new System.Drawing.Point(0, 76);
            this.seperator1.Name = "seperator1";
            this.seperator1.Size = new System.Drawing.Size(344, 36);
            this.seperator1.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(264, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            // 
            // labelUserHint
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelUserHint, true);
            this.labelUserHint.AutoSize = true;
            this.labelUserHint.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.labelUserHint.Text = "All other functions have to be closed, before Firmware Update can be started.";
            this.labelUserHint.Location = new System.Drawing.Point(64, 8);
            this.labelUserHint.Name = "labelUserHint";
            this.labelUserHint.Size = new System.Drawing.Size(272, 30);
            this.labelUserHint.TabIndex = 0;
            // 
            // customManagedDialogTemplate
            // 
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelUserHint);
            this.Controls.Add(this.seperator1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "WaitAllApplicationsClosedDialog";
            this.Size = new System.Drawing.Size(344, 112);
            this.Title = "Starting Firmware Update...";
            this.seperator1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		public WaitAllApplicationsClosedDialog()
		{
			InitializeComponent();

			this.guiCountObserver = new Observer(this);
			this.guiCountObserver.AddSubscription((byte) SubscriptionId.OnlineGuiCount, new DataPath("SessionState.NumberOfOnlineSessions"));
			this.guiCountObserver.Update += new ObserverUpdateEventHandler(guiCountObserver_Update);
			this.guiCountObserver.Enabled = true;
		}


		protected override void OnInitialize()
		{
			base.OnInitialize();

			// properties
			this.labelUserHint.Text = ResourceManager.GetString("Briririx.Adm.Gui.FirmwareUpdate",
				"WaitApplicationsClosingDialog.Text",
				"3c4558d0-d46d-4994-bb63-460869f71351",
				"All other functions have to be closed, before Firmware Update can be started.",
				"Text of the dialog window that is shown when the FW Update GUI is opened while another Online GUI is still opened.", new object[] {});

			this.buttonCancel.Text = ResourceManager.GetString("Briririx.Adm.Gui.FirmwareUpdate",
				"WaitApplicationsClosingDialog.CancelButton.Text",
				"0384b442-6aa7-45c6-b885-c6be9889339e",
				"Cancel",
				"Text of the Cancel button of dialog window that is shown when the FW Update GUI is opened while another Online GUI is still opened.", new object[] {});
		}
		

		public void Initialize(IDataAccessManager dataAccessManager)
		{
			// Until this call registers the observer, no session count reaches the update handler,
			// so the dialog cannot close with OK.
			dataAccessManager.AddObserver(this.guiCountObserver);
		}


		/// <summary>
		/// Closes the dialog (OK) once this is the only online session left.
		/// </summary>
		private void guiCountObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData update in e.Updates)
			{
				// Updates with a null value are skipped; a count of 2 keeps waiting, while 1 (this
				// session alone) or 0 sets the result to OK.
				if (update.ClientReference == (int) SubscriptionId.OnlineGuiCount && update.Value != null
					&& System.Convert.ToInt32(update.Value.BoxedValue) <= 1)
				{
					DialogResult = DialogResult.OK;
				}
			}
		}


		protected override void OnRelease(ReleaseReason reason)
		{
			// The observer is released for every release reason; only application exit also sets
			// Ignore, a result distinct from OK and Cancel.
			this.guiCountObserver.Release();

			if (reason == ReleaseReason.ApplicationExit) 
			{
				DialogResult = DialogResult.Ignore;
			}
		}
	}	
}
