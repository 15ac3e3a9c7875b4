using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using ALVATECServer;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;

namespace ALVATEC.NorleRix
{
	/// <summary>
	/// Dialog box informing the user that the configuration of the ALVATEC is in progress
	/// </summary>
	public sealed class SetConfigInProgressDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label;
        private System.ComponentModel.Container components = null;
        private Thread _thread = null;
        private ALVATECConfig _alvatecCfg;
        private string _alvatecSoapPortStr;
        private uint _clientId;
        /// <summary>
        /// Stays 0xFFFFFFFF when no SetConfiguration call returned, either because AttachClient
        /// gave 0 or because a call threw.
        /// </summary>
        private uint _setConfigurationResult = 0xFFFFFFFF;
        private Exception _soapException = null;
        public uint ClientId
        {
            get { return _clientId; }
        }
        public uint SetConfigurationResult
        {
            get { return _setConfigurationResult; }
        }
        public Exception SoapException
        {
            get { return _soapException; }
        }

		/// <summary>
		/// Both alvatecCfg and alvatecSoapPortStr are checked for null before anything is stored or the
		/// form is built.
		/// </summary>
		public SetConfigInProgressDlg(IResourceManager resourceManager, ALVATECConfig alvatecCfg, string alvatecSoapPortStr)
		{
            DbC.RequireParameterNotNull(this, alvatecCfg, alvatecSoapPortStr);
            _alvatecCfg = alvatecCfg;
            _alvatecSoapPortStr = alvatecSoapPortStr;
            // Required for Windows Form Designer support
			InitializeComponent();
            this.Font = System.Windows.Forms.SystemInformation.MenuFont;
			
            // Set after InitializeComponent so the designer's base size gives way to the menu font
            // set above: an empty base size scales nothing (Mono divides by it unless AutoScale is off).
            AutoScaleBaseSize = System.Drawing.Size.Empty;
            AutoScale = false;
            this.Text = resourceManager.GetString(new LocalizedString("NorleRix.Strings", "SetConfigInProgressDlgTitle", "063618f2-f77f-4541-b536-9a2fa9ad79f3", "NorleRix - Task in progress", "Title of the dialog shown while setting ALVATEC configuration"));
            label.Text = resourceManager.GetString(new LocalizedString("NorleRix.Strings", "SetConfigInProgressDlgLabel", "19eb6c27-20b0-4d23-b0b6-581a64a29ef3", "Setting ALVATEC configuration, please wait...", "Message of the dialog shown while setting ALVATEC configuration"));
		}

        /// <summary>
        /// Activation can fire many times; the null check starts the worker thread only on the
        /// first one.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (_thread == null)
            {
                // Start thread that performs the task.
                _thread = new Thread(new ThreadStart(ThreadFn));
                _thread.Name = "SetConfigInProgressDlg";
                // Background, so an unfinished SOAP call does not keep the process alive on exit.
                _thread.IsBackground = true;
                _thread.Start();
            }
            Cursor.Current = Cursors.WaitCursor;
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible) Cursor.Current = Cursors.WaitCursor;
        }


        /// <summary>
        /// Runs on the worker thread. ClientId, SetConfigurationResult and SoapException are only
        /// meaningful once the dialog has closed.
        /// </summary>
        private void ThreadFn()
        {
            try
            {
                ALVATECServer.ALVATEC alvatec = new ALVATECServer.ALVATEC();
                alvatec.Url = "http://localhost:" + _alvatecSoapPortStr;

                // Attach ALVATEC Client
                _clientId = alvatec.AttachClient(30000);
                // A client id of 0 means no attach, so neither SetConfiguration nor DetachClient
                // is called.
                if (_clientId != 0)
                {
                    // Set ALVATEC configuration
                    _setConfigurationResult = alvatec.SetConfiguration(_clientId, _alvatecCfg);

                    // Detach ALVATEC Client
                    alvatec.DetachClient(_clientId);
                }
            }
            catch (Exception exc)
            {
                // Any failure, not only a SOAP fault, is kept for the caller instead of escaping
                // the thread.
                _soapException = exc;
            }
            // Close is marshalled to the UI thread, whether the task succeeded or failed.
            this.BeginInvoke(new MethodInvoker(this.Close));
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetConfigInProgressDlg));
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(24, 24);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(328, 32);
            this.label.TabIndex = 0;
            this.label.Text = "Setting ALVATEC configuration, please wait...";
            // 
            // SetConfigInProgressDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 61);
            this.ControlBox = false;
            this.Controls.Add(this.label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetConfigInProgressDlg";
            this.ShowInTaskbar = false;
            this.Text = "NorleRix - Task in progress";
            this.ResumeLayout(false);
        }
		#endregion
    }
}
