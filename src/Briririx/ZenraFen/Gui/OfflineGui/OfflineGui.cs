/*
 * A WinForms form, derived from DgwBaseForm, that shows device settings offline: a navigation tree
 * on the left chooses which settings panel fills the right side, and a block-mode box shows the
 * mode of the chosen block. When the tree selection changes, VT_SelectedNodeChanged reads the
 * node's "NavigationLevel" and "DataPath" properties. It gives one root panel and the mode-block
 * path provider a DataPath, then hides and invalidates the other panels. The block-mode headline
 * copies the Text of a header node, and VT_NodePropertyChanged keeps it current. The first
 * selection is made once, when the gui manager raises Initialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Components.GUI.Xceed;
using PrireLin.Frameworks.GUIBase;

using Briririx.ZenraFen.Controls;
using Briririx.ZenraFen.Controls.Offline;


namespace Briririx.ZenraFen.Gui.OfflineGui
{
    public class OfflineGui : DgwBaseForm
    {
        /// <summary>
        /// Runs once, before the first OfflineGui is built, so
        /// GuiBaseControlPort.ForceRealReference is called ahead of any instance.
        /// </summary>
        static OfflineGui()
        {
            PrireLin.Frameworks.GUIBaseModule.GuiBaseControlPort.ForceRealReference();
        }

        public OfflineGui()
        {
            //
            // Required for Designer support
            //
            InitializeComponent();
            // InitializeComponent turns AutoScroll on; it is switched off here, and every settings
            // panel starts hidden and filling the panel, so a selection shows one panel at a time.
            this.panelControls.AutoScroll = false;
            foreach (Control c in panelControls.Controls) {
                c.Visible = false;
                c.Dock = DockStyle.Fill;
            }

            // The handler unsubscribes itself, so the initial selection logic runs only once.
            guiManager.Initialized += new EventHandler(guiManager_Initialized);
        }

        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base call runs first; the headlines below then overwrite the English texts set
            // in InitializeComponent with strings from the resource manager.
            base.OnResourceManagerProviderInitialization(sender, e);
            BrinoLin.Infrastructure.Localization.IResourceManager irm = this.resourceManagerProvider.ResourceManager;
            this.expandoTreeNavigation.Text = irm.GetString("Briririx.ZenraFen.Controls.Strings", "TreeNavigation", "1297a55b-ddc4-458a-926a-bf28b05b6bf4", "Device Navigation", "Headline for Tree Navigation in Dgw Offline Gui");
            this.expandoBlockMode.Text = irm.GetString("Briririx.ZenraFen.Controls.Strings", "BlockModeContainer", "f4999abf-c602-4144-86d0-ccab4fa3e576", "Block Mode", "Headline for Block Mode Container in Dgw Offline Gui");

            // The message sits on the rootNoSettings panel, which is shown for tree nodes that
            // have no settings page of their own.
            this.messageAreaAdmTransducerBlockOverview.Messages.Add(new MessageTemplate(null,
                this.resourceManagerProvider.ResourceManager.GetString(
                    "Briririx.ZenraFen.Controls.Strings",
                    "EmptySettingsPage.Message",
                    "60cce0dd-6e44-4081-8899-feba2a3f0b9f",
                    "No settings available",
                    "Text shown on a settings page which is empty because the related node in navigation tree has no settings"),
                this.resourceManagerProvider.ResourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information")));
        }

        private void guiManager_Initialized(object sender, EventArgs e)
        {
            guiManager.Initialized -= new EventHandler(guiManager_Initialized);
            // If the resource block node is already selected, the handler is called directly so
            // the panels are set up even though the selection does not change.
            if (this.treeViewAdmSelector.VT.SelectedNode == this.treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"])
            {
                this.VT_SelectedNodeChanged(this, new VirtualTreeNodeChangedEventArgs(null, this.treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"]));
            }
            else if (!this.treeViewAdmSelector.Enabled)
            {
                // With the tree disabled, the panels are set up by calling the handler directly;
                // note that the handler reads the tree's SelectedNode, not the node passed in the
                // arguments.
                this.VT_SelectedNodeChanged(this, new VirtualTreeNodeChangedEventArgs(null, this.treeViewAdmSelector.VT.SpecialNodes["Overview"]));
            }
            else
            {
                // Selecting the node raises SelectedNodeChanged, which runs
                // VT_SelectedNodeChanged.
                this.treeViewAdmSelector.VT.SelectedNode = this.treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
            }
        }

        private void VT_SelectedNodeChanged(object sender, VirtualTreeNodeChangedEventArgs e)
        {
            VirtualTreeNode vn = this.treeViewAdmSelector.VT.SelectedNode;
            Dictionary<IDataPathProvider, DataPath> paths = new Dictionary<IDataPathProvider, DataPath>(5);

            // Every provider starts with a null path, meaning hidden and invalid; the branches
            // below give exactly one root panel a path, plus the mode-block provider.
            paths[this.dataPathProviderModeBlock] = null;

            paths[this.rootResourceBlock] = null;
            paths[this.rootNoSettings] = null;
            paths[this.rootTBAdmSystem] = null;
            paths[this.rootTBAdmSegment] = null;
            paths[this.rootTBIO] = null;

            // The headline node defaults to the selection; the segment branch and the fallback
            // branch replace it.
            headerTreeNode = vn;

            if (vn != null)
            {
                // The casts require every tree node to be a VirtualTreeNodeTemplate carrying these
                // two properties.
                string levelId = ((VirtualTreeNodeTemplate)vn).Properties["NavigationLevel"];
                string dataPathStr = ((VirtualTreeNodeTemplate)vn).Properties["DataPath"];

                if (levelId == "AdmTransducer")
                {
                    paths[this.rootTBAdmSystem] = new DataPath(dataPathStr);
                    paths[this.dataPathProviderModeBlock] = new DataPath(dataPathStr);
                }
                else if (levelId == "AdmSegment")
                {
                    paths[this.rootTBAdmSegment] = new DataPath(dataPathStr);
                    // A segment has no mode block of its own: for a segment under a transducer
                    // node, the mode box and headline use the parent transducer's path and Text.
                    paths[this.dataPathProviderModeBlock] = new DataPath(((VirtualTreeNodeTemplate)vn.Parent).Properties["DataPath"]);
                    headerTreeNode = vn.Parent;
                }
                else if (levelId == "IOTransducer")
                {
                    paths[this.rootTBIO] = new DataPath(dataPathStr);
                    paths[this.dataPathProviderModeBlock] = new DataPath(dataPathStr);
                }
                else if (levelId == "Resource")
                {
                    paths[this.rootResourceBlock] = new DataPath(dataPathStr);
                    paths[this.dataPathProviderModeBlock] = new DataPath(dataPathStr);
                }
                else
                {
                    // Any other level, such as an overview node, shows the no-settings panel and
                    // points the mode box at the resource block.
                    VirtualTreeNode resNode = this.treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
                    DataPath dp = new DataPath(((VirtualTreeNodeTemplate)resNode).Properties["DataPath"]);
                    paths[this.rootNoSettings] = dp;
                    paths[this.dataPathProviderModeBlock] = dp;
                    headerTreeNode = resNode;
                }
            }
            else
            {
                // Same fallback as an unknown level, used when nothing is selected.
                VirtualTreeNode resNode = this.treeViewAdmSelector.VT.SpecialNodes["ResourceBlock"];
                DataPath dp = new DataPath(((VirtualTreeNodeTemplate)resNode).Properties["DataPath"]);
                paths[this.rootNoSettings] = dp;
                paths[this.dataPathProviderModeBlock] = dp;
                headerTreeNode = resNode;
            }

            this.expandoBlockMode.Text = ((VirtualTreeNodeTemplate)headerTreeNode).Text;

            // Observer registration is paused while all paths switch and resumed after the loop,
            // so the two calls must stay paired around it.
            this.dataAccessManager.SuspendObserverRegistration();
            foreach (KeyValuePair<IDataPathProvider, DataPath> kvp in paths)
            {
                if (kvp.Value != null)
                {
                    // A provider that never had a path is first marked invalid, so setting
                    // DataPathValid to true below is always a change from false.
                    if (kvp.Key.DataPath == null)
                    {
                        kvp.Key.DataPathValid = false;
                    }
                    kvp.Key.DataPath = kvp.Value;
                    kvp.Key.DataPathValid = true;

                    // Only providers that are controls are shown or hidden; the mode-block
                    // provider only receives its path.
                    Control c = kvp.Key as Control;
                    if (c != null)
                    {
                        c.Visible = true;
                    }
                }
                else
                {
                    // Providers left with a null path are invalidated and, if they are controls,
                    // hidden.
                    kvp.Key.DataPathValid = false;
                    Control c = kvp.Key as Control;
                    if (c != null)
                    {
                        c.Visible = false;
                    }
                }
            }
            this.dataAccessManager.ResumeObserverRegistration();
        }

        private void VT_NodePropertyChanged(object sender, VirtualTreeNodePropertyChangedEventArgs e)
        {
            // Keeps the block-mode headline in step when the header node is renamed; in the
            // segment case this is the parent node, not the selected one.
            if (this.headerTreeNode != null && this.headerTreeNode == e.Node && e.PropertyName == "Text")
            {
                this.expandoBlockMode.Text = ((VirtualTreeNodeTemplate)headerTreeNode).Text;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base form handles the rest.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
			this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
			this.identificationAreaOffline = new Briririx.ZenraFen.Controls.IdentificationAreaOffline();
			this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
			this.expandoBlockMode = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
			this.modeBlockSelector = new Briririx.ZenraFen.Controls.FFTargetModeSelector();
			this.dataPathProviderModeBlock = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent(this.components);
			this.modeBlockNormal = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.expandoTreeNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
			this.treeViewAdmSelector = new Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOffline(this.components);
			this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
			this.rootTBAdmSegment = new Briririx.ZenraFen.Controls.Offline.TBAdmSegment();
			this.panelControls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.rootNoSettings = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.rootTBIO = new Briririx.ZenraFen.Controls.Offline.TBIO();
			this.rootTBAdmSystem = new Briririx.ZenraFen.Controls.Offline.TBAdmSystem();
			this.rootResourceBlock = new Briririx.ZenraFen.Controls.Offline.ResourceBlock();
			this.messageAreaAdmTransducerBlockOverview = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.panelIdentificationArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.panelActionArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
			this.taskPane.SuspendLayout();
			this.expandoBlockMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPathProviderModeBlock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeBlockNormal)).BeginInit();
			this.expandoTreeNavigation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSegment)).BeginInit();
			this.panelControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootNoSettings)).BeginInit();
			this.rootNoSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootTBIO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSystem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootResourceBlock)).BeginInit();
			this.SuspendLayout();
			// 
			// interactionManager
			// 
			this.interactionManager.DefaultControl = ((PrireLin.Components.GUI.NativeControls.IDialogActionExecuter)(this.actionArea));
			// 
			// panelIdentificationArea
			// 
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationAreaOffline);
			this.panelIdentificationArea.Size = new System.Drawing.Size(1048, 58);
			// 
			// panelUserToolbar
			// 
			this.panelUserToolbar.Size = new System.Drawing.Size(959, 25);
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.panelControls);
			this.panelContent.Controls.Add(this.splitter);
			this.panelContent.Controls.Add(this.taskPane);
			this.panelContent.Location = new System.Drawing.Point(0, 93);
			this.panelContent.Size = new System.Drawing.Size(1048, 519);
			// 
			// panelActionArea
			// 
			this.panelActionArea.AutoSize = true;
			this.panelActionArea.Controls.Add(this.actionArea);
			this.panelActionArea.Location = new System.Drawing.Point(0, 612);
			this.panelActionArea.Size = new System.Drawing.Size(1048, 45);
			// 
			// actionArea
			// 
			this.actionArea.ButtonSet = ((PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet)(PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Cancel | PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Ok));
			this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
			this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.Cancel;
			this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Ok;
			this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.actionArea.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.actionArea)), true);
			this.actionArea.Name = "actionArea";
			this.actionArea.Size = new System.Drawing.Size(1048, 45);
			this.actionArea.TabIndex = 0;
			// 
			// dtmFunctionController
			// 
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.dtmFunctionController)), true);
			// 
			// identificationAreaOffline
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOffline, true);
			this.identificationAreaOffline.AutoSize = true;
			this.identificationAreaOffline.Dock = System.Windows.Forms.DockStyle.Top;
			this.identificationAreaOffline.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.identificationAreaOffline)), true);
			this.identificationAreaOffline.Name = "identificationAreaOffline";
			this.identificationAreaOffline.Size = new System.Drawing.Size(1048, 71);
			this.identificationAreaOffline.TabIndex = 0;
			// 
			// taskPane
			// 
			this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
			this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoBlockMode,
            this.expandoTreeNavigation});
			this.taskPane.Location = new System.Drawing.Point(0, 0);
			this.taskPane.Name = "taskPane";
			this.taskPane.Size = new System.Drawing.Size(208, 504);
			this.taskPane.TabIndex = 10;
			this.taskPane.Text = "taskPane";
			// 
			// expandoBlockMode
			// 
			this.expandoBlockMode.Animated = false;
			this.expandoBlockMode.Items.AddRange(new System.Windows.Forms.Control[] {
            this.modeBlockSelector,
            this.modeBlockNormal});
			this.expandoBlockMode.Location = new System.Drawing.Point(12, 12);
			this.expandoBlockMode.Name = "expandoBlockMode";
			this.expandoBlockMode.Size = new System.Drawing.Size(184, 88);
			this.expandoBlockMode.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Component;
			this.expandoBlockMode.TabIndex = 1;
			this.expandoBlockMode.Text = "Block Mode";
			// 
			// modeBlockSelector
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.modeBlockSelector, true);
			this.modeBlockSelector.AutoSize = true;
			this.modeBlockSelector.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
			this.modeBlockSelector.DataPathValid = true;
			this.modeBlockSelector.Dock = System.Windows.Forms.DockStyle.Top;
			this.modeBlockSelector.GroupOptions.Size = new System.Drawing.Size(76, 0);
			this.modeBlockSelector.KeepSizeWhenNotSubscribed = true;
			this.modeBlockSelector.LabelSettings.Width = 50;
			this.modeBlockSelector.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.modeBlockSelector.Location = new System.Drawing.Point(13, 53);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.modeBlockSelector)), true);
			this.modeBlockSelector.Name = "modeBlockSelector";
			this.modeBlockSelector.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.modeBlockSelector.RootPathProvider = this.dataPathProviderModeBlock;
			this.modeBlockSelector.Size = new System.Drawing.Size(158, 24);
			this.modeBlockSelector.TabIndex = 4;
			// 
			// modeBlockNormal
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.modeBlockNormal, true);
			this.modeBlockNormal.AutoSize = true;
			this.modeBlockNormal.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.NORMAL");
			this.modeBlockNormal.DataPathValid = true;
			this.modeBlockNormal.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Enum;
			this.modeBlockNormal.Dock = System.Windows.Forms.DockStyle.Top;
			this.modeBlockNormal.LabelOptions.Size = new System.Drawing.Size(76, 13);
			this.modeBlockNormal.LabelSettings.Width = 50;
			this.modeBlockNormal.Location = new System.Drawing.Point(13, 33);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.modeBlockNormal)), true);
			this.modeBlockNormal.Name = "modeBlockNormal";
			this.modeBlockNormal.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
			this.modeBlockNormal.RootPathProvider = this.dataPathProviderModeBlock;
			this.modeBlockNormal.Size = new System.Drawing.Size(158, 20);
			this.modeBlockNormal.TabIndex = 5;
			this.modeBlockNormal.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Parameter;
			// 
			// expandoTreeNavigation
			// 
			this.expandoTreeNavigation.AutoLayout = true;
			this.expandoTreeNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(1, 1, 1, 1);
			this.expandoTreeNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewAdmSelector});
			this.expandoTreeNavigation.Location = new System.Drawing.Point(12, 112);
			this.expandoTreeNavigation.Name = "expandoTreeNavigation";
			this.expandoTreeNavigation.Size = new System.Drawing.Size(184, 380);
			this.expandoTreeNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Flexible;
			this.expandoTreeNavigation.SpecialGroup = true;
			this.expandoTreeNavigation.TabIndex = 0;
			this.expandoTreeNavigation.Text = "Device Navigation";
			// 
			// treeViewAdmSelector
			// 
			this.treeViewAdmSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewAdmSelector.EnsureUnmodifiedSessionOnSwitch = true;
			this.treeViewAdmSelector.Location = new System.Drawing.Point(3, 25);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.treeViewAdmSelector)), true);
			this.treeViewAdmSelector.Name = "treeViewAdmSelector";
			this.treeViewAdmSelector.Size = new System.Drawing.Size(178, 352);
			this.treeViewAdmSelector.TabIndex = 0;
			this.treeViewAdmSelector.TemplateFilter = "Offline";
			this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;
			this.treeViewAdmSelector.VT.NodePropertyChanged += new PrireLin.Components.GUI.NativeControls.VirtualTreeview.VirtualTreeNodePropertyChangedEventHandler(this.VT_NodePropertyChanged);
			this.treeViewAdmSelector.VT.SelectedNodeChanged += new PrireLin.Components.GUI.NativeControls.VirtualTreeview.VirtualTreeNodeChangedEventHandler(this.VT_SelectedNodeChanged);
			// 
			// splitter
			// 
			this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Reduced;
			this.splitter.Location = new System.Drawing.Point(208, 0);
			this.splitter.Name = "splitter";
			this.splitter.ShowArrows = true;
			this.splitter.Size = new System.Drawing.Size(5, 504);
			this.splitter.TabIndex = 12;
			this.splitter.TabStop = false;
			// 
			// rootTBAdmSegment
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootTBAdmSegment, true);
			this.rootTBAdmSegment.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootTBAdmSegment.Location = new System.Drawing.Point(0, 360);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.rootTBAdmSegment)), true);
			this.rootTBAdmSegment.Name = "rootTBAdmSegment";
			this.rootTBAdmSegment.Size = new System.Drawing.Size(816, 200);
			this.rootTBAdmSegment.TabIndex = 13;
			// 
			// panelControls
			// 
			this.panelControls.AutoScroll = true;
			this.panelControls.Controls.Add(this.rootNoSettings);
			this.panelControls.Controls.Add(this.rootTBIO);
			this.panelControls.Controls.Add(this.rootTBAdmSegment);
			this.panelControls.Controls.Add(this.rootTBAdmSystem);
			this.panelControls.Controls.Add(this.rootResourceBlock);
			this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControls.Location = new System.Drawing.Point(213, 0);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(833, 517);
			this.panelControls.TabIndex = 14;
			// 
			// rootNoSettings
			// 
			this.rootNoSettings.Controls.Add(this.messageAreaAdmTransducerBlockOverview);
			this.rootNoSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootNoSettings.Location = new System.Drawing.Point(0, 740);
			this.rootNoSettings.Name = "rootTBAdmOverview";
			this.rootNoSettings.Size = new System.Drawing.Size(816, 100);
			this.rootNoSettings.TabIndex = 1;
			// 
			// rootTBIO
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootTBIO, true);
			this.rootTBIO.AutoScroll = true;
			this.rootTBIO.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootTBIO.Location = new System.Drawing.Point(0, 560);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.rootTBIO)), true);
			this.rootTBIO.Name = "rootTBIO";
			this.rootTBIO.Size = new System.Drawing.Size(816, 180);
			this.rootTBIO.TabIndex = 22;
			// 
			// rootTBAdmSystem
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootTBAdmSystem, true);
			this.rootTBAdmSystem.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootTBAdmSystem.Location = new System.Drawing.Point(0, 152);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.rootTBAdmSystem)), true);
			this.rootTBAdmSystem.Name = "rootTBAdmSystem";
			this.rootTBAdmSystem.Size = new System.Drawing.Size(816, 208);
			this.rootTBAdmSystem.TabIndex = 19;
			// 
			// rootResourceBlock
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.rootResourceBlock, true);
			this.rootResourceBlock.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootResourceBlock.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(((PrireLin.Frameworks.GUIBase.IManageableControl)(this.rootResourceBlock)), true);
			this.rootResourceBlock.Name = "rootResourceBlock";
			this.rootResourceBlock.Size = new System.Drawing.Size(816, 152);
			this.rootResourceBlock.TabIndex = 20;
			// 
			// messageAreaAdmTransducerBlockOverview
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageAreaAdmTransducerBlockOverview, true);
			this.messageAreaAdmTransducerBlockOverview.AutoSize = true;
			this.messageAreaAdmTransducerBlockOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.messageAreaAdmTransducerBlockOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageAreaAdmTransducerBlockOverview.Location = new System.Drawing.Point(0,0);
			this.messageAreaAdmTransducerBlockOverview.Name = "messageAreaAdmTransducerBlockOverview";
			this.messageAreaAdmTransducerBlockOverview.Padding = new System.Windows.Forms.Padding(16);
			this.messageAreaAdmTransducerBlockOverview.Size = new System.Drawing.Size(816, 16);
			this.messageAreaAdmTransducerBlockOverview.TabIndex = 0;
			// 
			// OfflineGui
			// 
			this.Name = "OfflineGui";
			this.Size = new System.Drawing.Size(1048, 680);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.panelActionArea.ResumeLayout(false);
			this.panelActionArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
			this.taskPane.ResumeLayout(false);
			this.expandoBlockMode.ResumeLayout(false);
			this.expandoBlockMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.modeBlockSelector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPathProviderModeBlock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeBlockNormal)).EndInit();
			this.expandoTreeNavigation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSegment)).EndInit();
			this.panelControls.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rootNoSettings)).EndInit();
			this.rootNoSettings.ResumeLayout(false);
			this.rootNoSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rootTBIO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootTBAdmSystem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootResourceBlock)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// Protected, unlike the other designer fields, so derived forms can reach it.
        /// </summary>
        protected PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        private IContainer components;
        private IdentificationAreaOffline identificationAreaOffline;
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoTreeNavigation;
        private Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOffline treeViewAdmSelector;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter;
        private Briririx.ZenraFen.Controls.Offline.TBAdmSegment rootTBAdmSegment;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelControls;
        private Briririx.ZenraFen.Controls.Offline.ResourceBlock rootResourceBlock;
        private Briririx.ZenraFen.Controls.Offline.TBIO rootTBIO;
        private Briririx.ZenraFen.Controls.Offline.TBAdmSystem rootTBAdmSystem;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoBlockMode;
        /// <summary>
        /// Root path provider for modeBlockSelector and modeBlockNormal; their paths
        /// "MODE_BLK.TARGET" and "MODE_BLK.NORMAL" are used with the path it receives on each
        /// selection.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent dataPathProviderModeBlock;
        /// <summary>
        /// Panel with the "No settings available" message, shown for nodes without their own
        /// settings.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel rootNoSettings;
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageAreaAdmTransducerBlockOverview;
        /// <summary>
        /// Node whose Text is shown as the block-mode headline: the selection, its parent for a
        /// segment, or the resource block node as the fallback.
        /// </summary>
        private VirtualTreeNode headerTreeNode;
        private FFTargetModeSelector modeBlockSelector;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel modeBlockNormal;
    }
}
