/*
 * Hosts three tabbed pages: block information, configuration and field diagnostic, each showing
 * one Parameterization control that fills its scrolling page. InitializeComponent builds the tab
 * control and gives each hosted control this container as its RootPathProvider. OnInitialize later
 * replaces the tab titles with localized strings.
 */
using System.ComponentModel;

using Briririx.Adm.Controls;
using Briririx.DataTypes;

using PrireLin.Components.GUI;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;

using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.ZenraFen.Controls.Parameterization;

namespace Briririx.ZenraFen.Controls.Offline
{
	public class ResourceBlock : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
	{
		private AdvancedTabControl tabControl;
		private AdvancedTabPage tabInformation;
		private AdvancedTabPage tabConfiguration;
		private AdvancedTabPage tabFieldDiagnostic;

		/// <summary>
		/// All three hosted controls are created in InitializeComponent and owned by their tab
		/// pages. Each takes its root path from this container.
		/// </summary>
		private Briririx.ZenraFen.Controls.Parameterization.BlockInformation blockInformation;
		private Briririx.ZenraFen.Controls.Parameterization.FDConditionContainer fdConditionContainer;
		private Briririx.ZenraFen.Controls.Parameterization.ResourceBlockConfigurationContainer resourceBlockConfigurationContainer;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ResourceBlock()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, and the base class is
			// disposed in either case.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabInformation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.blockInformation = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
			this.tabConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.resourceBlockConfigurationContainer = new Briririx.ZenraFen.Controls.Parameterization.ResourceBlockConfigurationContainer();
			this.tabFieldDiagnostic = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.fdConditionContainer = new Briririx.ZenraFen.Controls.Parameterization.FDConditionContainer();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabInformation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
			this.tabConfiguration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceBlockConfigurationContainer)).BeginInit();
			this.tabFieldDiagnostic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fdConditionContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabInformation,
            this.tabConfiguration,
            this.tabFieldDiagnostic});
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(792, 465);
			this.tabControl.TabIndex = 0;
			// 
			// tabInformation
			// 
			this.tabInformation.AutoScroll = true;
			this.tabInformation.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.blockInformation});
			this.tabInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabInformation.Location = new System.Drawing.Point(0, 22);
			this.tabInformation.Name = "tabInformation";
			this.tabInformation.Size = new System.Drawing.Size(792, 443);
			this.tabInformation.TabIndex = 0;
			this.tabInformation.Text = "Block Information";
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation, true);
			this.blockInformation.AutoSize = true;
			this.blockInformation.DataPathValid = true;
			this.blockInformation.Location = new System.Drawing.Point(8, 8);
			this.blockInformation.Name = "blockInformation";
			this.blockInformation.RootPathProvider = this;
			this.blockInformation.Size = new System.Drawing.Size(600, 137);
			this.blockInformation.TabIndex = 0;
			// 
			// tabConfiguration
			// 
			this.tabConfiguration.AutoScroll = true;
			this.tabConfiguration.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.resourceBlockConfigurationContainer});
			this.tabConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabConfiguration.Location = new System.Drawing.Point(0, 22);
			this.tabConfiguration.Name = "tabConfiguration";
			this.tabConfiguration.Size = new System.Drawing.Size(792, 443);
			this.tabConfiguration.TabIndex = 1;
			this.tabConfiguration.Text = "Configuration";
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.resourceBlockConfigurationContainer, true);
			this.resourceBlockConfigurationContainer.AutoSize = true;
			this.resourceBlockConfigurationContainer.DataPathValid = true;
			this.resourceBlockConfigurationContainer.Location = new System.Drawing.Point(8, 8);
			this.resourceBlockConfigurationContainer.Name = "resourceBlockConfigurationContainer";
			this.resourceBlockConfigurationContainer.RootPathProvider = this;
			this.resourceBlockConfigurationContainer.Size = new System.Drawing.Size(600, 398);
			this.resourceBlockConfigurationContainer.TabIndex = 0;
			// 
			// tabFieldDiagnostic
			// 
			this.tabFieldDiagnostic.AutoScroll = true;
			this.tabFieldDiagnostic.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.fdConditionContainer});
			this.tabFieldDiagnostic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabFieldDiagnostic.Location = new System.Drawing.Point(0, 22);
			this.tabFieldDiagnostic.Name = "tabFieldDiagnostic";
			this.tabFieldDiagnostic.Size = new System.Drawing.Size(792, 443);
			this.tabFieldDiagnostic.TabIndex = 2;
			this.tabFieldDiagnostic.Text = "Field Diagnostic";
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.fdConditionContainer, true);
			this.fdConditionContainer.AutoSize = true;
			this.fdConditionContainer.DataPathValid = true;
			this.fdConditionContainer.Location = new System.Drawing.Point(8, 8);
			this.fdConditionContainer.Name = "fdConditionContainer";
			this.fdConditionContainer.Readonly = false;
			this.fdConditionContainer.RootPathProvider = this;
			this.fdConditionContainer.Size = new System.Drawing.Size(704, 211);
			this.fdConditionContainer.TabIndex = 0;
			// 
			// ResourceBlock
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabControl});
			this.Name = "ResourceBlock";
			this.Size = new System.Drawing.Size(792, 465);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabInformation.ResumeLayout(false);
			this.tabInformation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
			this.tabConfiguration.ResumeLayout(false);
			this.tabConfiguration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceBlockConfigurationContainer)).EndInit();
			this.tabFieldDiagnostic.ResumeLayout(false);
			this.tabFieldDiagnostic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fdConditionContainer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Overwrites the tab titles hard-coded in InitializeComponent with resource lookups. The
		/// fallback texts passed match the designer texts, so the default wording stays the same.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize ();
			this.tabConfiguration.Text = this.ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "TabPage.Configuration", "efeb36a7-86cb-4774-9682-5e9fc20aaa73", "Configuration", "Offline ResourceBlock Tabpage header", new object[ 0 ] );
			this.tabFieldDiagnostic.Text = this.ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "TabPage.FieldDiagnostic", "f6aa84d2-ed5c-4af5-aede-73151fea1fe2", "Field Diagnostic", "Offline ResourceBlock Tabpage header", new object[ 0 ] );
			this.tabInformation.Text = this.ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "1fbe13c5-3522-4192-a7d2-61b88d788bc5", "Block Information", "Offline ResourceBlock Tabpage header", new object[ 0 ] );
		}
	}
}
