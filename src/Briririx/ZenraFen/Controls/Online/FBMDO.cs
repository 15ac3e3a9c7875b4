/*
 * Shows one block's data on three tabs of a tab control that fills this container: an overview
 * page, a block-information page and a configuration page. The configuration page stacks a time
 * section (a float textbox bound to FSTATE_TIME) above eight value containers bound to
 * FSTATE_VAL_D1 through D8, each paired with its own MO_OPTS Restart and Value paths. Every bound
 * child resolves its data path against this control, except the time textbox, which resolves
 * against its section. InitializeComponent builds and lays out the tree in the constructor, and
 * OnInitialize later fills all visible captions from localized resources.
 */
#region Imports

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using System.ComponentModel.Design;
using Briririx.ZenraFen.Controls.Parameterization;
using Briririx.ZenraFen.Controls.Parameterization.Online;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
#endregion


namespace Briririx.ZenraFen.Controls.Online
{
	/// <summary>
	/// FBMDO control containing 3 tabs. Main tab, Block Information tab and Configuration tab.
	/// Main tab shows the block overview.
	/// BlockInfo tab shows information of currently selected block.
	/// Configuration tab shows following values:
	/// - F_STATE_TIME
	/// - Definition of F_STATE_VAL_D1-8
	/// </summary>
    public class FBMDO : ManagedControlContainerBase
	{
		#region Private controls

		/// <summary>
		/// Docked to fill the whole control, so the pages take the remaining 636 pixels of height
		/// below the 22-pixel tab strip.
		/// </summary>
		private AdvancedTabControl tabControl;
		private AdvancedTabPage tabPageMain;
		private AdvancedTabPage tabPageBlockInfo;
		private AdvancedTabPage tabPageConfiguration;
		private BlockInformation blockInformation;
		/// <summary>
		/// Grows only vertically, so its height follows the stacked sections: 8 padding + 46 + 8 ×
		/// 66 + 8 padding = 590.
		/// </summary>
		private AdvancedPanel panelConfiguration;
		/// <summary>
		/// The eight containers share one layout; only the digit in their data path, their MO_OPTS
		/// paths, tab index and header index differ.
		/// </summary>
		private FBMDOFStateValContainer parameterStateVal1;
		private FBMDOFStateValContainer parameterStateVal2;
		private FBMDOFStateValContainer parameterStateVal3;
		private FBMDOFStateValContainer parameterStateVal4;
		private FBMDOFStateValContainer parameterStateVal5;
		private FBMDOFStateValContainer parameterStateVal6;
		private FBMDOFStateValContainer parameterStateVal7;
		private FBMDOFStateValContainer parameterStateVal8;
		/// <summary>
		/// Hosts the time textbox and acts as its root path provider, so FSTATE_TIME resolves
		/// relative to this section rather than to the control.
		/// </summary>
		private ParameterSection sectionFStateTime;
		private FloatTextbox textboxFStateTime;
		/// <summary>
		/// Shown on the main tab and bound relative to this control through RootPathProvider.
		/// </summary>
		private FBMDOOverview fbmdoOverview1;
		/// <summary>
		/// Disposed in Dispose only when it has been assigned.
		/// </summary>
		private IContainer components;

		#endregion


		#region Construction and disposal

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public FBMDO()
		{
			// Captions are not set here; they stay empty until OnInitialize runs.
			InitializeComponent();
		}

		/// <summary>
		/// Releases resources used by the <see cref="FBMDO"/> instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose, not when finalizing.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs in both cases so the base class can release the child controls it holds.
			base.Dispose(disposing);
		}

		#endregion


		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabPageMain = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.fbmdoOverview1 = new Briririx.ZenraFen.Controls.Parameterization.Online.FBMDOOverview();
			this.tabPageBlockInfo = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.blockInformation = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
			this.tabPageConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.panelConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.parameterStateVal8 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.parameterStateVal7 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.parameterStateVal6 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.parameterStateVal5 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.parameterStateVal4 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.parameterStateVal3 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.parameterStateVal2 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.parameterStateVal1 = new Briririx.ZenraFen.Controls.Parameterization.FBMDOFStateValContainer();
			this.sectionFStateTime = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.textboxFStateTime = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPageMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmdoOverview1)).BeginInit();
			this.tabPageBlockInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
			this.tabPageConfiguration.SuspendLayout();
			this.panelConfiguration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionFStateTime)).BeginInit();
			this.sectionFStateTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textboxFStateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageMain);
			this.tabControl.Controls.Add(this.tabPageBlockInfo);
			this.tabControl.Controls.Add(this.tabPageConfiguration);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.ShowMenuButton = true;
			this.tabControl.Size = new System.Drawing.Size(704, 658);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageMain
			// 
			this.tabPageMain.AutoScroll = true;
			this.tabPageMain.Controls.Add(this.fbmdoOverview1);
			this.tabPageMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageMain.Location = new System.Drawing.Point(0, 22);
			this.tabPageMain.Name = "tabPageMain";
			this.tabPageMain.Size = new System.Drawing.Size(704, 636);
			this.tabPageMain.TabIndex = 0;
			// 
			// fbmdoOverview1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.fbmdoOverview1, true);
			this.fbmdoOverview1.AutoSize = true;
			this.fbmdoOverview1.DataPathValid = true;
			this.fbmdoOverview1.Location = new System.Drawing.Point(8, 8);
			this.fbmdoOverview1.Name = "fbmdoOverview1";
			this.fbmdoOverview1.RootPathProvider = this;
			this.fbmdoOverview1.Size = new System.Drawing.Size(608, 404);
			this.fbmdoOverview1.TabIndex = 0;
			// 
			// tabPageBlockInfo
			// 
			this.tabPageBlockInfo.AutoScroll = true;
			this.tabPageBlockInfo.Controls.Add(this.blockInformation);
			this.tabPageBlockInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageBlockInfo.Location = new System.Drawing.Point(0, 22);
			this.tabPageBlockInfo.Name = "tabPageBlockInfo";
			this.tabPageBlockInfo.Size = new System.Drawing.Size(704, 636);
			this.tabPageBlockInfo.TabIndex = 1;
			// 
			// blockInformation
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation, true);
			this.blockInformation.AutoSize = true;
			this.blockInformation.DataPathValid = true;
			this.blockInformation.Location = new System.Drawing.Point(8, 8);
			this.blockInformation.Name = "blockInformation";
			this.blockInformation.RootPathProvider = this;
			this.blockInformation.Size = new System.Drawing.Size(648, 137);
			this.blockInformation.TabIndex = 0;
			// 
			// tabPageConfiguration
			// 
			this.tabPageConfiguration.AutoScroll = true;
			this.tabPageConfiguration.Controls.Add(this.panelConfiguration);
			this.tabPageConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageConfiguration.Location = new System.Drawing.Point(0, 22);
			this.tabPageConfiguration.Name = "tabPageConfiguration";
			this.tabPageConfiguration.Size = new System.Drawing.Size(704, 636);
			this.tabPageConfiguration.TabIndex = 2;
			// 
			// panelConfiguration
			// 
			this.panelConfiguration.AutoSize = true;
			this.panelConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelConfiguration.Controls.Add(this.parameterStateVal8);
			this.panelConfiguration.Controls.Add(this.parameterStateVal7);
			this.panelConfiguration.Controls.Add(this.parameterStateVal6);
			this.panelConfiguration.Controls.Add(this.parameterStateVal5);
			this.panelConfiguration.Controls.Add(this.parameterStateVal4);
			this.panelConfiguration.Controls.Add(this.parameterStateVal3);
			this.panelConfiguration.Controls.Add(this.parameterStateVal2);
			this.panelConfiguration.Controls.Add(this.parameterStateVal1);
			this.panelConfiguration.Controls.Add(this.sectionFStateTime);
			this.panelConfiguration.Location = new System.Drawing.Point(0, 0);
			this.panelConfiguration.Name = "panelConfiguration";
			this.panelConfiguration.Padding = new System.Windows.Forms.Padding(8);
			this.panelConfiguration.Size = new System.Drawing.Size(664, 590);
			this.panelConfiguration.TabIndex = 0;
			// 
			// parameterStateVal8
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal8, true);
			this.parameterStateVal8.AutoSize = true;
			this.parameterStateVal8.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D8");
			this.parameterStateVal8.DataPathMoOptsRestart = "^.MO_OPTS.Restart8";
			this.parameterStateVal8.DataPathMoOptsValue = "^.MO_OPTS.Value8";
			this.parameterStateVal8.DataPathValid = true;
			this.parameterStateVal8.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal8.Location = new System.Drawing.Point(8, 516);
			this.parameterStateVal8.Name = "parameterStateVal8";
			this.parameterStateVal8.RootPathProvider = this;
			this.parameterStateVal8.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal8.TabIndex = 8;
			// 
			// parameterStateVal7
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal7, true);
			this.parameterStateVal7.AutoSize = true;
			this.parameterStateVal7.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D7");
			this.parameterStateVal7.DataPathMoOptsRestart = "^.MO_OPTS.Restart7";
			this.parameterStateVal7.DataPathMoOptsValue = "^.MO_OPTS.Value7";
			this.parameterStateVal7.DataPathValid = true;
			this.parameterStateVal7.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal7.Location = new System.Drawing.Point(8, 450);
			this.parameterStateVal7.Name = "parameterStateVal7";
			this.parameterStateVal7.RootPathProvider = this;
			this.parameterStateVal7.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal7.TabIndex = 7;
			// 
			// parameterStateVal6
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal6, true);
			this.parameterStateVal6.AutoSize = true;
			this.parameterStateVal6.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D6");
			this.parameterStateVal6.DataPathMoOptsRestart = "^.MO_OPTS.Restart6";
			this.parameterStateVal6.DataPathMoOptsValue = "^.MO_OPTS.Value6";
			this.parameterStateVal6.DataPathValid = true;
			this.parameterStateVal6.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal6.Location = new System.Drawing.Point(8, 384);
			this.parameterStateVal6.Name = "parameterStateVal6";
			this.parameterStateVal6.RootPathProvider = this;
			this.parameterStateVal6.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal6.TabIndex = 6;
			// 
			// parameterStateVal5
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal5, true);
			this.parameterStateVal5.AutoSize = true;
			this.parameterStateVal5.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D5");
			this.parameterStateVal5.DataPathMoOptsRestart = "^.MO_OPTS.Restart5";
			this.parameterStateVal5.DataPathMoOptsValue = "^.MO_OPTS.Value5";
			this.parameterStateVal5.DataPathValid = true;
			this.parameterStateVal5.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal5.Location = new System.Drawing.Point(8, 318);
			this.parameterStateVal5.Name = "parameterStateVal5";
			this.parameterStateVal5.RootPathProvider = this;
			this.parameterStateVal5.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal5.TabIndex = 5;
			// 
			// parameterStateVal4
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal4, true);
			this.parameterStateVal4.AutoSize = true;
			this.parameterStateVal4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D4");
			this.parameterStateVal4.DataPathMoOptsRestart = "^.MO_OPTS.Restart4";
			this.parameterStateVal4.DataPathMoOptsValue = "^.MO_OPTS.Value4";
			this.parameterStateVal4.DataPathValid = true;
			this.parameterStateVal4.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal4.Location = new System.Drawing.Point(8, 252);
			this.parameterStateVal4.Name = "parameterStateVal4";
			this.parameterStateVal4.RootPathProvider = this;
			this.parameterStateVal4.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal4.TabIndex = 4;
			// 
			// parameterStateVal3
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal3, true);
			this.parameterStateVal3.AutoSize = true;
			this.parameterStateVal3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D3");
			this.parameterStateVal3.DataPathMoOptsRestart = "^.MO_OPTS.Restart3";
			this.parameterStateVal3.DataPathMoOptsValue = "^.MO_OPTS.Value3";
			this.parameterStateVal3.DataPathValid = true;
			this.parameterStateVal3.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal3.Location = new System.Drawing.Point(8, 186);
			this.parameterStateVal3.Name = "parameterStateVal3";
			this.parameterStateVal3.RootPathProvider = this;
			this.parameterStateVal3.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal3.TabIndex = 3;
			// 
			// parameterStateVal2
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal2, true);
			this.parameterStateVal2.AutoSize = true;
			this.parameterStateVal2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D2");
			this.parameterStateVal2.DataPathMoOptsRestart = "^.MO_OPTS.Restart2";
			this.parameterStateVal2.DataPathMoOptsValue = "^.MO_OPTS.Value2";
			this.parameterStateVal2.DataPathValid = true;
			this.parameterStateVal2.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal2.Location = new System.Drawing.Point(8, 120);
			this.parameterStateVal2.Name = "parameterStateVal2";
			this.parameterStateVal2.RootPathProvider = this;
			this.parameterStateVal2.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal2.TabIndex = 2;
			// 
			// parameterStateVal1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStateVal1, true);
			this.parameterStateVal1.AutoSize = true;
			this.parameterStateVal1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_VAL_D1");
			this.parameterStateVal1.DataPathMoOptsRestart = "^.MO_OPTS.Restart1";
			this.parameterStateVal1.DataPathMoOptsValue = "^.MO_OPTS.Value1";
			this.parameterStateVal1.DataPathValid = true;
			this.parameterStateVal1.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStateVal1.Location = new System.Drawing.Point(8, 54);
			this.parameterStateVal1.Name = "parameterStateVal1";
			this.parameterStateVal1.RootPathProvider = this;
			this.parameterStateVal1.Size = new System.Drawing.Size(648, 66);
			this.parameterStateVal1.TabIndex = 1;
			// 
			// sectionFStateTime
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFStateTime, true);
			this.sectionFStateTime.AutoSize = true;
			this.sectionFStateTime.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionFStateTime.Controls.Add(this.textboxFStateTime);
			this.sectionFStateTime.DataPathValid = true;
			this.sectionFStateTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionFStateTime.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionFStateTime.Location = new System.Drawing.Point(8, 8);
			this.sectionFStateTime.Name = "sectionFStateTime";
			this.sectionFStateTime.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
			this.sectionFStateTime.RootPathProvider = this;
			this.sectionFStateTime.Size = new System.Drawing.Size(648, 46);
			this.sectionFStateTime.TabIndex = 0;
			// 
			// textboxFStateTime
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxFStateTime, true);
			this.textboxFStateTime.AutoSize = true;
			this.textboxFStateTime.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FSTATE_TIME");
			this.textboxFStateTime.DataPathValid = true;
			this.textboxFStateTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.textboxFStateTime.Location = new System.Drawing.Point(16, 10);
			this.textboxFStateTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.textboxFStateTime.Name = "textboxFStateTime";
			this.textboxFStateTime.RootPathProvider = this.sectionFStateTime;
			this.textboxFStateTime.Size = new System.Drawing.Size(616, 20);
			this.textboxFStateTime.TabIndex = 0;
			this.textboxFStateTime.TextboxOptions.Size = new System.Drawing.Size(376, 20);
			this.textboxFStateTime.UnitSettings.Visible = true;
			// 
			// FBMDO
			// 
			this.Controls.Add(this.tabControl);
			this.Name = "FBMDO";
			this.Size = new System.Drawing.Size(704, 658);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPageMain.ResumeLayout(false);
			this.tabPageMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fbmdoOverview1)).EndInit();
			this.tabPageBlockInfo.ResumeLayout(false);
			this.tabPageBlockInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
			this.tabPageConfiguration.ResumeLayout(false);
			this.tabPageConfiguration.PerformLayout();
			this.panelConfiguration.ResumeLayout(false);
			this.panelConfiguration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStateVal1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionFStateTime)).EndInit();
			this.sectionFStateTime.ResumeLayout(false);
			this.sectionFStateTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textboxFStateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion


		#region Localization

		/// <summary>
		/// Fills all texts and resources in all supported languages.
		/// </summary>
		/// <remarks>
		/// Fill resources:
		/// // Message DON'T REMOVE THIS LINE SR_1: FBMDO; Label FBMDO; eac8f029-3dcd-4dda-b343-06522078e663; Main; Label FBMDO Tabpage Main
		/// // Message DON'T REMOVE THIS LINE SR_2: FBMDO; Label FBMDO; 4900a348-2ce7-4c1d-964a-a7570306e34f; Block Information; Label FBMDO Tabpage Block Information
		/// // Message DON'T REMOVE THIS LINE SR_3: FBMDO; Label FBMDO; d7857179-e621-4174-91f9-03fe8b7d9e5a; Configuration; Label FBMDO Tabpage Configuration
		/// // Message DON'T REMOVE THIS LINE SR_4: FBMDO; Label FBMDO; e701c0d7-113a-4a36-88ea-67020b1c49c3; FState Time; Label FBMDO Section FState Time
		/// // Message DON'T REMOVE THIS LINE SR_5: FBMDO; Label FBMDO; 3f5485f3-386e-4e1d-ac1c-46d200dba4af; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// // Message DON'T REMOVE THIS LINE SR_6: FBMDO; Label FBMDO; 3fc683c0-ac2b-4651-96c1-3ce1b47709b5; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// // Message DON'T REMOVE THIS LINE SR_7: FBMDO; Label FBMDO; f57a9e84-b377-486e-b6d2-853dcaa72ae4; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// // Message DON'T REMOVE THIS LINE SR_8: FBMDO; Label FBMDO; b051cb55-b9e2-4a61-8c29-0df710b3da3b; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// // Message DON'T REMOVE THIS LINE SR_9: FBMDO; Label FBMDO; f676ae6e-5ac8-4ad6-bfc6-12a4e815d1d1; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// // Message DON'T REMOVE THIS LINE SR_10: FBMDO; Label FBMDO; d3811174-e6f3-4a27-8622-d1ad01ee5609; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// // Message DON'T REMOVE THIS LINE SR_11: FBMDO; Label FBMDO; de8cf5a9-9917-43a9-acca-b84f3d517740; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// // Message DON'T REMOVE THIS LINE SR_12: FBMDO; Label FBMDO; 15867f2b-8321-4bc7-b50f-f86a5278bc3c; FState Value {0}; Label FBMDO Parameter Section FState_Val_Dx
		/// </remarks>
		protected override void OnInitialize()
		{
			// The base runs first so that ResourceManager is ready before any caption is looked
			// up.
			base.OnInitialize();
			// Kept in a local so all twelve lookups below use the same manager.
			BrinoLin.Infrastructure.Localization.IResourceManager rm = ResourceManager;
			this.tabPageMain.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Main", "eac8f029-3dcd-4dda-b343-06522078e663", "Main", "Label FBMDO Tabpage Main");
			this.tabPageBlockInfo.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "4900a348-2ce7-4c1d-964a-a7570306e34f", "Block Information", "Label FBMDO Tabpage Block Information");
			this.tabPageConfiguration.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Configuration", "d7857179-e621-4174-91f9-03fe8b7d9e5a", "Configuration", "Label FBMDO Tabpage Configuration");
			// The section header is the only label on the configuration page outside the eight
			// containers.
			this.sectionFStateTime.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.FStateTime", "e701c0d7-113a-4a36-88ea-67020b1c49c3", "FState Time", "Label FBMDO Section FState Time");
			// Every value header shares one key and the default text "FState Value {0}", but has
			// its own id, and passes its index as the last argument to fill the placeholder; this
			// container gets 1.
			this.parameterStateVal1.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "3f5485f3-386e-4e1d-ac1c-46d200dba4af", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 1);
			this.parameterStateVal2.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "3fc683c0-ac2b-4651-96c1-3ce1b47709b5", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 2);
			this.parameterStateVal3.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "f57a9e84-b377-486e-b6d2-853dcaa72ae4", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 3);
			this.parameterStateVal4.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "b051cb55-b9e2-4a61-8c29-0df710b3da3b", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 4);
			this.parameterStateVal5.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "f676ae6e-5ac8-4ad6-bfc6-12a4e815d1d1", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 5);
			this.parameterStateVal6.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "d3811174-e6f3-4a27-8622-d1ad01ee5609", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 6);
			this.parameterStateVal7.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "de8cf5a9-9917-43a9-acca-b84f3d517740", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 7);
			// The index runs 1 to 8 in step with the FSTATE_VAL_D digit. The panel docks the
			// containers in reverse of the order they were added, so they appear top-down as 1 to
			// 8: value 1 starts at y = 8 + 46 = 54, and each next one sits 66 pixels lower,
			// placing value 8 at 516.
			this.parameterStateVal8.SectionHeader = rm.GetString("Briririx.ZenraFen.Controls.Strings", "FBMDO.ParameterSection.FStateValx", "15867f2b-8321-4bc7-b50f-f86a5278bc3c", "FState Value {0}", "Label FBMDO Parameter Section FState_Val_Dx", 8);
		}
		#endregion
	}
}
