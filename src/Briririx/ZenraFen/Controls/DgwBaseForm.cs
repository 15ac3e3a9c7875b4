/*
 * Lays out the standard panels of this form and, once the GUI manager signals initialization,
 * builds a warning header message about the ADM mode and registers an observer for the resource
 * block's ADM_MODE_DM parameter with the data access manager. Both GUI-manager handlers detach
 * themselves on their first call. The release handler tears down the observer, which is only
 * created in the initialization handler, so initialization has to come first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.NativeControls.MessageArea;

namespace Briririx.ZenraFen.Controls
{
	/// <summary>
	/// Summary description for BaseForm.
	/// </summary>
	public partial class DgwBaseForm : BaseForm
	{
		#region Manually created Membervariables

		/// <summary>
		/// Identifier given to the ADM mode subscription, which ties that subscription to this key
		/// within the observer.
		/// </summary>
		private const int ADM_MODE_ID = 1;

		#endregion

		#region automatic created Membervariables

		private System.ComponentModel.IContainer components;
		private PrireLin.Frameworks.GUIBase.Observer observer;
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate msgFFMode;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public DgwBaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setup is deferred to these events instead of running in the constructor, so the
			// observer is created and released on the GUI manager's lifecycle.
			guiManager.Initialized += new EventHandler(GuiManager_Initialized);
			guiManager.Release += new EventHandler(GuiManager_Release);
		}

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
			base.Dispose(disposing);
		}

        #region Dcta-designer-generated code

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(1048, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new System.Drawing.Size(1048, 16);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(959, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Location = new System.Drawing.Point(0, 51);
            this.panelContent.Size = new System.Drawing.Size(1048, 750);
            // 
            // panelActionArea
            // 
            this.panelActionArea.Location = new System.Drawing.Point(0, 801);
            this.panelActionArea.Size = new System.Drawing.Size(1048, 48);
            // 
            // DgwBaseForm
            // 
            this.Name = "DgwBaseForm";
            this.Size = new System.Drawing.Size(1048, 872);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

		#region Manually created Methods

		private void GuiManager_Initialized(object sender, EventArgs e)
		{
			// Removing a fresh delegate works because delegates compare by target and method, so
			// this setup runs at most once per attachment.
			guiManager.Initialized -= new EventHandler(GuiManager_Initialized);
            msgFFMode = new MessageTemplate(string.Empty, string.Empty);
            // Caption and text are looked up by key in the Strings bundle; each call also passes
            // an id, a default text and a description.
            msgFFMode.Caption = resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Dgw.HeaderErrorMessage.WrongADMMode.Caption", "dcba9a26-8585-4ce2-ae5e-fa85f2513717", "ADM Mode incorrect!", "Header Message caption when ADM_MODE is not set to FF");
            msgFFMode.Text = resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Dgw.HeaderErrorMessage.WrongADMMode", "65181258-9985-4556-892f-71470b3aa5db", "The device is not set to FF-Mode. The will lead to unexpected DTM behaviour. The ADM Mode can be set in Resource Block.", "Header Message text when ADM_MODE is not set to FF");
            msgFFMode.Image = (Image)resourceManagerProvider.ResourceManager.GetImage("Resources.PrireLin.CommonImages", "IconStyle.Warning", "041415aa-4055-414a-bb6e-c3d3b2f76e36");

			msgFFMode.Visible = true;

			observer = new Observer();

			// Watches ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM under ADM_MODE_ID.
			Subscription subscriptionADM = new Subscription(ADM_MODE_ID, new DataPath("ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM"));
			observer.AddSubscription(subscriptionADM);

			// The handler is wired and the observer enabled before it is handed to
			// dataAccessManager.
			observer.Update += new ObserverUpdateEventHandler(this.Observer_Update);
			observer.Enabled = true;

			dataAccessManager.AddObserver (observer);
		}

		private void GuiManager_Release(object sender, EventArgs e)
		{
			guiManager.Release -= new EventHandler(GuiManager_Release);
			// observer is only assigned in GuiManager_Initialized, so this call relies on that
			// handler having run.
			observer.Release();
		}

		#endregion
	}
}
