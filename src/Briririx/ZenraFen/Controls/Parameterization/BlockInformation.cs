/*
 * A WinForms panel of two top-docked sections whose fields bind block parameters by data path: an
 * information section with tag, description, strategy, alert key and a revision label, and a
 * mode-block section holding a normal-mode selector. The constructor builds the layout once
 * through InitializeComponent. OnInitialize later binds and reveals the revision label in device
 * applications only, and loads the section captions. Each field's RootPathProvider is its section,
 * and each section's is this control.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls.Parameterization
{
	/// <summary>
	/// Summary description for BlockInformation.
	/// </summary>
	public class BlockInformation : ManagedControlContainerBase
	{
		#region automatic created Membervariables

		/// <summary>
		/// Protected, unlike the other fields, so derived controls can reach the information
		/// section.
		/// </summary>
		protected ParameterSection sectionInformation;
		private IntegerTextbox integerAlertKey;
		private IntegerTextbox integerStrategy;
		private UniversalLabel labelStRev;
		private StringTextbox stringTagDesc;
		private StringTextbox stringInformationTag;
		private ParameterSection sectionModeBlock;
		private FFNormalModeSelector flagsModeBlockNormal;
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		///Constructor
		/// </summary>
		public BlockInformation()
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
			// Managed components are released only on an explicit Dispose, not on the finalizer
			// path.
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
		/// Controls docked Top stack in reverse order of Controls.Add: the last one added sits
		/// highest. For example, stringInformationTag is added last and lands at y=10, while
		/// labelStRev is added first and lands at y=122. Likewise, sectionInformation is added
		/// after sectionModeBlock, so it sits above it at y=0.
		/// </summary>
		private void InitializeComponent()
		{
            this.sectionInformation = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelStRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.integerAlertKey = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.integerStrategy = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.stringTagDesc = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.stringInformationTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.sectionModeBlock = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.flagsModeBlockNormal = new Briririx.ZenraFen.Controls.FFNormalModeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInformation)).BeginInit();
            this.sectionInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelStRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerAlertKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerStrategy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTagDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringInformationTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionModeBlock)).BeginInit();
            this.sectionModeBlock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagsModeBlockNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionInformation
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInformation, true);
            this.sectionInformation.AutoSize = true;
            this.sectionInformation.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
            this.sectionInformation.Controls.Add(this.labelStRev);
            this.sectionInformation.Controls.Add(this.integerAlertKey);
            this.sectionInformation.Controls.Add(this.integerStrategy);
            this.sectionInformation.Controls.Add(this.stringTagDesc);
            this.sectionInformation.Controls.Add(this.stringInformationTag);
            this.sectionInformation.DataPathValid = true;
            this.sectionInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInformation.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInformation.Location = new System.Drawing.Point(0, 0);
            this.sectionInformation.Name = "sectionInformation";
            this.sectionInformation.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInformation.RootPathProvider = this;
            this.sectionInformation.Size = new System.Drawing.Size(648, 162);
            this.sectionInformation.TabIndex = 0;
            // 
            // labelStRev
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelStRev, true);
            this.labelStRev.AutoSize = true;
            this.labelStRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
            this.labelStRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Auto;
            this.labelStRev.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStRev.LabelOptions.Size = new System.Drawing.Size(434, 13);
            this.labelStRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.labelStRev.Location = new System.Drawing.Point(16, 122);
            this.labelStRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelStRev.Name = "labelStRev";
            this.labelStRev.RootPathProvider = this.sectionInformation;
            this.labelStRev.Size = new System.Drawing.Size(616, 16);
            this.labelStRev.TabIndex = 4;
            this.labelStRev.Visible = false;
            this.labelStRev.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            // 
            // integerAlertKey
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerAlertKey, true);
            this.integerAlertKey.AutoSize = true;
            this.integerAlertKey.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ALERT_KEY");
            this.integerAlertKey.DataPathValid = true;
            this.integerAlertKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerAlertKey.Location = new System.Drawing.Point(16, 94);
            this.integerAlertKey.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerAlertKey.Name = "integerAlertKey";
            this.integerAlertKey.RootPathProvider = this.sectionInformation;
            this.integerAlertKey.Size = new System.Drawing.Size(616, 20);
            this.integerAlertKey.TabIndex = 3;
            // 
            // integerStrategy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerStrategy, true);
            this.integerStrategy.AutoSize = true;
            this.integerStrategy.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("STRATEGY");
            this.integerStrategy.DataPathValid = true;
            this.integerStrategy.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerStrategy.Location = new System.Drawing.Point(16, 66);
            this.integerStrategy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerStrategy.Name = "integerStrategy";
            this.integerStrategy.RootPathProvider = this.sectionInformation;
            this.integerStrategy.Size = new System.Drawing.Size(616, 20);
            this.integerStrategy.TabIndex = 2;
            // 
            // stringTagDesc
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTagDesc, true);
            this.stringTagDesc.AutoSize = true;
            this.stringTagDesc.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TAG_DESC");
            this.stringTagDesc.DataPathValid = true;
            this.stringTagDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTagDesc.Location = new System.Drawing.Point(16, 38);
            this.stringTagDesc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTagDesc.Name = "stringTagDesc";
            this.stringTagDesc.RootPathProvider = this.sectionInformation;
            this.stringTagDesc.Size = new System.Drawing.Size(616, 20);
            this.stringTagDesc.TabIndex = 1;
            this.stringTagDesc.TextboxOptions.Size = new System.Drawing.Size(434, 20);
            this.stringTagDesc.Visible = false;
            // 
            // stringInformationTag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringInformationTag, true);
            this.stringInformationTag.AutoSize = true;
            this.stringInformationTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
            this.stringInformationTag.DataPathValid = true;
            this.stringInformationTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringInformationTag.Location = new System.Drawing.Point(16, 10);
            this.stringInformationTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringInformationTag.Name = "stringInformationTag";
            this.stringInformationTag.RootPathProvider = this.sectionInformation;
            this.stringInformationTag.Size = new System.Drawing.Size(616, 20);
            this.stringInformationTag.TabIndex = 0;
            this.stringInformationTag.TextboxOptions.Size = new System.Drawing.Size(434, 20);
            this.stringInformationTag.Visible = false;
            // 
            // sectionModeBlock
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionModeBlock, true);
            this.sectionModeBlock.AutoSize = true;
            this.sectionModeBlock.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Both;
            this.sectionModeBlock.Controls.Add(this.flagsModeBlockNormal);
            this.sectionModeBlock.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK");
            this.sectionModeBlock.DataPathValid = true;
            this.sectionModeBlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionModeBlock.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionModeBlock.Location = new System.Drawing.Point(0, 162);
            this.sectionModeBlock.Name = "sectionModeBlock";
            this.sectionModeBlock.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionModeBlock.RootPathProvider = this;
            this.sectionModeBlock.Size = new System.Drawing.Size(648, 55);
            this.sectionModeBlock.TabIndex = 1;
            // 
            // flagsModeBlockNormal
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsModeBlockNormal, true);
            this.flagsModeBlockNormal.AutoSize = true;
            this.flagsModeBlockNormal.ComboboxOptions.Size = new System.Drawing.Size(434, 21);
            this.flagsModeBlockNormal.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("NORMAL");
            this.flagsModeBlockNormal.DataPathValid = true;
            this.flagsModeBlockNormal.Dock = System.Windows.Forms.DockStyle.Top;
            this.flagsModeBlockNormal.KeepSizeWhenNotSubscribed = true;
            this.flagsModeBlockNormal.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.flagsModeBlockNormal.Location = new System.Drawing.Point(16, 10);
            this.flagsModeBlockNormal.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.flagsModeBlockNormal.Name = "flagsModeBlockNormal";
            this.flagsModeBlockNormal.RootPathProvider = this.sectionModeBlock;
            this.flagsModeBlockNormal.Size = new System.Drawing.Size(616, 21);
            this.flagsModeBlockNormal.TabIndex = 0;
            // 
            // BlockInformation
            // 
            this.Controls.Add(this.sectionModeBlock);
            this.Controls.Add(this.sectionInformation);
            this.Name = "BlockInformation";
            this.Size = new System.Drawing.Size(648, 225);
            ((System.ComponentModel.ISupportInitialize)(this.sectionInformation)).EndInit();
            this.sectionInformation.ResumeLayout(false);
            this.sectionInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelStRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerAlertKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerStrategy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringTagDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stringInformationTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionModeBlock)).EndInit();
            this.sectionModeBlock.ResumeLayout(false);
            this.sectionModeBlock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagsModeBlockNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion


		protected override void OnInitialize()
		{
			base.OnInitialize ();
			// The revision label is bound and allowed to appear only in the device application.
			// Elsewhere it keeps the designer settings: hidden, with no valid data path.
			if (InformationManager.ApplicationType == PrireLin.Frameworks.GUIBase.ApplicationType.Device)
			{
				labelStRev.DataPathValid = true;
				
				// set visibility
				labelStRev.VisiblePreset = BooleanSetting.DesignOnly;
			}
			// The section captions are loaded here rather than in the designer code. Each lookup
			// passes a resource name, key, identifier, English text and a note.
			sectionInformation.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.BlockInformation", "1c376848-b252-4b4a-98e2-822cef96b6f9", "Block Information", "Section header Block Information");
			sectionModeBlock.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.ModeBlock", "94a10a57-4cfd-4ac8-a5e2-2c3b58cd9af4", "Mode Block", "Section header Mode Block");
		}

	}
}
