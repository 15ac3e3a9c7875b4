/*
 * Hosts two child views in a filled tab control whose pages scroll on overflow: a function block
 * overview and a block information view. The designer method builds the pages and children, hands
 * each child this control as its path root, and marks their data paths valid. OnInitialize, which
 * must run after the base initialization, then fills in the localized tab titles. Disposal
 * releases the designer container before the base control.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using BrinoLin.Infrastructure.Localization;

using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using Briririx.ZenraFen.Controls.Parameterization;
using Briririx.ZenraFen.Controls.Parameterization.Online;

namespace Briririx.ZenraFen.Controls.Online
{
    /// <summary>
    /// FB_Test_MDI control.
    /// </summary>
    public class FBMDI : ManagedControlContainerBase
	{
        #region Private Fields
        /// <summary>
        /// Two tabs: the function block overview and block information. Both children take this
        /// control as RootPathProvider, so their data paths resolve against this control's root.
        /// </summary>
        private AdvancedTabControl tabControl;
        /// <summary>
        /// First page, TabIndex 0, shown first; it hosts the overview control.
        /// </summary>
        private AdvancedTabPage tabPageMain;
        private FBMDIOverview fbmdiOverview1;
        /// <summary>
        /// Second page, TabIndex 1, holding the block information control.
        /// </summary>
        private AdvancedTabPage tabPageBlockInfo;
        private BlockInformation blockInformation1;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Construct a new FBMDI instance.
        /// </summary>
        public FBMDI()
        {
            // Builds the tabs with empty titles; they stay blank until OnInitialize runs.
            InitializeComponent();
        }

        /// <summary>
        /// Disposable.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The container may be null, so it is checked before disposing.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so base cleanup also happens on finalization.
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
            this.tabPageMain = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.fbmdiOverview1 = new Briririx.ZenraFen.Controls.Parameterization.Online.FBMDIOverview();
            this.tabPageBlockInfo = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.blockInformation1 = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fbmdiOverview1)).BeginInit();
            this.tabPageBlockInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageMain);
            this.tabControl.Controls.Add(this.tabPageBlockInfo);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.ShowMenuButton = true;
            this.tabControl.Size = new System.Drawing.Size(824, 568);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageMain
            // 
            this.tabPageMain.AutoScroll = true;
            this.tabPageMain.Controls.Add(this.fbmdiOverview1);
            this.tabPageMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageMain.Location = new System.Drawing.Point(0, 22);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Size = new System.Drawing.Size(824, 546);
            this.tabPageMain.TabIndex = 0;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.fbmdiOverview1, true);
            // 
            // fbmdiOverview1
            // 
            this.fbmdiOverview1.AutoSize = true;
            this.fbmdiOverview1.DataPathValid = true;
            this.fbmdiOverview1.Location = new System.Drawing.Point(8, 8);
            this.fbmdiOverview1.Name = "fbmdiOverview1";
            this.fbmdiOverview1.RootPathProvider = this;
            this.fbmdiOverview1.Size = new System.Drawing.Size(608, 413);
            this.fbmdiOverview1.TabIndex = 0;
            // 
            // tabPageBlockInfo
            // 
            this.tabPageBlockInfo.AutoScroll = true;
            this.tabPageBlockInfo.Controls.Add(this.blockInformation1);
            this.tabPageBlockInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageBlockInfo.Location = new System.Drawing.Point(0, 22);
            this.tabPageBlockInfo.Name = "tabPageBlockInfo";
            this.tabPageBlockInfo.Size = new System.Drawing.Size(824, 546);
            this.tabPageBlockInfo.TabIndex = 1;
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation1, true);
            // 
            // blockInformation1
            // 
            this.blockInformation1.AutoSize = true;
            this.blockInformation1.DataPathValid = true;
            this.blockInformation1.Location = new System.Drawing.Point(8, 8);
            this.blockInformation1.Name = "blockInformation1";
            this.blockInformation1.RootPathProvider = this;
            this.blockInformation1.Size = new System.Drawing.Size(648, 137);
            this.blockInformation1.TabIndex = 0;
            // 
            // FBMDI
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl);
            this.Name = "FBMDI";
            this.Size = new System.Drawing.Size(824, 568);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tabPageMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fbmdiOverview1)).EndInit();
            this.tabPageBlockInfo.ResumeLayout(false);
            this.tabPageBlockInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Overrides
        /// <summary>
        /// OnInitialie
        /// </summary>
        protected override void OnInitialize()
        {
            // Tab titles are set after base initialization, when the resource manager is ready;
            // the designer leaves them empty.
            base.OnInitialize();
            // Strings
            IResourceManager resources = ResourceManager;
            // Tab Pages
            this.tabPageMain.Text = resources.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Main", "34f139d1-edbd-42d0-92e0-4949122503a0", "Main", "Label FBMDI Tabpage Main");
            this.tabPageBlockInfo.Text = resources.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "a7f06e74-0fd4-4c96-bc95-9f001f7f6463", "Block Information", "Label FBMDI Tabpage Block Information");
        }
        #endregion
	}
}
