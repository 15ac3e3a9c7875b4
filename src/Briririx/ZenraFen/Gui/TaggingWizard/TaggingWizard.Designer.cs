namespace Briririx.ZenraFen.Gui.TaggingWizard
{
    partial class TaggingWizard
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBar toolbarCommandTest;
        private System.Windows.Forms.OpenFileDialog dialogOpenTopologyFile;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizardTagImport;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardpageSegmentSelection;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardpageTagEditing;
        private PrireLin.Components.GUI.Xceed.VirtualXceedTreeview treeviewTagEditing;
        private PrireLin.Components.GUI.NativeControls.TreeViewCB treeviewDeviceSelection;
        private PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton buttonSelectFrameTopologyFile;
        private PrireLin.Components.GUI.NativeControls.AdvancedTextBox textboxFrameTopologyFile;
        private PrireLin.Components.GUI.NativeControls.AdvancedRadioButton radiobuttonUpdateTopology;
        private PrireLin.Components.GUI.NativeControls.AdvancedRadioButton radiobuttonCreateNewTopology;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardpageFinish;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage wizardpageSetTopology;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardpageFileSelection;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage wizardpageReadTopology;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelFrameTopologyFile;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelFrameTopologyFile;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage wizardpageMergeTopology;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitterTagEditing;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitterMergeTopology;
        private PrireLin.Components.GUI.NativeControls.TreeViewCB treeviewMergeTopology;
        private System.Windows.Forms.ImageList imagelistMergeTreeIcons;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelCompletionResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.ImagePicturebox pictureboxCompletionImage;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionMergeTopologyLegend;
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageAreaMergeTopologyLegend;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTagEditing;
        private System.Windows.Forms.NumericUpDown textboxAdmAddress;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonTagEditingCollapseAdmNodes;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelNoAdmSelected;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelAdmAddress;
        private Briririx.ZenraFen.Controls.IdentificationAreaOffline identificationAreaOffline1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaggingWizard));
            this.toolbarCommandTest = new System.Windows.Forms.ToolBar();
            this.identificationAreaOffline1 = new Briririx.ZenraFen.Controls.IdentificationAreaOffline();
            this.wizardTagImport = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
            this.wizardpageFileSelection = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.panelFrameTopologyFile = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.buttonSelectFrameTopologyFile = new PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton();
            this.textboxFrameTopologyFile = new PrireLin.Components.GUI.NativeControls.AdvancedTextBox();
            this.labelFrameTopologyFile = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.radiobuttonUpdateTopology = new PrireLin.Components.GUI.NativeControls.AdvancedRadioButton();
            this.radiobuttonCreateNewTopology = new PrireLin.Components.GUI.NativeControls.AdvancedRadioButton();
            this.wizardpageSegmentSelection = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.treeviewDeviceSelection = new PrireLin.Components.GUI.NativeControls.TreeViewCB();
            this.wizardpageReadTopology = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.wizardpageMergeTopology = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.treeviewMergeTopology = new PrireLin.Components.GUI.NativeControls.TreeViewCB();
            this.imagelistMergeTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.splitterMergeTopology = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.sectionMergeTopologyLegend = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.messageAreaMergeTopologyLegend = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.wizardpageTagEditing = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.treeviewTagEditing = new PrireLin.Components.GUI.Xceed.VirtualXceedTreeview(this.components);
            this.splitterTagEditing = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.sectionTagEditing = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.textboxAdmAddress = new System.Windows.Forms.NumericUpDown();
            this.labelAdmAddress = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelNoAdmSelected = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.buttonTagEditingCollapseAdmNodes = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.wizardpageSetTopology = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.wizardpageFinish = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.labelCompletionResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.pictureboxCompletionImage = new PrireLin.Frameworks.GUIBase.StandardControls.ImagePicturebox();
            this.dialogOpenTopologyFile = new System.Windows.Forms.OpenFileDialog();
            this.panelIdentificationArea.SuspendLayout();
            this.panelUserToolbar.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.wizardTagImport.SuspendLayout();
            this.wizardpageFileSelection.PanelContent.SuspendLayout();
            this.wizardpageFileSelection.SuspendLayout();
            this.panelFrameTopologyFile.SuspendLayout();
            this.wizardpageSegmentSelection.PanelContent.SuspendLayout();
            this.wizardpageSegmentSelection.SuspendLayout();
            this.wizardpageReadTopology.SuspendLayout();
            this.wizardpageMergeTopology.PanelContent.SuspendLayout();
            this.wizardpageMergeTopology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionMergeTopologyLegend)).BeginInit();
            this.sectionMergeTopologyLegend.SuspendLayout();
            this.wizardpageTagEditing.PanelContent.SuspendLayout();
            this.wizardpageTagEditing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeviewTagEditing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTagEditing)).BeginInit();
            this.sectionTagEditing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxAdmAddress)).BeginInit();
            this.wizardpageSetTopology.SuspendLayout();
            this.wizardpageFinish.PanelContent.SuspendLayout();
            this.wizardpageFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelCompletionResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxCompletionImage)).BeginInit();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Standalone;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(880, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationAreaOffline1);
            this.panelIdentificationArea.Size = new System.Drawing.Size(880, 71);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Controls.Add(this.toolbarCommandTest);
            this.panelUserToolbar.Size = new System.Drawing.Size(791, 26);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.wizardTagImport);
            this.panelContent.Location = new System.Drawing.Point(0, 107);
            this.panelContent.Size = new System.Drawing.Size(880, 518);
            // 
            // panelActionArea
            // 
            this.panelActionArea.Location = new System.Drawing.Point(0, 625);
            this.panelActionArea.Size = new System.Drawing.Size(880, 48);
            this.panelActionArea.Visible = false;
            // 
            // toolbarCommandTest
            // 
            this.toolbarCommandTest.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolbarCommandTest.Divider = false;
            this.toolbarCommandTest.DropDownArrows = true;
            this.toolbarCommandTest.Location = new System.Drawing.Point(3, 3);
            this.toolbarCommandTest.Name = "toolbarCommandTest";
            this.toolbarCommandTest.ShowToolTips = true;
            this.toolbarCommandTest.Size = new System.Drawing.Size(785, 26);
            this.toolbarCommandTest.TabIndex = 0;
            this.toolbarCommandTest.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            // 
            // identificationAreaOffline1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOffline1, true);
            this.identificationAreaOffline1.AutoSize = true;
            this.identificationAreaOffline1.BackColor = System.Drawing.Color.White;
            this.identificationAreaOffline1.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationAreaOffline1.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationAreaOffline1, true);
            this.identificationAreaOffline1.Name = "identificationAreaOffline1";
            this.identificationAreaOffline1.Size = new System.Drawing.Size(880, 71);
            this.identificationAreaOffline1.TabIndex = 0;
            // 
            // wizardTagImport
            // 
            this.wizardTagImport.ConnectionBreakAction.ClearActionAreaMessage = false;
            this.wizardTagImport.ConnectionBreakAction.CommandArgument = "CBreak";
            this.wizardTagImport.ConnectionBreakAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.Cancel");
            this.wizardTagImport.ConnectionBreakAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardTagImport.ConnectionBreakAction.SwitchTo = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.FirstPage;
            this.wizardTagImport.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardTagImport, true);
            this.wizardTagImport.Name = "wizardTagImport";
            this.wizardTagImport.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
                this.wizardpageFileSelection,
                this.wizardpageSegmentSelection,
                this.wizardpageReadTopology,
                this.wizardpageMergeTopology,
                this.wizardpageTagEditing,
                this.wizardpageSetTopology,
                this.wizardpageFinish});
            this.wizardTagImport.Size = new System.Drawing.Size(878, 516);
            this.wizardTagImport.TabIndex = 0;
            this.wizardTagImport.ConnectionBreak += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardTagImport_ConnectionBreak);
            this.wizardTagImport.ConnectionEstablished += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardTagImport_ConnectionEstablished);
            // 
            // wizardpageFileSelection
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageFileSelection, true);
            this.wizardpageFileSelection.CancelAction.ClearActionAreaMessage = false;
            this.wizardpageFileSelection.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.Cancel");
            this.wizardpageFileSelection.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardpageFileSelection.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.None;
            this.wizardpageFileSelection.Location = new System.Drawing.Point(0, 0);
            this.wizardpageFileSelection.Name = "wizardpageFileSelection";
            this.wizardpageFileSelection.NextAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.CreateFrameDeviceTree");
            this.wizardpageFileSelection.NextAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardpageFileSelection.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageFileSelection.NextAction.CommandExecutionFinished += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.SwitchCommandExecutionFinishedEventHandler(this.wizardpageFileSelection_NextAction_CommandExecutionFinished);
            this.wizardpageFileSelection.PanelContent.Controls.Add(this.panelFrameTopologyFile);
            this.wizardpageFileSelection.PanelContent.Controls.Add(this.labelFrameTopologyFile);
            this.wizardpageFileSelection.PanelContent.Controls.Add(this.radiobuttonUpdateTopology);
            this.wizardpageFileSelection.PanelContent.Controls.Add(this.radiobuttonCreateNewTopology);
            this.wizardpageFileSelection.PanelContent.Padding = new System.Windows.Forms.Padding(16, 16, 8, 0);
            this.wizardpageFileSelection.Size = new System.Drawing.Size(878, 468);
            this.wizardpageFileSelection.TabIndex = 0;
            this.wizardpageFileSelection.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageFileSelection_Next);
            this.wizardpageFileSelection.ConnectionBreak += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageX_ConnectionBreakDoNothing);
            // 
            // panelFrameTopologyFile
            // 
            this.panelFrameTopologyFile.AutoSize = true;
            this.panelFrameTopologyFile.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelFrameTopologyFile.Controls.Add(this.buttonSelectFrameTopologyFile);
            this.panelFrameTopologyFile.Controls.Add(this.textboxFrameTopologyFile);
            this.panelFrameTopologyFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTopologyFile.Location = new System.Drawing.Point(16, 106);
            this.panelFrameTopologyFile.Name = "panelFrameTopologyFile";
            this.panelFrameTopologyFile.Size = new System.Drawing.Size(854, 21);
            this.panelFrameTopologyFile.TabIndex = 3;
            // 
            // buttonSelectFrameTopologyFile
            // 
            this.buttonSelectFrameTopologyFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFrameTopologyFile.Image")));
            this.buttonSelectFrameTopologyFile.Location = new System.Drawing.Point(337, 0);
            this.buttonSelectFrameTopologyFile.Name = "buttonSelectFrameTopologyFile";
            this.buttonSelectFrameTopologyFile.Size = new System.Drawing.Size(24, 21);
            this.buttonSelectFrameTopologyFile.TabIndex = 1;
            this.buttonSelectFrameTopologyFile.Click += new System.EventHandler(this.buttonSelectFrameTopologyFile_Click);
            // 
            // textboxFrameTopologyFile
            // 
            this.textboxFrameTopologyFile.Location = new System.Drawing.Point(16, 0);
            this.textboxFrameTopologyFile.Name = "textboxFrameTopologyFile";
            this.textboxFrameTopologyFile.Size = new System.Drawing.Size(320, 20);
            this.textboxFrameTopologyFile.TabIndex = 0;
            this.textboxFrameTopologyFile.SizeChanged += new System.EventHandler(this.textboxFrameTopologyFile_SizeChanged);
            // 
            // labelFrameTopologyFile
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelFrameTopologyFile, true);
            this.labelFrameTopologyFile.AutoSize = true;
            this.labelFrameTopologyFile.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelFrameTopologyFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFrameTopologyFile.Location = new System.Drawing.Point(16, 90);
            this.labelFrameTopologyFile.Margin = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.labelFrameTopologyFile.Name = "labelFrameTopologyFile";
            this.labelFrameTopologyFile.Size = new System.Drawing.Size(854, 16);
            this.labelFrameTopologyFile.TabIndex = 2;
            this.labelFrameTopologyFile.Text = "Frame topology file:";
            // 
            // radiobuttonUpdateTopology
            // 
            this.radiobuttonUpdateTopology.AutoSize = true;
            this.radiobuttonUpdateTopology.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.radiobuttonUpdateTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiobuttonUpdateTopology.Location = new System.Drawing.Point(16, 37);
            this.radiobuttonUpdateTopology.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.radiobuttonUpdateTopology.Name = "radiobuttonUpdateTopology";
            this.radiobuttonUpdateTopology.Size = new System.Drawing.Size(854, 17);
            this.radiobuttonUpdateTopology.TabIndex = 2;
            this.radiobuttonUpdateTopology.Text = "Update existing project topology";
            // 
            // radiobuttonCreateNewTopology
            // 
            this.radiobuttonCreateNewTopology.AutoSize = true;
            this.radiobuttonCreateNewTopology.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.radiobuttonCreateNewTopology.Checked = true;
            this.radiobuttonCreateNewTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiobuttonCreateNewTopology.Location = new System.Drawing.Point(16, 16);
            this.radiobuttonCreateNewTopology.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.radiobuttonCreateNewTopology.Name = "radiobuttonCreateNewTopology";
            this.radiobuttonCreateNewTopology.Size = new System.Drawing.Size(854, 17);
            this.radiobuttonCreateNewTopology.TabIndex = 0;
            this.radiobuttonCreateNewTopology.TabStop = true;
            this.radiobuttonCreateNewTopology.Text = "Create a new topology";
            // 
            // wizardpageSegmentSelection
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageSegmentSelection, true);
            this.wizardpageSegmentSelection.BackAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.ThawSession;
            this.wizardpageSegmentSelection.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.Cancel");
            this.wizardpageSegmentSelection.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardpageSegmentSelection.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.None;
            this.wizardpageSegmentSelection.Location = new System.Drawing.Point(0, 0);
            this.wizardpageSegmentSelection.Name = "wizardpageSegmentSelection";
            this.wizardpageSegmentSelection.NextAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.CreateFrameDgwTopologyTree");
            this.wizardpageSegmentSelection.NextAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardpageSegmentSelection.NextAction.CommandExecutionFinished += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.SwitchCommandExecutionFinishedEventHandler(this.wizardpageSegmentSelection_NextAction_CommandExecutionFinished);
            this.wizardpageSegmentSelection.PanelContent.Controls.Add(this.treeviewDeviceSelection);
            this.wizardpageSegmentSelection.Size = new System.Drawing.Size(878, 468);
            this.wizardpageSegmentSelection.TabIndex = 5;
            this.wizardpageSegmentSelection.PageEnter += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageSegmentSelection_PageEnter);
            this.wizardpageSegmentSelection.PageLeave += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageSegmentSelection_PageLeave);
            this.wizardpageSegmentSelection.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageSegmentSelection_Next);
            // 
            // treeviewDeviceSelection
            // 
            this.treeviewDeviceSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewDeviceSelection.Location = new System.Drawing.Point(4, 4);
            this.treeviewDeviceSelection.Margin = new System.Windows.Forms.Padding(4);
            this.treeviewDeviceSelection.Name = "treeviewDeviceSelection";
            this.treeviewDeviceSelection.Size = new System.Drawing.Size(870, 404);
            this.treeviewDeviceSelection.TabIndex = 0;
            // 
            // wizardpageReadTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageReadTopology, true);
            this.wizardpageReadTopology.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageReadTopology.CancelAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageReadTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.ReadAndMergeTopologyProgress");
            this.wizardpageReadTopology.DataPathValid = true;
            this.wizardpageReadTopology.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardpageReadTopology, true);
            this.wizardpageReadTopology.Name = "wizardpageReadTopology";
            this.wizardpageReadTopology.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageReadTopology.Size = new System.Drawing.Size(878, 468);
            this.wizardpageReadTopology.StartCommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.ReadAndMergeTopology");
            this.wizardpageReadTopology.TabIndex = 14;
            // 
            // wizardpageMergeTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageMergeTopology, true);
            this.wizardpageMergeTopology.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.Cancel");
            this.wizardpageMergeTopology.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardpageMergeTopology.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.None;
            this.wizardpageMergeTopology.Location = new System.Drawing.Point(0, 0);
            this.wizardpageMergeTopology.Name = "wizardpageMergeTopology";
            this.wizardpageMergeTopology.NextAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.CreateDgwTopologyTree");
            this.wizardpageMergeTopology.NextAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardpageMergeTopology.NextAction.CommandExecutionFinished += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.SwitchCommandExecutionFinishedEventHandler(this.wizardpageMergeTopology_NextAction_CommandExecutionFinished);
            this.wizardpageMergeTopology.PanelContent.Controls.Add(this.treeviewMergeTopology);
            this.wizardpageMergeTopology.PanelContent.Controls.Add(this.splitterMergeTopology);
            this.wizardpageMergeTopology.PanelContent.Controls.Add(this.sectionMergeTopologyLegend);
            this.wizardpageMergeTopology.PanelContent.Padding = new System.Windows.Forms.Padding(4);
            this.wizardpageMergeTopology.Size = new System.Drawing.Size(878, 468);
            this.wizardpageMergeTopology.TabIndex = 17;
            this.wizardpageMergeTopology.PageEnter += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageMergeTopology_PageEnter);
            this.wizardpageMergeTopology.PageLeave += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageMergeTopology_PageLeave);
            this.wizardpageMergeTopology.Back += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageMergeTopology_Back);
            this.wizardpageMergeTopology.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageMergeTopology_Next);
            // 
            // treeviewMergeTopology
            // 
            this.treeviewMergeTopology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewMergeTopology.HideSelection = false;
            this.treeviewMergeTopology.ImageIndex = 0;
            this.treeviewMergeTopology.ImageList = this.imagelistMergeTreeIcons;
            this.treeviewMergeTopology.Location = new System.Drawing.Point(4, 4);
            this.treeviewMergeTopology.Name = "treeviewMergeTopology";
            this.treeviewMergeTopology.SelectedImageIndex = 0;
            this.treeviewMergeTopology.ShowRootLines = false;
            this.treeviewMergeTopology.Size = new System.Drawing.Size(603, 404);
            this.treeviewMergeTopology.TabIndex = 2;
            // 
            // imagelistMergeTreeIcons
            // 
            this.imagelistMergeTreeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imagelistMergeTreeIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelistMergeTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitterMergeTopology
            // 
            this.splitterMergeTopology.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Gradient;
            this.splitterMergeTopology.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterMergeTopology.Location = new System.Drawing.Point(613, 4);
            this.splitterMergeTopology.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.splitterMergeTopology.Name = "splitterMergeTopology";
            this.splitterMergeTopology.ShowArrows = true;
            this.splitterMergeTopology.Size = new System.Drawing.Size(5, 404);
            this.splitterMergeTopology.TabIndex = 1;
            this.splitterMergeTopology.TabStop = false;
            // 
            // sectionMergeTopologyLegend
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionMergeTopologyLegend, true);
            this.sectionMergeTopologyLegend.Controls.Add(this.messageAreaMergeTopologyLegend);
            this.sectionMergeTopologyLegend.Dock = System.Windows.Forms.DockStyle.Right;
            this.sectionMergeTopologyLegend.HeaderType = PrireLin.Components.GUI.NativeControls.GroupingSectionHeaderType.Caption;
            this.sectionMergeTopologyLegend.Location = new System.Drawing.Point(624, 4);
            this.sectionMergeTopologyLegend.Name = "sectionMergeTopologyLegend";
            this.sectionMergeTopologyLegend.PaddingInner = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.sectionMergeTopologyLegend.Size = new System.Drawing.Size(250, 404);
            this.sectionMergeTopologyLegend.TabIndex = 3;
            // 
            // messageAreaMergeTopologyLegend
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageAreaMergeTopologyLegend, true);
            this.messageAreaMergeTopologyLegend.AutoSize = true;
            this.messageAreaMergeTopologyLegend.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageAreaMergeTopologyLegend.Location = new System.Drawing.Point(8, 12);
            this.messageAreaMergeTopologyLegend.Name = "messageAreaMergeTopologyLegend";
            this.messageAreaMergeTopologyLegend.Size = new System.Drawing.Size(234, 0);
            this.messageAreaMergeTopologyLegend.TabIndex = 1;
            // 
            // wizardpageTagEditing
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageTagEditing, true);
            this.wizardpageTagEditing.CancelAction.CommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.Cancel");
            this.wizardpageTagEditing.CancelAction.CommandExecution = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.DisableUserInput;
            this.wizardpageTagEditing.CancelAction.SessionAction = PrireLin.Frameworks.GUIBase.SessionAction.None;
            this.wizardpageTagEditing.Location = new System.Drawing.Point(0, 0);
            this.wizardpageTagEditing.Name = "wizardpageTagEditing";
            this.wizardpageTagEditing.PanelContent.Controls.Add(this.treeviewTagEditing);
            this.wizardpageTagEditing.PanelContent.Controls.Add(this.splitterTagEditing);
            this.wizardpageTagEditing.PanelContent.Controls.Add(this.sectionTagEditing);
            this.wizardpageTagEditing.PanelContent.Padding = new System.Windows.Forms.Padding(4);
            this.wizardpageTagEditing.Size = new System.Drawing.Size(878, 468);
            this.wizardpageTagEditing.TabIndex = 8;
            this.wizardpageTagEditing.PageEnter += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSwitchEventHandler(this.wizardpageTagEditing_PageEnter);
            this.wizardpageTagEditing.Back += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageTagEditing_Back);
            this.wizardpageTagEditing.Next += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageTagEditing_Next);
            // 
            // treeviewTagEditing
            // 
            this.treeviewTagEditing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewTagEditing.Location = new System.Drawing.Point(4, 4);
            this.treeviewTagEditing.Name = "treeviewTagEditing";
            this.treeviewTagEditing.Size = new System.Drawing.Size(603, 404);
            this.treeviewTagEditing.TabIndex = 2;
            this.treeviewTagEditing.Text = "treeviewTagEditing";
            this.treeviewTagEditing.VT.InheritNodeDisabledState = true;
            // 
            // splitterTagEditing
            // 
            this.splitterTagEditing.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Gradient;
            this.splitterTagEditing.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterTagEditing.Location = new System.Drawing.Point(613, 4);
            this.splitterTagEditing.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.splitterTagEditing.Name = "splitterTagEditing";
            this.splitterTagEditing.ShowArrows = true;
            this.splitterTagEditing.Size = new System.Drawing.Size(5, 404);
            this.splitterTagEditing.TabIndex = 1;
            this.splitterTagEditing.TabStop = false;
            // 
            // sectionTagEditing
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionTagEditing, true);
            this.sectionTagEditing.Controls.Add(this.textboxAdmAddress);
            this.sectionTagEditing.Controls.Add(this.labelAdmAddress);
            this.sectionTagEditing.Controls.Add(this.labelNoAdmSelected);
            this.sectionTagEditing.Controls.Add(this.buttonTagEditingCollapseAdmNodes);
            this.sectionTagEditing.Dock = System.Windows.Forms.DockStyle.Right;
            this.sectionTagEditing.HeaderType = PrireLin.Components.GUI.NativeControls.GroupingSectionHeaderType.Caption;
            this.sectionTagEditing.Location = new System.Drawing.Point(624, 4);
            this.sectionTagEditing.Name = "sectionTagEditing";
            this.sectionTagEditing.PaddingInner = new System.Windows.Forms.Padding(8);
            this.sectionTagEditing.Size = new System.Drawing.Size(250, 404);
            this.sectionTagEditing.TabIndex = 3;
            // 
            // textboxAdmAddress
            // 
            this.textboxAdmAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxAdmAddress.Location = new System.Drawing.Point(8, 32);
            this.textboxAdmAddress.Margin = new System.Windows.Forms.Padding(0);
            this.textboxAdmAddress.Maximum = new decimal(new int[] {
                16,
                0,
                0,
                0});
            this.textboxAdmAddress.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.textboxAdmAddress.Name = "textboxAdmAddress";
            this.textboxAdmAddress.Size = new System.Drawing.Size(234, 20);
            this.textboxAdmAddress.TabIndex = 4;
            this.textboxAdmAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textboxAdmAddress.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.textboxAdmAddress.Visible = false;
            this.textboxAdmAddress.ValueChanged += new System.EventHandler(this.textboxAdmAddress_ValueChanged);
            // 
            // labelAdmAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelAdmAddress, true);
            this.labelAdmAddress.AutoSize = true;
            this.labelAdmAddress.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelAdmAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAdmAddress.Location = new System.Drawing.Point(8, 29);
            this.labelAdmAddress.Name = "labelAdmAddress";
            this.labelAdmAddress.Size = new System.Drawing.Size(234, 3);
            this.labelAdmAddress.TabIndex = 7;
            this.labelAdmAddress.Visible = false;
            // 
            // labelNoAdmSelected
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.labelNoAdmSelected, true);
            this.labelNoAdmSelected.AutoSize = true;
            this.labelNoAdmSelected.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelNoAdmSelected.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoAdmSelected.Location = new System.Drawing.Point(8, 26);
            this.labelNoAdmSelected.Name = "labelNoAdmSelected";
            this.labelNoAdmSelected.Size = new System.Drawing.Size(234, 3);
            this.labelNoAdmSelected.TabIndex = 6;
            // 
            // buttonTagEditingCollapseAdmNodes
            // 
            this.buttonTagEditingCollapseAdmNodes.AutoSize = true;
            this.buttonTagEditingCollapseAdmNodes.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonTagEditingCollapseAdmNodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonTagEditingCollapseAdmNodes.Location = new System.Drawing.Point(8, 12);
            this.buttonTagEditingCollapseAdmNodes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.buttonTagEditingCollapseAdmNodes.Name = "buttonTagEditingCollapseAdmNodes";
            this.buttonTagEditingCollapseAdmNodes.Size = new System.Drawing.Size(234, 6);
            this.buttonTagEditingCollapseAdmNodes.TabIndex = 0;
            this.buttonTagEditingCollapseAdmNodes.Click += new System.EventHandler(this.buttonTagEditingCollapseAdmNodes_Click);
            // 
            // wizardpageSetTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageSetTopology, true);
            this.wizardpageSetTopology.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageSetTopology.CancelAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageSetTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.SetTopologyProgress");
            this.wizardpageSetTopology.DataPathValid = true;
            this.wizardpageSetTopology.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardpageSetTopology, true);
            this.wizardpageSetTopology.Name = "wizardpageSetTopology";
            this.wizardpageSetTopology.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageSetTopology.Size = new System.Drawing.Size(878, 468);
            this.wizardpageSetTopology.StartCommandDataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.SetTopology");
            this.wizardpageSetTopology.TabIndex = 12;
            // 
            // wizardpageFinish
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.wizardpageFinish, true);
            this.wizardpageFinish.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageFinish.CloseVisible = true;
            this.wizardpageFinish.Location = new System.Drawing.Point(0, 0);
            this.wizardpageFinish.Name = "wizardpageFinish";
            this.wizardpageFinish.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.wizardpageFinish.PanelContent.AutoScroll = true;
            this.wizardpageFinish.PanelContent.Controls.Add(this.labelCompletionResult);
            this.wizardpageFinish.PanelContent.Controls.Add(this.pictureboxCompletionImage);
            this.wizardpageFinish.RestartAction.ClearActionAreaMessage = false;
            this.wizardpageFinish.RestartVisible = true;
            this.wizardpageFinish.Size = new System.Drawing.Size(878, 468);
            this.wizardpageFinish.TabIndex = 10;
            this.wizardpageFinish.ConnectionBreak += new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ExtActionPageSwitchEventHandler(this.wizardpageX_ConnectionBreakDoNothing);
            // 
            // labelCompletionResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelCompletionResult, true);
            this.labelCompletionResult.AutoSize = true;
            this.labelCompletionResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.ResultText");
            this.labelCompletionResult.DataPathValid = true;
            this.labelCompletionResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCompletionResult.LabelOptions.Size = new System.Drawing.Size(718, 13);
            this.labelCompletionResult.LabelSettings.Visible = false;
            this.labelCompletionResult.Location = new System.Drawing.Point(136, 24);
            this.guiManager.SetManagedByGuiFramework(this.labelCompletionResult, true);
            this.labelCompletionResult.Margin = new System.Windows.Forms.Padding(136, 24, 24, 0);
            this.labelCompletionResult.MinimumSize = new System.Drawing.Size(200, 0);
            this.labelCompletionResult.Name = "labelCompletionResult";
            this.labelCompletionResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.labelCompletionResult.Size = new System.Drawing.Size(718, 13);
            this.labelCompletionResult.TabIndex = 2;
            // 
            // pictureboxCompletionImage
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.pictureboxCompletionImage, true);
            this.pictureboxCompletionImage.AutoSize = true;
            this.pictureboxCompletionImage.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Tagging.ResultImage");
            this.pictureboxCompletionImage.DataPathValid = true;
            this.pictureboxCompletionImage.LabelSettings.Visible = false;
            this.pictureboxCompletionImage.Location = new System.Drawing.Point(24, 24);
            this.guiManager.SetManagedByGuiFramework(this.pictureboxCompletionImage, true);
            this.pictureboxCompletionImage.Name = "pictureboxCompletionImage";
            this.pictureboxCompletionImage.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.pictureboxCompletionImage.Size = new System.Drawing.Size(80, 16);
            this.pictureboxCompletionImage.TabIndex = 1;
            // 
            // TaggingWizard
            // 
            this.Name = "TaggingWizard";
            this.Size = new System.Drawing.Size(880, 696);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelUserToolbar.ResumeLayout(false);
            this.panelUserToolbar.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.wizardTagImport.ResumeLayout(false);
            this.wizardpageFileSelection.PanelContent.ResumeLayout(false);
            this.wizardpageFileSelection.PanelContent.PerformLayout();
            this.wizardpageFileSelection.ResumeLayout(false);
            this.panelFrameTopologyFile.ResumeLayout(false);
            this.panelFrameTopologyFile.PerformLayout();
            this.wizardpageSegmentSelection.PanelContent.ResumeLayout(false);
            this.wizardpageSegmentSelection.ResumeLayout(false);
            this.wizardpageReadTopology.ResumeLayout(false);
            this.wizardpageMergeTopology.PanelContent.ResumeLayout(false);
            this.wizardpageMergeTopology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sectionMergeTopologyLegend)).EndInit();
            this.sectionMergeTopologyLegend.ResumeLayout(false);
            this.sectionMergeTopologyLegend.PerformLayout();
            this.wizardpageTagEditing.PanelContent.ResumeLayout(false);
            this.wizardpageTagEditing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeviewTagEditing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTagEditing)).EndInit();
            this.sectionTagEditing.ResumeLayout(false);
            this.sectionTagEditing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxAdmAddress)).EndInit();
            this.wizardpageSetTopology.ResumeLayout(false);
            this.wizardpageFinish.PanelContent.ResumeLayout(false);
            this.wizardpageFinish.PanelContent.PerformLayout();
            this.wizardpageFinish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.labelCompletionResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxCompletionImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
