/*
 * Shows a "List of errors" section holding one diagnostics list, all built in InitializeComponent.
 * Filter and TreeView keep no state of their own and pass straight through to that inner list.
 * InitializeComponent starts them as None and null.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using Briririx.ZenraFen.Controls.DeviceNavigation;

namespace Briririx.ZenraFen.Gui.Diagnosis
{
    /// <summary>
    /// Overview screen: Display of device diagnosis events
    /// </summary>
    public class Overview : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
    {
	    /// <summary>
	    /// Docked at the top and sized vertically, so it grows with the diagnostics list it
	    /// contains.
	    /// </summary>
	    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDiagnosisOverview;
		private DiagnosticsListControl diagnosticsListControl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Filter properties...
		public DiagnosticsListControl.EFilter Filter
		{
			get { return diagnosticsListControl.Filter; }
			set { diagnosticsListControl.Filter = value; }
		}
		#endregion

		#region Constructor...
		public Overview()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent sets this to null, so the list has no tree until a caller assigns
		/// one.
		/// </summary>
		public ZenraFenNavigationTreeviewOnline TreeView
		{
			get { return diagnosticsListControl.TreeView; }
			set { diagnosticsListControl.TreeView = value; }
		}
		#endregion

		#region Dispose...
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container only on an explicit dispose; the base call runs in
			// either case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sectionDiagnosisOverview = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.diagnosticsListControl = new Briririx.ZenraFen.Gui.Diagnosis.DiagnosticsListControl();
			((System.ComponentModel.ISupportInitialize)(this.sectionDiagnosisOverview)).BeginInit();
			this.sectionDiagnosisOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.diagnosticsListControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sectionDiagnosisOverview
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionDiagnosisOverview, true);
			this.sectionDiagnosisOverview.AutoSize = true;
			this.sectionDiagnosisOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionDiagnosisOverview.Controls.Add(this.diagnosticsListControl);
			this.sectionDiagnosisOverview.DataPathValid = true;
			this.sectionDiagnosisOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionDiagnosisOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionDiagnosisOverview.HeaderCaption.Text = "List of errors";
			this.sectionDiagnosisOverview.Location = new System.Drawing.Point(0, 0);
			this.sectionDiagnosisOverview.Name = "sectionDiagnosisOverview";
			this.sectionDiagnosisOverview.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionDiagnosisOverview.RootPathProvider = this;
			this.sectionDiagnosisOverview.Size = new System.Drawing.Size(760, 54);
			this.sectionDiagnosisOverview.TabIndex = 0;
			this.sectionDiagnosisOverview.Tag = "";
			// 
			// diagnosticsListControl
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.diagnosticsListControl, true);
			this.diagnosticsListControl.AutoSize = true;
			this.diagnosticsListControl.DataPathValid = true;
			this.diagnosticsListControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.diagnosticsListControl.Filter = Briririx.ZenraFen.Gui.Diagnosis.DiagnosticsListControl.EFilter.None;
			this.diagnosticsListControl.Location = new System.Drawing.Point(0, 21);
			this.diagnosticsListControl.Name = "diagnosticsListControl";
			this.diagnosticsListControl.RootPathProvider = this.sectionDiagnosisOverview;
			this.diagnosticsListControl.Size = new System.Drawing.Size(744, 17);
			this.diagnosticsListControl.TabIndex = 1;
			this.diagnosticsListControl.TreeView = null;
			// 
			// Overview
			// 
			this.Controls.Add(this.sectionDiagnosisOverview);
			this.Name = "Overview";
			this.Size = new System.Drawing.Size(760, 238);
			((System.ComponentModel.ISupportInitialize)(this.sectionDiagnosisOverview)).EndInit();
			this.sectionDiagnosisOverview.ResumeLayout(false);
			this.sectionDiagnosisOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.diagnosticsListControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
