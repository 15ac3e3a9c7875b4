/*
 * Hosts an oscilloscope control in a form with a navigation task pane, a toolbar and an action
 * area, and connects it to the GUI framework's managers. The constructor builds the layout,
 * registers two observed attributes and subscribes to the manager's lifecycle events. It also
 * binds the Cancel Recording button to a framework command and localizes captions and images once
 * the resource manager is ready. Toolbar clicks go straight to the oscilloscope control, which
 * reports back through FunctionStateChanged to set the buttons' Enabled state. Segment changes and
 * overlay visibility from the UI mode controller decide which segment the control shows and
 * whether new recordings carry the segment-disabled message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.Components.GUI.NativeControls.MessageArea;

using CoDIA;
using BrinoLin.Infrastructure.Localization;

using Briririx.Adm.Controls.UIModeController;
using Briririx.Adm.Controls.DeviceNavigation;
using Briririx.Adm.Controls.Oscilloscope;

namespace Briririx.Adm.Gui.Oscilloscope
{
  public partial class OscilloscopeGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
  {
    private bool isMobile;
    private int fixedSegment;
    /// <summary>
    /// Built by ResourceManagerProvider_Initialize and read by guiManager_DtmFunctionChanged and
    /// the overlay visibility handler. Its first command is the Parameterization shortcut.
    /// </summary>
    private MessageTemplate segmentDisabledMessage;

    /// <summary>
    /// When disposing is true, the components container disposes what was created with it: the UI
    /// mode controller, the recording progress component and the function controller. This happens
    /// before the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

      /// <summary>
      /// Designer layout. It configures panels and managers that the form uses but does not create
      /// here, such as guiManager, panelContent and codiaTooltip. Layout is suspended around all
      /// changes so docking is computed once at the end. panelApplicationArea is added to
      /// panelContent before the task pane, so its Fill docking takes what is left after the pane
      /// docks left. Cancel Recording, Save, Export and Page Setup start disabled, Page Setup also
      /// starts hidden, and Print starts enabled. All four task items share taskitem_Click.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          this.identificationArea = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline();
          this.uiModeController = new Briririx.Adm.Controls.UIModeController.UIModeControllerOverlay(this.components);
          this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
          this.taskpaneNavigationArea = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
          this.expandoDeviceNavigation = new Briririx.Adm.Controls.DeviceNavigation.DeviceNavigationExpando();
          this.expandoRelatedTasks = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
          this.taskitemParameterization = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
          this.taskitemDiagnosis = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
          this.taskitemMonitoring = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
          this.taskitemCommissiongWizard = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
          this.splitterApplicationArea = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
          this.panelApplicationArea = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
          this.oscilloscopeControl = new Briririx.Adm.Controls.Oscilloscope.OscilloscopeControl();
          this.statusbarProgressRecording = new PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress(this.components);
          this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
          this.toolstripApplication = new System.Windows.Forms.ToolStrip();
          this.toolbuttonCancelRecording = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.toolbuttonOpenFile = new System.Windows.Forms.ToolStripButton();
          this.toolbuttonSaveFile = new PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton();
          this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.toolbuttonExportImage = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
          this.toolbuttonPageSetup = new System.Windows.Forms.ToolStripButton();
          this.toolbuttonPrint = new System.Windows.Forms.ToolStripButton();
          this.menuitemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
          this.panelIdentificationArea.SuspendLayout();
          this.panelUserToolbar.SuspendLayout();
          this.panelContent.SuspendLayout();
          this.panelActionArea.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.uiModeController)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).BeginInit();
          this.taskpaneNavigationArea.SuspendLayout();
          this.expandoRelatedTasks.SuspendLayout();
          this.panelApplicationArea.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeControl)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.statusbarProgressRecording)).BeginInit();
          this.toolstripApplication.SuspendLayout();
          this.SuspendLayout();
          // 
          // guiManager
          // 
          this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.DTM;
          // 
          // codiaTooltip
          // 
          this.codiaTooltip.InitialDelay = 2000;
          // 
          // messageArea
          // 
          this.messageArea.Size = new System.Drawing.Size(1176, 9);
          // 
          // panelIdentificationArea
          // 
          this.panelIdentificationArea.AutoSize = true;
          this.panelIdentificationArea.Controls.Add(this.identificationArea);
          this.panelIdentificationArea.Size = new System.Drawing.Size(1176, 58);
          // 
          // panelUserToolbar
          // 
          this.panelUserToolbar.Controls.Add(this.toolstripApplication);
          this.panelUserToolbar.Size = new System.Drawing.Size(1087, 25);
          // 
          // panelContent
          // 
          this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.panelContent.Controls.Add(this.panelApplicationArea);
          this.panelContent.Controls.Add(this.splitterApplicationArea);
          this.panelContent.Controls.Add(this.taskpaneNavigationArea);
          this.panelContent.Location = new System.Drawing.Point(0, 93);
          this.panelContent.Size = new System.Drawing.Size(1176, 583);
          // 
          // panelActionArea
          // 
          this.panelActionArea.AutoSize = true;
          this.panelActionArea.Controls.Add(this.actionArea);
          this.panelActionArea.Location = new System.Drawing.Point(0, 676);
          this.panelActionArea.Size = new System.Drawing.Size(1176, 45);
          // 
          // identificationArea
          // 
          this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
          this.identificationArea.AutoSize = true;
          this.identificationArea.BackColor = System.Drawing.Color.White;
          this.identificationArea.Dock = System.Windows.Forms.DockStyle.Top;
          this.identificationArea.Location = new System.Drawing.Point(0, 0);
          this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
          this.identificationArea.Name = "identificationArea";
          this.identificationArea.Size = new System.Drawing.Size(1176, 58);
          this.identificationArea.TabIndex = 0;
          // 
          // uiModeController
          // 
          this.uiModeController.EnsureUnmodifiedSessionOnSwitch = false;
          this.guiManager.SetManagedByGuiFramework(this.uiModeController, true);
          this.uiModeController.SupportedDeviceParts = Briririx.Adm.Controls.UIModeController.SupportedDeviceParts.SegmentsOnly;
          this.uiModeController.UIModeDataPath = new PrireLin.Frameworks.GUIBase.DataPath("UIMode");
          this.uiModeController.UiModeRequired = false;
          this.uiModeController.OverlayControlVisibilityChanged += new System.EventHandler(this.uiModeController_OverlayControlVisibilityChanged);
          this.uiModeController.SegmentChanged += new Briririx.Adm.Controls.UIModeController.SegmentChangedEventHandler(this.uiModeController_SegmentChanged);
          // 
          // actionArea
          // 
          this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.OkCancel;
          this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
          this.actionArea.Location = new System.Drawing.Point(0, 0);
          this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
          this.actionArea.Name = "actionArea";
          this.actionArea.Size = new System.Drawing.Size(1176, 45);
          this.actionArea.TabIndex = 0;
          // 
          // taskpaneNavigationArea
          // 
          this.taskpaneNavigationArea.AutoScroll = true;
          this.taskpaneNavigationArea.AutoScrollMargin = new System.Drawing.Size(12, 12);
          this.taskpaneNavigationArea.Dock = System.Windows.Forms.DockStyle.Left;
          this.taskpaneNavigationArea.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoDeviceNavigation,
            this.expandoRelatedTasks});
          this.taskpaneNavigationArea.Location = new System.Drawing.Point(0, 0);
          this.taskpaneNavigationArea.Name = "taskpaneNavigationArea";
          this.taskpaneNavigationArea.Size = new System.Drawing.Size(248, 581);
          this.taskpaneNavigationArea.TabIndex = 0;
          this.taskpaneNavigationArea.Text = "taskPane1";
          // 
          // expandoDeviceNavigation
          // 
          this.expandoDeviceNavigation.AutoLayout = true;
          this.expandoDeviceNavigation.CanCollapse = false;
          this.expandoDeviceNavigation.Location = new System.Drawing.Point(12, 12);
          this.expandoDeviceNavigation.Name = "expandoDeviceNavigation";
          this.expandoDeviceNavigation.ResourceManagerProvider = this.resourceManagerProvider;
          this.expandoDeviceNavigation.Size = new System.Drawing.Size(224, 437);
          this.expandoDeviceNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.NeverCustomized;
          this.expandoDeviceNavigation.SpecialGroup = true;
          this.expandoDeviceNavigation.TabIndex = 0;
          this.expandoDeviceNavigation.Text = "Device Navigation";
          this.expandoDeviceNavigation.UiModeController = this.uiModeController;
          // 
          // expandoRelatedTasks
          // 
          this.expandoRelatedTasks.AutoLayout = true;
          this.expandoRelatedTasks.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskitemParameterization,
            this.taskitemDiagnosis,
            this.taskitemMonitoring,
            this.taskitemCommissiongWizard});
          this.expandoRelatedTasks.Location = new System.Drawing.Point(12, 461);
          this.expandoRelatedTasks.Name = "expandoRelatedTasks";
          this.expandoRelatedTasks.Size = new System.Drawing.Size(224, 108);
          this.expandoRelatedTasks.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Customized;
          this.expandoRelatedTasks.TabIndex = 1;
          this.expandoRelatedTasks.Text = "Related Tasks";
          // 
          // taskitemParameterization
          // 
          this.taskitemParameterization.Location = new System.Drawing.Point(13, 33);
          this.taskitemParameterization.Name = "taskitemParameterization";
          this.taskitemParameterization.Size = new System.Drawing.Size(198, 13);
          this.taskitemParameterization.TabIndex = 0;
          this.taskitemParameterization.Text = "Advanced Parameterization...";
          this.taskitemParameterization.Click += new System.EventHandler(this.taskitem_Click);
          // 
          // taskitemDiagnosis
          // 
          this.taskitemDiagnosis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.taskitemDiagnosis.Location = new System.Drawing.Point(13, 50);
          this.taskitemDiagnosis.Name = "taskitemDiagnosis";
          this.taskitemDiagnosis.Size = new System.Drawing.Size(198, 13);
          this.taskitemDiagnosis.TabIndex = 1;
          this.taskitemDiagnosis.Text = "Diagnosis...";
          this.taskitemDiagnosis.TextAlign = System.Drawing.ContentAlignment.TopLeft;
          this.taskitemDiagnosis.Click += new System.EventHandler(this.taskitem_Click);
          // 
          // taskitemMonitoring
          // 
          this.taskitemMonitoring.Location = new System.Drawing.Point(13, 67);
          this.taskitemMonitoring.Name = "taskitemMonitoring";
          this.taskitemMonitoring.Size = new System.Drawing.Size(198, 13);
          this.taskitemMonitoring.TabIndex = 2;
          this.taskitemMonitoring.Text = "Segment Monitoring...";
          this.taskitemMonitoring.Click += new System.EventHandler(this.taskitem_Click);
          // 
          // taskitemCommissiongWizard
          // 
          this.taskitemCommissiongWizard.Location = new System.Drawing.Point(13, 84);
          this.taskitemCommissiongWizard.Name = "taskitemCommissiongWizard";
          this.taskitemCommissiongWizard.Size = new System.Drawing.Size(198, 13);
          this.taskitemCommissiongWizard.TabIndex = 3;
          this.taskitemCommissiongWizard.Text = "Commissioning Wizard...";
          this.taskitemCommissiongWizard.Click += new System.EventHandler(this.taskitem_Click);
          // 
          // splitterApplicationArea
          // 
          this.splitterApplicationArea.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Style3;
          this.splitterApplicationArea.Location = new System.Drawing.Point(248, 0);
          this.splitterApplicationArea.MinSize = 140;
          this.splitterApplicationArea.Name = "splitterApplicationArea";
          this.splitterApplicationArea.ShowArrows = true;
          this.splitterApplicationArea.Size = new System.Drawing.Size(5, 581);
          this.splitterApplicationArea.TabIndex = 1;
          this.splitterApplicationArea.TabStop = false;
          // 
          // panelApplicationArea
          // 
          this.panelApplicationArea.Controls.Add(this.oscilloscopeControl);
          this.panelApplicationArea.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelApplicationArea.Location = new System.Drawing.Point(256, 3);
          this.panelApplicationArea.Name = "panelApplicationArea";
          this.panelApplicationArea.Size = new System.Drawing.Size(915, 575);
          this.panelApplicationArea.TabIndex = 2;
          // 
          // oscilloscopeControl
          // 
          this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.oscilloscopeControl, true);
          this.oscilloscopeControl.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Oscilloscope");
          this.oscilloscopeControl.DataPathValid = true;
          this.oscilloscopeControl.Dock = System.Windows.Forms.DockStyle.Fill;
          this.oscilloscopeControl.Location = new System.Drawing.Point(0, 0);
          this.guiManager.SetManagedByGuiFramework(this.oscilloscopeControl, true);
          this.oscilloscopeControl.Name = "oscilloscopeControl";
          this.oscilloscopeControl.Size = new System.Drawing.Size(915, 575);
          this.oscilloscopeControl.TabIndex = 0;
          this.oscilloscopeControl.FunctionStateChanged += new System.EventHandler(this.OscilloscopeControl_FunctionStateChanged);
          // 
          // statusbarProgressRecording
          // 
          this.statusbarProgressRecording.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Oscilloscope.Recording.RecordingProgress");
          this.statusbarProgressRecording.DataPathValid = true;
          this.guiManager.SetManagedByGuiFramework(this.statusbarProgressRecording, true);
          // 
          // dtmFunctionController
          // 
          this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
          // 
          // toolstripApplication
          // 
          this.toolstripApplication.Dock = System.Windows.Forms.DockStyle.None;
          this.toolstripApplication.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonCancelRecording,
            this.toolStripSeparator1,
            this.toolbuttonOpenFile,
            this.toolbuttonSaveFile,
            this.toolStripSeparator2,
            this.toolbuttonExportImage,
            this.toolStripSeparator3,
            this.toolbuttonPageSetup,
            this.toolbuttonPrint});
          this.toolstripApplication.Location = new System.Drawing.Point(0, 0);
          this.toolstripApplication.Name = "toolstripApplication";
          this.toolstripApplication.Size = new System.Drawing.Size(192, 25);
          this.toolstripApplication.TabIndex = 1;
          // 
          // toolbuttonCancelRecording
          // 
          this.toolbuttonCancelRecording.Enabled = false;
          this.toolbuttonCancelRecording.Name = "toolbuttonCancelRecording";
          this.toolbuttonCancelRecording.Size = new System.Drawing.Size(23, 22);
          this.toolbuttonCancelRecording.Click += new System.EventHandler(this.ManagedToolbutton_Click);
          // 
          // toolStripSeparator1
          // 
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
          // 
          // toolbuttonOpenFile
          // 
          this.toolbuttonOpenFile.Name = "toolbuttonOpenFile";
          this.toolbuttonOpenFile.Size = new System.Drawing.Size(23, 22);
          this.toolbuttonOpenFile.Click += new System.EventHandler(this.toolbuttonOpenFile_Click);
          // 
          // toolbuttonSaveFile
          // 
          this.toolbuttonSaveFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSaveAs});
          this.toolbuttonSaveFile.Enabled = false;
          this.toolbuttonSaveFile.Name = "toolbuttonSaveFile";
          this.toolbuttonSaveFile.Size = new System.Drawing.Size(16, 22);
          this.toolbuttonSaveFile.ButtonClick += new System.EventHandler(this.toolbuttonSaveFile_Click);
          // 
          // toolStripSeparator2
          // 
          this.toolStripSeparator2.Name = "toolStripSeparator2";
          this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
          // 
          // toolbuttonExportImage
          // 
          this.toolbuttonExportImage.Enabled = false;
          this.toolbuttonExportImage.Name = "toolbuttonExportImage";
          this.toolbuttonExportImage.Size = new System.Drawing.Size(23, 22);
          this.toolbuttonExportImage.Click += new System.EventHandler(this.toolbuttonExportImage_Click);
          // 
          // toolStripSeparator3
          // 
          this.toolStripSeparator3.Name = "toolStripSeparator3";
          this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
          // 
          // toolbuttonPageSetup
          // 
          this.toolbuttonPageSetup.Enabled = false;
          this.toolbuttonPageSetup.Name = "toolbuttonPageSetup";
          this.toolbuttonPageSetup.Size = new System.Drawing.Size(23, 22);
          this.toolbuttonPageSetup.Visible = false;
          this.toolbuttonPageSetup.Click += new System.EventHandler(this.toolbuttonPageSetup_Click);
          // 
          // toolbuttonPrint
          // 
          this.toolbuttonPrint.Name = "toolbuttonPrint";
          this.toolbuttonPrint.Size = new System.Drawing.Size(23, 22);
          this.toolbuttonPrint.Click += new System.EventHandler(this.toolbuttonPrint_Click);
          // 
          // menuitemSaveAs
          // 
          this.menuitemSaveAs.Name = "menuitemSaveAs";
          this.menuitemSaveAs.Size = new System.Drawing.Size(152, 22);
          this.menuitemSaveAs.Click += new System.EventHandler(this.menuitemSaveAs_Click);
          // 
          // OscilloscopeGui
          // 
          this.Name = "OscilloscopeGui";
          this.Size = new System.Drawing.Size(1176, 744);
          this.panelIdentificationArea.ResumeLayout(false);
          this.panelIdentificationArea.PerformLayout();
          this.panelUserToolbar.ResumeLayout(false);
          this.panelUserToolbar.PerformLayout();
          this.panelContent.ResumeLayout(false);
          this.panelActionArea.ResumeLayout(false);
          this.panelActionArea.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.uiModeController)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).EndInit();
          this.taskpaneNavigationArea.ResumeLayout(false);
          this.expandoRelatedTasks.ResumeLayout(false);
          this.panelApplicationArea.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeControl)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.statusbarProgressRecording)).EndInit();
          this.toolstripApplication.ResumeLayout(false);
          this.toolstripApplication.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      /// <summary>
      /// Owns the non-visual components created with it, and Dispose releases them together.
      /// </summary>
      private IContainer components;
      /// <summary>
      /// Restricted to segments only. It raises SegmentChanged and OverlayControlVisibilityChanged,
      /// and its InitialDevicePart is set from the fixed segment during Initializing.
      /// </summary>
      private UIModeControllerOverlay uiModeController;
      private TaskPane taskpaneNavigationArea;
      private CollapsibleSplitter splitterApplicationArea;
      private AdvancedPanel panelApplicationArea;
      private DeviceNavigationExpando expandoDeviceNavigation;
      private Expando expandoRelatedTasks;
      private ActionArea actionArea;
      private StatusBarProgress statusbarProgressRecording;
      private TaskItem taskitemDiagnosis;
      private TaskItem taskitemMonitoring;
      private TaskItem taskitemParameterization;
      private TaskItem taskitemCommissiongWizard;
      /// <summary>
      /// Holds the task item to function name mapping set up in the constructor and runs the mapped
      /// function on click.
      /// </summary>
      private DtmFunctionController dtmFunctionController;
      /// <summary>
      /// Bound to the "Oscilloscope" data path. Every toolbar action and the close request are
      /// forwarded to it.
      /// </summary>
      private OscilloscopeControl oscilloscopeControl;
      private ToolStrip toolstripApplication;
      /// <summary>
      /// Its Visible, Enabled, Text and ToolTipText are driven by the command executer, not by
      /// FunctionStateChanged.
      /// </summary>
      private ToolStripButton toolbuttonCancelRecording;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripButton toolbuttonOpenFile;
      /// <summary>
      /// A split button: clicking the main part saves, and its drop-down holds Save as.
      /// </summary>
      private AccessibleToolStripSplitButton toolbuttonSaveFile;
      private ToolStripSeparator toolStripSeparator2;
      private ToolStripButton toolbuttonExportImage;
      private ToolStripSeparator toolStripSeparator3;
      /// <summary>
      /// Two separate sources drive this button: the modal-dialog setting controls Visible and the
      /// oscilloscope control controls Enabled.
      /// </summary>
      private ToolStripButton toolbuttonPageSetup;
      private ToolStripButton toolbuttonPrint;
      private ToolStripMenuItem menuitemSaveAs;
      private Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline identificationArea;

    /// <summary>
    /// The order matters: the controls must exist before the handlers and command bindings that use
    /// them are attached, and the final manual state sync needs the oscilloscope control created.
    /// </summary>
    public OscilloscopeGui()
    {
      // Creates every field used below, so nothing may run before it.
      InitializeComponent();

      // The two IDs are the keys under which these data paths are registered with the GUI manager.
      guiManager.AddObservedAttribute(8193, new DataPath("General.IsMobile"));
      // GuiManager_Initializing reads this attribute back by key 8194 and uses it as the initial
      // device part when it is a non-negative I8Value.
      guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));

      // In case the GUI concept requires the toggling of functionality (like the Oscilloscope GUI),
      // the following event handler is required.
      guiManager.DtmFunctionChanged += new DtmFunctionChangedEventHandler(guiManager_DtmFunctionChanged);

      // The Oscilloscopes have partly their own behaviour during initialization status and
      // therefore this event handler is required.
      guiManager.Initializing += new EventHandler(GuiManager_Initializing);

      // This event handler is required in case the Gui have a ModalDialogsAllowed property.
      guiManager.Initialized += new EventHandler(GuiManager_Initialized);

      // Reverts any unsaved session changes when the GUI is released.
      guiManager.Release += new EventHandler(GuiManager_Release);

      // Closing is routed through a delayed-cancel event so the oscilloscope control can decide
      // asynchronously whether closing may proceed.
      guiManager.Close +=new DelayedCancelEventHandler(GuiManager_Close);

      // register all subscribed commands:
      commandExecuter.AddCommandExecutionControl(this.toolbuttonCancelRecording, new DataPath("Oscilloscope.Recording.CancelRecording"),
        new CommandStateChangedDelegate(ManagedToolbutton_StateChanged), new CommandPropertyChangedDelegate(ManagedToolbutton_PropertiesChanged));

      // Apply an event handler (in case this has been done already)
      if (resourceManagerProvider.Initialized)
      {
        // The provider may already be initialized before this form subscribes. In that case the
        // Initialize event has been raised already and would never reach this handler, so it is
        // called directly here.
        ResourceManagerProvider_Initialize(this, EventArgs.Empty);
      }
      else
      {
        // The handler removes itself when it runs, so this subscription fires at most once.
        resourceManagerProvider.Initialize += new EventHandler(ResourceManagerProvider_Initialize);
      }

      // Maps each task item to the function name it invokes, and the controller uses these names
      // to execute and manage them. The Parameterization item uses "OnlineGui", the same function
      // as the overlay shortcut.
      dtmFunctionController.AddFunctionControl(taskitemDiagnosis, "Diagnostics");
      dtmFunctionController.AddFunctionControl(taskitemMonitoring, "Monitoring");
      dtmFunctionController.AddFunctionControl(taskitemCommissiongWizard, "CommissioningGui");
      dtmFunctionController.AddFunctionControl(taskitemParameterization, "OnlineGui");

      // Runs the handler once by hand so the toolbar buttons take the control's current Save,
      // Export, Page Setup and Print states at construction. The designer leaves all but Print
      // disabled, and without this call they would stay that way until the control first raises
      // FunctionStateChanged.
      OscilloscopeControl_FunctionStateChanged(this, EventArgs.Empty);
    }

    #region "Oscilloscope GUI" functional aspects
    /// <summary>
    /// Runs only once, on the first Initialized event.
    /// </summary>
    private void GuiManager_Initialized(object sender, EventArgs e)
    {
      // Unsubscribes at once so the ModalDialogsAllowed subscription below is added only once,
      // even if Initialized is raised again.
      guiManager.Initialized -= new EventHandler(GuiManager_Initialized);
      interactionManager.ModalDialogsAllowedChanged += new EventHandler(InteractionManager_ModalDialogsAllowedChanged);

      // Do this manually for the first time, rather than waiting for a command dataset that
      // will almost certainly never be received.
      InteractionManager_ModalDialogsAllowedChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Runs only once and leaves the session unmodified.
    /// </summary>
    private void GuiManager_Release(object sender, EventArgs e)
    {
      // Removing itself first means a second Release event no longer reaches this method.
      guiManager.Release -= new EventHandler(GuiManager_Release);
      // SessionState is a flag set, so the Modified bit is tested with a mask. Unsaved changes are
      // reverted when the GUI is released, which means edits made here are never kept past
      // release.
      if(0 != (guiManager.SessionState & SessionState.Modified))
      {
        guiManager.RevertSession();
      }
    }

    /// <summary>
    /// DelayedCancelEventArgs lets the oscilloscope control answer later instead of at once.
    /// </summary>
    private void GuiManager_Close(object sender, DelayedCancelEventArgs e)
    {
      // The close request, including any delayed cancel, is handed to the oscilloscope control so
      // it can hold or cancel closing, for example while a recording is running.
      oscilloscopeControl.Close(e);
    }
    #endregion

    #region Event handler definitions
    #region GuiManager edditional events
    void guiManager_DtmFunctionChanged(object sender, DtmFunctionChangedEventArgs e)
    {
      // Only "OnlineGui" changes are relevant, because the overlay's single command opens online
      // parameterization. Changes that arrive before the template exists are ignored, and the
      // template reads the current state when it is created.
      if (e.Function.InternalName == "OnlineGui" && segmentDisabledMessage != null)
      {
        // For example, if "OnlineGui" becomes disabled, the overlay's "Open Parameterization..."
        // command is disabled as well.
        segmentDisabledMessage.Commands[0].Enabled = e.Function.Enabled;
      }
    }

    private void InteractionManager_ModalDialogsAllowedChanged(object sender, EventArgs e)
    {
      // Page Setup opens a modal dialog, so the button is shown only while modal dialogs are
      // allowed. This is separate from its Enabled state, which comes from the oscilloscope
      // control.
      toolbuttonPageSetup.Visible = interactionManager.ModalDialogsAllowed;
    }
    #endregion

    #region Further "standard" event handlers
    /// <summary>
    /// Builds the segment-disabled message template and replaces the designer's texts and images
    /// with localized ones. It is called either directly from the constructor or through the
    /// provider's Initialize event.
    /// </summary>
    private void ResourceManagerProvider_Initialize(object sender, EventArgs e)
    {
      // Unsubscribes so the message template and captions are built only once. This matters when
      // the handler was called directly and the event also fires later.
      resourceManagerProvider.Initialize -= new EventHandler(ResourceManagerProvider_Initialize);

      IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

      // segmentDisabledMessage stays null until resources are available. Handlers that use it must
      // allow for null: guiManager_DtmFunctionChanged checks for it, and the overlay handler would
      // pass null on.
      segmentDisabledMessage = new MessageTemplate(null, resourceManager.GetString("DataTypes.Strings", "DiagnosticMessages.Segment.DisabledAllGuis",
        "c407e202-f0ca-43f5-908d-c6569695656e", "The segment is currently disabled. Go to Parameterization to enable the segment.",
        "Text used in segment-disabled-overlay in all GUIs to indicate that the currently selected segment is switched off."),
        MessageLayout.FirstHeaderThenCommandsInside, resourceManager.GetImage("Namur.Icons", "DeviceStatus.Disabled"));
      // Sets the command link in the message to a regular font rather than a styled one.
      segmentDisabledMessage.CommandStyle = FontStyle.Regular;

      // When no "OnlineGui" function is registered, the Parameterization shortcut is created
      // disabled instead of failing.
      bool functionEnabled = false;
      // Reads the current enabled state so the new command matches it. Later changes reach it
      // through guiManager_DtmFunctionChanged.
      if(null != guiManager.GetDtmFunction("OnlineGui"))
        functionEnabled = guiManager.GetDtmFunction("OnlineGui").Enabled;

      // This becomes Commands[0], which guiManager_DtmFunctionChanged relies on when it toggles
      // the command. Adding any command before it would make that handler enable or disable the
      // wrong one.
      segmentDisabledMessage.Commands.Add(new MessageCommand(
        resourceManager.GetString("DataTypes.Strings", "DiagnosticMessages.Commands.StartOnlineParametrization",
          "c6578316-cf7d-47b5-8a0f-a3f459c9f899", "Open Parameterization...",
          "Caption used for the shortcut to online parameterization shown in diagnosis messages."),
        functionEnabled, new EventHandler(this.openOnlineParameterization_Click)));

      // From here on, the designer's English captions for the task pane and its items are
      // overwritten with localized strings.
      expandoRelatedTasks.Text = resourceManager.GetString("Adm2Controls.Strings", "RelatedTasksExpando.Caption",
        "438efd6b-b837-4bf2-b8ba-84284e3fa3d1", "Related Tasks", "Caption of Related Tasks Expando");

      this.taskitemDiagnosis.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemDiagnosis.Text",
        "746b2f57-daa6-4ad9-9779-3628f7415d8e", "Diagnostics...", "Text used for the direct link in Related Tasks of Osci");

      this.taskitemMonitoring.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemSegmentMonitoring.Text",
        "3be698a6-dc56-45bd-90eb-566ccbce3dd9", "Segment Monitoring...", "Text used for the direct link in Related Tasks of Osci");

      this.taskitemParameterization.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemAdvancedParameterization.Text",
        "8bcba41a-a859-471c-9a11-825079c6fab3", "Advanced Parameterization...", "Related Tasks item in Oscilloscope GUI");

      this.taskitemCommissiongWizard.Text = resourceManager.GetString("Adm2Controls.Strings", "TaskItemCommissioningWizard.Text",
        "b9a2b880-35d8-44fe-89a8-d8838c0409c6", "Commissioning...", "Related Tasks item in Oscilloscope GUI");

      // The Diagnosis item loads the icon, and the other items reuse it.
      this.taskitemDiagnosis.Image = resourceManager.GetImage("Adm2Controls.Images", "RelatedTasks.Icon",
        "297fb3cc-67b3-4b20-8c4b-1d3178151b0f");

      // All related-task items share one icon instance, which is loaded once.
      this.taskitemMonitoring.Image = this.taskitemDiagnosis.Image;
      this.taskitemParameterization.Image = this.taskitemDiagnosis.Image;
      this.taskitemCommissiongWizard.Image = this.taskitemDiagnosis.Image;

      // Toolbar captions and images are set here. Cancel Recording gets only its image, because
      // its text and tooltip come from the command through ManagedToolbutton_PropertiesChanged.
      this.toolbuttonOpenFile.Text = resourceManager.GetString("OscilloscopeGui.Strings", "ToolButtonOpenFile.Caption",
        "78d41712-b58f-46d8-8bb4-7e122a4327f5", "Open...", "Caption for the button that opens an oscilloscope data file");

      this.toolbuttonSaveFile.Text = resourceManager.GetString("OscilloscopeGui.Strings", "ToolButtonSaveFile.Caption",
        "13478b06-c769-4f4e-b6ef-a34953b0e7ea", "Save", "Caption for the button that saves the recorded data as oscilloscope data file");

      this.menuitemSaveAs.Text = resourceManager.GetString("OscilloscopeGui.Strings", "ToolButtonSaveFileAs.Caption",
        "4b49dede-4869-4f8e-bfb0-c0b8349dd6c3", "Save as...",
        "Caption for the button that saves the recorded data as oscilloscope data file with user request where to save it");

      this.toolbuttonExportImage.Text = resourceManager.GetString("OscilloscopeGui.Strings", "ToolButtonExportImage.Caption",
        "de11e71a-9b6c-4aab-b881-91a7a0a536fb", "Export as Image...", "Caption for the button that saves the current view as image file");

      this.toolbuttonPageSetup.Text = resourceManager.GetString("OscilloscopeGui.Strings", "ToolButtonPageSetup.Caption",
        "ce4e15cd-164b-47b6-8ad6-d7c7473a7c86", "Page Setup...", "Caption for the button that opens the page setup dialog as print preparation");

      this.toolbuttonPrint.Text = resourceManager.GetString("OscilloscopeGui.Strings", "ToolButtonPrint.Caption",
        "dea58521-c942-435b-9c70-a85e6ff20ed3", "Print...", "Caption for the button that prints the current osci view");

      this.toolbuttonOpenFile.Image = resourceManager.GetImage("OscilloscopeGui.Images", "toolbuttonOpenFile.Image",
        "866ccf1c-e4ce-4d3b-b062-c57063dd417d");

      this.toolbuttonSaveFile.Image = resourceManager.GetImage("OscilloscopeGui.Images", "toolbuttonSaveFile.Image",
        "506331fe-eba7-45f0-b4df-4755e2d5bead");

      this.menuitemSaveAs.Image = resourceManager.GetImage("OscilloscopeGui.Images", "menuitemSaveAs.Image",
        "7d7d2f3f-f2be-4c24-bb40-04fa175fb2c1");

      this.toolbuttonExportImage.Image = resourceManager.GetImage("OscilloscopeGui.Images", "toolbuttonExportImage.Image",
        "1b9e9952-211c-42f2-a4a1-e34a6a2ed6b2");

      this.toolbuttonPageSetup.Image = resourceManager.GetImage("OscilloscopeGui.Images", "toolbuttonPageSetup.Image",
        "f436bea7-60c1-425a-96f2-5cc334111e08");

      this.toolbuttonPrint.Image = resourceManager.GetImage("OscilloscopeGui.Images", "toolbuttonPrint.Image",
        "ad542aec-6348-4f67-8a29-c8ea40e33849");

      // The Cancel Recording button's image is the only visual set here. Its text and tooltip come
      // from the command subscription.
      this.toolbuttonCancelRecording.Image = resourceManager.GetImage("OscilloscopeGui.Images", "toolbuttonCancelRecording.Image",
        "c2baf101-1eca-464b-a327-c3a951b8a9bd");
    }

    /// <summary>
    /// Passes the newly selected segment to the oscilloscope control.
    /// </summary>
    void uiModeController_SegmentChanged(object sender, SegmentChangedEventArgs e)
    {
      if(e.SegmentValid)
      {
        // Segment changes that arrive without a valid segment are ignored, and the control keeps
        // the index it was last given.
        oscilloscopeControl.SetSegmentIndex(e.Segment);
      }
    }

    private void uiModeController_OverlayControlVisibilityChanged(object sender, EventArgs e)
    {
      // Shows the segment-disabled message on new recordings while the overlay is visible, and
      // clears it when the overlay is hidden.
      if(this.uiModeController.OverlayControlVisible)
      {
        // While the segment-disabled overlay is visible, a new recording shows the disabled
        // message and its Parameterization shortcut instead. The message may still be null if
        // resources have not been initialized yet.
        oscilloscopeControl.NewRecordingOverlayMessage = segmentDisabledMessage;
      }
      else
      {
        oscilloscopeControl.NewRecordingOverlayMessage = null;
      }
    }

    #endregion

    #region taskitem's Click delegate
    /// <summary>
    /// All four related-task items share this handler, and the sender identifies which function
    /// runs.
    /// </summary>
    void taskitem_Click(object sender, EventArgs e)
    {
      // The controller finds the function that was registered for the clicked task item in the
      // constructor.
      dtmFunctionController.ExecuteFunction(sender as Control);
    }

    /// <summary>
    /// Attached to the segment-disabled message's command. It calls the interaction manager
    /// directly instead of going through dtmFunctionController, because the message command is not
    /// a registered control.
    /// </summary>
    void openOnlineParameterization_Click(object sender, EventArgs e)
    {
      interactionManager.InvokeDtmFunction("OnlineGui");
    }

    #endregion

    #region Managed(CommandButton) Delegate(s)
    // The methods for the managed control are named as toolbutton...
    // These handle the managed controls, which are used in the designer only visibly (for design).

    #region Managed stateChage event handler
    // Managed control lifetime event handler:
    private void ManagedToolbutton_StateChanged(object commandControl, bool visible, bool enabled)
    {
      (commandControl as ToolStripItem).Visible = visible;
      (commandControl as ToolStripItem).Enabled = enabled;
    }

    /// <summary>
    /// Only command text and tooltip changes are applied; other subscription IDs are ignored. The
    /// received value is a resource key, and it is resolved through the current resource manager.
    /// </summary>
    private void ManagedToolbutton_PropertiesChanged(object commandControl, BaseSubscriptionID id, BrinoLin.BasicDataTypes.LocalizedStringValue value)
    {
      // Any ID other than these two falls through and is ignored.
      switch (id)
      {
        case BaseSubscriptionID.CommandText:
          (commandControl as ToolStripItem).Text = resourceManagerProvider.ResourceManager.GetString(value.Value);
          // Returns right away, because each case handles only its own property.
          return;

        case BaseSubscriptionID.CommandToolTipText:
          (commandControl as ToolStripItem).ToolTipText = resourceManagerProvider.ResourceManager.GetString(value.Value);
          return;
      }
    }
    #endregion

    #region Managed Toolbar delegate
    // Managed control handling:
    void ManagedToolbutton_Click(object sender, EventArgs e)
    {
      // The Cancel Recording button is bound to the "Oscilloscope.Recording.CancelRecording"
      // command, and its enabled and visible state are driven by that command through
      // ManagedToolbutton_StateChanged.
      commandExecuter.ExecuteControlCommand(sender);
    }
    #endregion

    #endregion

    /// <summary>
    /// The toolbar handlers below only forward to the oscilloscope control, which owns the dialogs,
    /// files and printing.
    /// </summary>
    private void toolbuttonOpenFile_Click(object sender, EventArgs e)
    {
      oscilloscopeControl.OpenFile();
    }

    private void toolbuttonSaveFile_Click(object sender, EventArgs e)
    {
      // This button is enabled only while the control reports SaveFileEnabled.
      oscilloscopeControl.SaveRecordings();
    }

    private void menuitemSaveAs_Click(object sender, EventArgs e)
    {
      // Reached from the split button's drop-down item, not from its main button.
      oscilloscopeControl.SaveRecordingsAs();
    }

    private void toolbuttonExportImage_Click(object sender, EventArgs e)
    {
      oscilloscopeControl.ExportImage();
    }

    private void toolbuttonPageSetup_Click(object sender, EventArgs e)
    {
      // Reachable only while modal dialogs are allowed, because the button is hidden otherwise.
      oscilloscopeControl.PageSetup();
    }

    private void toolbuttonPrint_Click(object sender, EventArgs e)
    {
      oscilloscopeControl.Print();
    }

    /// <summary>
    /// Keeps the toolbar in step with what the oscilloscope control currently allows. The Cancel
    /// Recording button is not set here, because its state comes from the command executer.
    /// </summary>
    private void OscilloscopeControl_FunctionStateChanged(object sender, EventArgs e)
    {
      // Each button copies one flag from the control. Visibility is set elsewhere.
      this.toolbuttonExportImage.Enabled = oscilloscopeControl.ImageExportEnabled;
      this.toolbuttonPageSetup.Enabled = oscilloscopeControl.PageSetupEnabled;
      this.toolbuttonPrint.Enabled = oscilloscopeControl.PrintEnabled;
      // The Save as drop-down shares this Enabled state, because it sits inside the split button.
      this.toolbuttonSaveFile.Enabled = oscilloscopeControl.SaveFileEnabled;
    }
    #endregion

  }
}
