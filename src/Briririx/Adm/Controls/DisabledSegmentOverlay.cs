/*
 * Shows a disabled-segment notice: an icon, a message and a link that opens online
 * parameterization. The constructor builds the controls and registers the link with the DTM
 * function controller. Initialize must run next: it passes the managers to that controller and
 * loads the localized icon and texts. Clicking the link asks the controller to run the function
 * registered for it, and Release hands the release reason back to the same controller. The tooltip
 * methods only forward to the designer-created tooltip proxy.
 */
using System;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.NativeControls.BaseControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.Components.GUI.NativeControls;

namespace Briririx.Adm.Controls
{
	/// <summary>
	/// Overlay shown when the currently selected segment is disabled.
	/// </summary>
	public class DisabledSegmentOverlay : ContainerUserControl, IManagedComponent, IManageableControl, ITooltipProxy
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only assigned in InitializeComponent, so the null check also covers
			// disposal of an instance whose initialization did not run.
			if(disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelSegmentDisabledMessage = new AdvancedLabel();
			this.pictureSegmentDisabled = new System.Windows.Forms.PictureBox();
			this.linklabelOpenParameterization = new AdvancedLinkLabel();
			this.dtmFunctionController = new DtmFunctionController(this.components);
			this.tooltipProxy = new AdvancedTooltipProxy(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureSegmentDisabled)).BeginInit();
			this.SuspendLayout();
			// 
			// labelSegmentDisabledMessage
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelSegmentDisabledMessage, true);
			this.labelSegmentDisabledMessage.AutoSize = true;
			this.labelSegmentDisabledMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSegmentDisabledMessage.Location = new System.Drawing.Point(48, 16);
			this.labelSegmentDisabledMessage.Margin = new System.Windows.Forms.Padding(0, 16, 16, 16);
			this.labelSegmentDisabledMessage.Name = "labelSegmentDisabledMessage";
			this.labelSegmentDisabledMessage.Padding = new System.Windows.Forms.Padding(0);
			this.labelSegmentDisabledMessage.Size = new System.Drawing.Size(520, 13);
			this.labelSegmentDisabledMessage.TabIndex = 0;
			this.labelSegmentDisabledMessage.Text = "The segment is currently disabled. Go to Parameterization to enable the segment.";
			// 
			// pictureSegmentDisabled
			// 
			this.pictureSegmentDisabled.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureSegmentDisabled.Location = new System.Drawing.Point(16, 16);
			this.pictureSegmentDisabled.Margin = new System.Windows.Forms.Padding(16);
			this.pictureSegmentDisabled.Name = "pictureSegmentDisabled";
			this.pictureSegmentDisabled.Size = new System.Drawing.Size(16, 200);
			this.pictureSegmentDisabled.TabIndex = 1;
			this.pictureSegmentDisabled.TabStop = false;
			// 
			// linklabelOpenParameterization
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.linklabelOpenParameterization, true);
			this.linklabelOpenParameterization.AutoSize = true;
			this.linklabelOpenParameterization.Dock = System.Windows.Forms.DockStyle.Top;
			this.linklabelOpenParameterization.Enabled = false;
			this.linklabelOpenParameterization.FontStyle = System.Drawing.FontStyle.Regular;
			this.linklabelOpenParameterization.Location = new System.Drawing.Point(48, 45);
			this.linklabelOpenParameterization.Margin = new System.Windows.Forms.Padding(0, 0, 16, 0);
			this.linklabelOpenParameterization.Name = "linklabelOpenParameterization";
			this.linklabelOpenParameterization.Padding = new System.Windows.Forms.Padding(0);
			this.linklabelOpenParameterization.Size = new System.Drawing.Size(520, 13);
			this.linklabelOpenParameterization.TabIndex = 1;
			this.linklabelOpenParameterization.TabStop = true;
			this.linklabelOpenParameterization.Text = "Open Parameterization...";
			this.linklabelOpenParameterization.Click += new System.EventHandler(this.linklabelOpenParameterization_Click);
			// 
			// DisabledSegmentOverlay
			// 
			this.Controls.Add(this.linklabelOpenParameterization);
			this.Controls.Add(this.labelSegmentDisabledMessage);
			this.Controls.Add(this.pictureSegmentDisabled);
			this.Name = "DisabledSegmentOverlay";
			this.Size = new System.Drawing.Size(584, 232);
			((System.ComponentModel.ISupportInitialize)(this.pictureSegmentDisabled)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private AdvancedLabel labelSegmentDisabledMessage;
		private System.Windows.Forms.PictureBox pictureSegmentDisabled;
		private AdvancedLinkLabel linklabelOpenParameterization;
		private DtmFunctionController dtmFunctionController;
		private AdvancedTooltipProxy tooltipProxy;

		public DisabledSegmentOverlay() 
		{
			InitializeComponent();
			
			// This must follow InitializeComponent, which creates both the controller and the
			// link; the link is registered under the "OnlineGui" function name that the click
			// handler later executes.
			dtmFunctionController.AddFunctionControl(linklabelOpenParameterization, "OnlineGui");
		}

		// IManagedComponent implementation
		public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager) 
		{
			dtmFunctionController.Initialize(interactionManager, informationManager, resourceManager);
			// The localized icon is only set here, so before Initialize the picture box stays
			// empty.
			pictureSegmentDisabled.Image = (System.Drawing.Image) resourceManager.GetImage("Namur.Icons", "DeviceStatus.Disabled");
			// Replaces the designer text with the localized message; the link caption below is
			// handled the same way.
			labelSegmentDisabledMessage.Text = resourceManager.GetString("DataTypes.Strings", "DiagnosticMessages.Segment.DisabledAllGuis", "919bbfb6-121f-41fa-b6ad-834def741e2c", "The segment is currently disabled. Go to Parameterization to enable the segment.", "Text used in segment-disabled-overlay in all GUIs to indicate that the currently selected segment is switched off.", new object[]{ });
			linklabelOpenParameterization.Text = resourceManager.GetString("DataTypes.Strings", "DiagnosticMessages.Commands.StartOnlineParametrization", "8333c765-5844-44a0-b706-fce9a6593f74", "Open Parameterization...", "Caption used for the shortcut to online parameterization shown in diagnosis messages.", new object[]{ });
		}
		
		public void Release(ReleaseReason reason) 
		{
			dtmFunctionController.Release(reason);
		}
		// EOF IManagedComponent implementation

		private void linklabelOpenParameterization_Click(object sender, EventArgs e)
		{
			// Runs the function the link was registered for in the constructor, passing an empty
			// argument array.
			dtmFunctionController.ExecuteFunction(linklabelOpenParameterization, new String[] { });
		}

		#region ITooltipProxy Members

		public void InitializeTooltipProxy(ITooltipManager tooltipManager)
		{
			this.tooltipProxy.InitializeTooltipProxy(tooltipManager);
		}

		public void ReleaseTooltipProxy()
		{
			this.tooltipProxy.ReleaseTooltipProxy();
		}

		#endregion
	}
}
