/*
 * Container control that hosts a single DeviceSignalLevels monitor docked to the top, with itself
 * as that monitor's root path provider.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.Design;
using Briririx.Adm.Controls.Monitoring;

namespace Briririx.ZenraFen.Controls.Measurement
{
	/// <summary>
	/// Summary description for DeviceMeasurements.
	/// </summary>
	[Designer(typeof(ScrollableControlDataPathProviderDesigner))]
	public class DeviceMeasurements : ManagedControlContainerBase
	{
		#region automatic created Membervariables

		/// <summary>
		/// The only child; with RootPathProvider set to this container, it takes its root path from
		/// the container.
		/// </summary>
		private Briririx.Adm.Controls.Monitoring.DeviceSignalLevels deviceSignalLevels;
		private System.ComponentModel.Container components;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public DeviceMeasurements()
		{
			//
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Designerer-Code

		/// <summary>
		/// The BeginInit/EndInit pairs bracket property setup for both the child and the container,
		/// and AutoSize lets the 70-pixel-high child resize inside the 123-pixel container.
		/// </summary>
		private void InitializeComponent()
		{
            this.deviceSignalLevels = new Briririx.Adm.Controls.Monitoring.DeviceSignalLevels();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // deviceSignalLevels
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.deviceSignalLevels, true);
            this.deviceSignalLevels.AutoSize = true;
            this.deviceSignalLevels.DataPathValid = true;
            this.deviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceSignalLevels.Location = new System.Drawing.Point(0, 0);
            this.deviceSignalLevels.Name = "deviceSignalLevels";
            this.deviceSignalLevels.NodeTagSelectionVisible = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.deviceSignalLevels.RootPathProvider = this;
            this.deviceSignalLevels.Size = new System.Drawing.Size(600, 70);
            this.deviceSignalLevels.TabIndex = 0;
            // 
            // DeviceMeasurements
            // 
            this.Controls.Add(this.deviceSignalLevels);
            this.Name = "DeviceMeasurements";
            this.Size = new System.Drawing.Size(600, 123);
            ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
	}
}
