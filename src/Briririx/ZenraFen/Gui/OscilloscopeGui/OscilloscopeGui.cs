/*
 * Hosts an oscilloscope control in an ADM form next to a device navigation tree, with a toolstrip
 * for file, image export and print actions and a status bar showing recording progress. Toolbutton
 * clicks are passed straight to the oscilloscope control, and each button's enabled state copies
 * that control's capability flags. The cancel-recording button is instead driven by the command
 * executer through a bound data path. The tree's navigation level decides whether the control's
 * data path is valid, and that choice selects the overlay message shown over new recordings and
 * whether the observer watches the selected segment's H1_MODE value. Localized texts and images
 * are applied once the resource manager provider is ready. The observer is created in the
 * framework's Initialized callback and cleared and released in its Release callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Xml.XPath;
using System.Text;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.Xceed;
using Briririx.Adm.Controls.Oscilloscope;
using Briririx.DataTypes.ZenraFen;


namespace Briririx.ZenraFen.Gui.OscilloscopeGui {
    /// <summary>
    /// Implementation of GUI elements and their related logic for the "Oscilloscope" ADM. 
    /// </summary>
    public partial class OscilloscopeGui : global::Briririx.ZenraFen.Controls.DirectAdmCommBaseForm {

        // Subscription id for the segment mode ('H1_MODE') value
        private const int SegmentModeSubscriptionId = 1001;

        /// <summary>
        /// Container owning designer components; statusbarProgressRecording is constructed with it,
        /// so it is disposed along with this container in Dispose.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        
        private global::PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        
        /// <summary>
        /// Bound in InitializeComponent to the "Oscilloscope.Recording.RecordingProgress" data
        /// path, so the framework rather than this class updates it.
        /// </summary>
        private global::PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress statusbarProgressRecording;

        private global::Briririx.Adm.Controls.Oscilloscope.OscilloscopeControl oscilloscopeControl;

        private global::System.Windows.Forms.ToolStrip toolstripApplication;

        /// <summary>
        /// Starts disabled; after construction its visibility and enabled state come from the
        /// command executer via ManagedToolbutton_StateChanged.
        /// </summary>
        private global::System.Windows.Forms.ToolStripButton toolbuttonCancelRecording;

        private global::System.Windows.Forms.ToolStripSeparator toolstripSeparator1;

        private global::System.Windows.Forms.ToolStripButton toolbuttonOpenFile;

        /// <summary>
        /// Split button whose main part saves through toolbuttonSaveFile_Click and whose drop-down
        /// holds menuitemSaveAs.
        /// </summary>
        private global::PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton toolbuttonSaveFile;

        private global::System.Windows.Forms.ToolStripMenuItem menuitemSaveAs;

        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        private global::System.Windows.Forms.ToolStripButton toolbuttonExportImage;

        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// Starts hidden and disabled; visibility then follows
        /// InteractionManager.ModalDialogsAllowed and the enabled state follows the control's
        /// PageSetupEnabled flag.
        /// </summary>
        private global::System.Windows.Forms.ToolStripButton toolbuttonPageSetup;

        private global::System.Windows.Forms.ToolStripButton toolbuttonPrint;

        /// <summary>
        /// Created without text or image; ResourceManagerProvider_Initialize fills both. Shown
        /// whenever the tree is not at segment level, including right after construction.
        /// </summary>
        private MessageTemplate noDataPathMessage = new MessageTemplate((string)null, (string)null);

        /// <summary>
        /// Overlay used when the data path is valid but segmentMode is SegmentDisabled; filled in
        /// ResourceManagerProvider_Initialize like noDataPathMessage.
        /// </summary>
        private MessageTemplate segmentDisabledMessage = new MessageTemplate((string)null, (string)null);

        // Current segment mode (e.g. to show the enabled/disabled state)
        private SegmentModeEnum segmentMode;
        
        // For subscription to 'H1_MODE values
        private Observer observer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The container is only disposed on an explicit Dispose call, not from a finalizer,
            // and only if InitializeComponent created it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Besides creating this form's own controls, this configures controls declared in the base
        /// form (the navigation tree, the panels, guiManager and interactionManager); layout is
        /// suspended while that happens and resumed at the end.
        /// </summary>
        private void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
            this.actionArea = new global::PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.oscilloscopeControl = new global::Briririx.Adm.Controls.Oscilloscope.OscilloscopeControl();
            this.statusbarProgressRecording = new global::PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress(this.components);
            this.toolstripApplication = new global::System.Windows.Forms.ToolStrip();
            this.toolbuttonCancelRecording = new global::System.Windows.Forms.ToolStripButton();
            this.toolstripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.toolbuttonOpenFile = new global::System.Windows.Forms.ToolStripButton();
            this.toolbuttonSaveFile = new global::PrireLin.Components.GUI.NativeControls.AccessibleToolStripSplitButton();
            this.menuitemSaveAs = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.toolbuttonExportImage = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.toolbuttonPageSetup = new global::System.Windows.Forms.ToolStripButton();
            this.toolbuttonPrint = new global::System.Windows.Forms.ToolStripButton();
            ((global::System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
            this.advancedPanelSegment.SuspendLayout();
            this.panelUserToolbar.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.oscilloscopeControl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.statusbarProgressRecording)).BeginInit();
            this.toolstripApplication.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewAdmSelector
            // 
            this.guiManager.SetManagedByGuiFramework(this.treeViewAdmSelector, true);
            this.treeViewAdmSelector.RequireUIMode = true;
            this.treeViewAdmSelector.Size = new global::System.Drawing.Size(180, 646);
            this.treeViewAdmSelector.TemplateFilter = "Osci";
            this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;
            this.treeViewAdmSelector.NavigationLevelChanged += new global::System.EventHandler(this.treeViewAdmSelector_NavigationLevelChanged);
            this.treeViewAdmSelector.AdmSelectionChanged += new global::System.EventHandler(this.treeViewAdmSelector_AdmSelectionChanged);
            // 
            // advancedPanelSegment
            // 
            this.advancedPanelSegment.Controls.Add(this.oscilloscopeControl);
            this.advancedPanelSegment.Location = new global::System.Drawing.Point(213, 9);
            this.advancedPanelSegment.Size = new global::System.Drawing.Size(833, 687);
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Controls.Add(this.toolstripApplication);
            this.panelUserToolbar.Size = new global::System.Drawing.Size(959, 25);
            // 
            // panelContent
            // 
            this.panelContent.Location = new global::System.Drawing.Point(0, 106);
            this.panelContent.Size = new global::System.Drawing.Size(1048, 698);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new global::System.Drawing.Point(0, 804);
            this.panelActionArea.Size = new global::System.Drawing.Size(1048, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = global::PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Close;
            this.actionArea.ButtonSize = new global::System.Drawing.Size(100, 23);
            this.actionArea.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new global::System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new global::System.Drawing.Size(1048, 45);
            this.actionArea.TabIndex = 0;
            // 
            // oscilloscopeControl
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.oscilloscopeControl, true);
            this.oscilloscopeControl.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Oscilloscope");
            this.oscilloscopeControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.oscilloscopeControl.Location = new global::System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.oscilloscopeControl, true);
            this.oscilloscopeControl.Name = "oscilloscopeControl";
            this.oscilloscopeControl.Size = new global::System.Drawing.Size(833, 687);
            this.oscilloscopeControl.TabIndex = 0;
            this.oscilloscopeControl.FunctionStateChanged += new global::System.EventHandler(this.OscilloscopeControl_FunctionStateChanged);
            // 
            // statusbarProgressRecording
            // 
            this.statusbarProgressRecording.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Oscilloscope.Recording.RecordingProgress");
            this.statusbarProgressRecording.DataPathValid = true;
            this.guiManager.SetManagedByGuiFramework(this.statusbarProgressRecording, true);
            // 
            // toolstripApplication
            // 
            this.toolstripApplication.Dock = global::System.Windows.Forms.DockStyle.None;
            this.toolstripApplication.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonCancelRecording,
            this.toolstripSeparator1,
            this.toolbuttonOpenFile,
            this.toolbuttonSaveFile,
            this.toolStripSeparator2,
            this.toolbuttonExportImage,
            this.toolStripSeparator3,
            this.toolbuttonPageSetup,
            this.toolbuttonPrint});
            this.toolstripApplication.Location = new global::System.Drawing.Point(0, 0);
            this.toolstripApplication.Name = "toolstripApplication";
            this.toolstripApplication.Size = new global::System.Drawing.Size(138, 25);
            this.toolstripApplication.TabIndex = 2;
            // 
            // toolbuttonCancelRecording
            // 
            this.toolbuttonCancelRecording.Enabled = false;
            this.toolbuttonCancelRecording.Name = "toolbuttonCancelRecording";
            this.toolbuttonCancelRecording.Size = new global::System.Drawing.Size(23, 22);
            this.toolbuttonCancelRecording.Click += new global::System.EventHandler(this.ManagedToolbutton_Click);
            // 
            // toolstripSeparator1
            // 
            this.toolstripSeparator1.Name = "toolstripSeparator1";
            this.toolstripSeparator1.Size = new global::System.Drawing.Size(6, 25);
            // 
            // toolbuttonOpenFile
            // 
            this.toolbuttonOpenFile.Name = "toolbuttonOpenFile";
            this.toolbuttonOpenFile.Size = new global::System.Drawing.Size(23, 22);
            this.toolbuttonOpenFile.Click += new global::System.EventHandler(this.toolbuttonOpenFile_Click);
            // 
            // toolbuttonSaveFile
            // 
            this.toolbuttonSaveFile.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.menuitemSaveAs});
            this.toolbuttonSaveFile.Enabled = false;
            this.toolbuttonSaveFile.Name = "toolbuttonSaveFile";
            this.toolbuttonSaveFile.Size = new global::System.Drawing.Size(16, 22);
            this.toolbuttonSaveFile.ButtonClick += new global::System.EventHandler(this.toolbuttonSaveFile_Click);
            // 
            // menuitemSaveAs
            // 
            this.menuitemSaveAs.Name = "menuitemSaveAs";
            this.menuitemSaveAs.Size = new global::System.Drawing.Size(67, 22);
            this.menuitemSaveAs.Click += new global::System.EventHandler(this.menuitemSaveAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new global::System.Drawing.Size(6, 25);
            // 
            // toolbuttonExportImage
            // 
            this.toolbuttonExportImage.Enabled = false;
            this.toolbuttonExportImage.Name = "toolbuttonExportImage";
            this.toolbuttonExportImage.Size = new global::System.Drawing.Size(23, 22);
            this.toolbuttonExportImage.Click += new global::System.EventHandler(this.toolbuttonExportImage_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new global::System.Drawing.Size(6, 25);
            // 
            // toolbuttonPageSetup
            // 
            this.toolbuttonPageSetup.Enabled = false;
            this.toolbuttonPageSetup.Name = "toolbuttonPageSetup";
            this.toolbuttonPageSetup.Size = new global::System.Drawing.Size(23, 4);
            this.toolbuttonPageSetup.Visible = false;
            this.toolbuttonPageSetup.Click += new global::System.EventHandler(this.toolbuttonPageSetup_Click);
            // 
            // toolbuttonPrint
            // 
            this.toolbuttonPrint.Enabled = false;
            this.toolbuttonPrint.Name = "toolbuttonPrint";
            this.toolbuttonPrint.Size = new global::System.Drawing.Size(23, 22);
            this.toolbuttonPrint.Click += new global::System.EventHandler(this.toolbuttonPrint_Click);
            // 
            // OscilloscopeGui
            // 
            this.Name = "OscilloscopeGui";
            ((global::System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
            this.advancedPanelSegment.ResumeLayout(false);
            this.panelUserToolbar.ResumeLayout(false);
            this.panelUserToolbar.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.oscilloscopeControl)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.statusbarProgressRecording)).EndInit();
            this.toolstripApplication.ResumeLayout(false);
            this.toolstripApplication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        
        /// <summary>
        /// Implicit ADM GUI constructor; called by the framework.
        /// </summary>
        public OscilloscopeGui() {
            //
            // Required by the Windows.Form Designer
            //
            InitializeComponent();


            //
            // Manage GUIBase framework 
            //
            // The window contents (usually GUI controls) are automatically saved and restored; GUI authors
            // need to mark the controls which should be saved and handle the mandatory events.
            //
            this.guiManager.Initialized += this.GuiManager_Initialized;
            // Close hands the framework's delayed-cancel arguments to the oscilloscope control;
            // Release tears down the observer that GuiManager_Initialized creates.
            this.guiManager.Close += this.GuiManager_Close;
            this.guiManager.Release += this.GuiManager_Release;

            // Bind these GUI controls to a parameter (i.e. logical sensor value) in order to do automatic updates on GUI
            // whenever this value has changed at the sensor. This call is not sufficient for the setting of values;
            // that has to be handled within the GUI logic.
            this.commandExecuter.AddCommandExecutionControl(
                toolbuttonCancelRecording, new DataPath("Oscilloscope.Recording.CancelRecording"),
                new CommandStateChangedDelegate(this.ManagedToolbutton_StateChanged),
                new CommandPropertyChangedDelegate(this.ManagedToolbutton_PropertiesChanged));


            //
            // Apply localization resources
            //
            // Localizable strings and images are provided within resource files, which are part of the
            // datatype bundle DTM. Valid resource names are either the datatype name or any, where then all available
            // resource files are merged together.
            // Since the GUI framework may not be initialized for view mode, we refer to the more general resource
            // manager provider instead.
            if (this.resourceManagerProvider.Initialized) {
                // If resources are already available they are applied at once; otherwise the same
                // handler runs later, when the provider raises Initialize.
                this.ResourceManagerProvider_Initialize(this, EventArgs.Empty);
            }
            else {
                // The handler unsubscribes itself, so in this deferred case the resources are
                // applied only once.
                this.resourceManagerProvider.Initialize += new EventHandler(this.ResourceManagerProvider_Initialize);
            }

            // Update enabled state of osci toolbar buttons
            this.OscilloscopeControl_FunctionStateChanged(this, EventArgs.Empty);

            // No segment is selected yet, so the control starts with the "select a segment"
            // overlay; its text and image are set by the resource handler, before or after this
            // line depending on which branch ran above.
            this.oscilloscopeControl.NewRecordingOverlayMessage = noDataPathMessage;
        }
        
        /// <summary>
        /// Configures command controls to view the guide value's properties upon changes.
        /// </summary>
        /// <param name="commandControl">Control instance to be configured.</param>
        /// <param name="visible">Value to be checked against command's visible state.</param>
        /// <param name="enabled">Value to be checked against command's enabled state.</param>
        private void ManagedToolbutton_StateChanged(object commandControl, bool visible, bool enabled) {
            ((ToolStripItem)commandControl).Visible = visible;
            ((ToolStripItem)commandControl).Enabled = enabled;
        }

        /// <summary>
        /// Checks osci control function state: Enabled/Disabled for the toolstrip buttons of osci window.
        /// </summary>
        private void OscilloscopeControl_FunctionStateChanged( object sender, EventArgs e ) {
            // Copies four capability flags from the control. This runs from the constructor as
            // well as on each FunctionStateChanged, so the designer's initial Enabled values are
            // replaced straight away.
            this.toolbuttonExportImage.Enabled = oscilloscopeControl.ImageExportEnabled;
            this.toolbuttonPageSetup.Enabled = oscilloscopeControl.PageSetupEnabled;
            this.toolbuttonPrint.Enabled = oscilloscopeControl.PrintEnabled;
            this.toolbuttonSaveFile.Enabled = oscilloscopeControl.SaveFileEnabled;
        }

        /// <summary>
        /// Called by the command executer when a bound command's Text or ToolTipText property
        /// changes; value.Value is looked up as a resource key and the result set on the item,
        /// while any other subscription id is ignored.
        /// </summary>
        private void ManagedToolbutton_PropertiesChanged(object commandControl, BaseSubscriptionID id, LocalizedStringValue value) {
            switch (id) {
                case BaseSubscriptionID.Text:
                    ((ToolStripItem)commandControl).Text = resourceManagerProvider.ResourceManager.GetString(value.Value);
                    break;

                case BaseSubscriptionID.ToolTipText:
                    ((ToolStripItem)commandControl).ToolTipText = resourceManagerProvider.ResourceManager.GetString(value.Value);
                    break;
            }
        }
        
        /// <summary>
        /// Provides control event handling, if managed toolbutton is clicked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Provides application-specific data for the event.</param>
        private void ManagedToolbutton_Click(object sender, EventArgs e) {
            // The executer finds the command bound to the sender; the constructor registers only
            // the cancel-recording button, and it is the only item wired to this handler.
            this.commandExecuter.ExecuteControlCommand(sender);
        }

        #region Toolbutton event handlers

        /// <summary>
        /// Each handler in this region forwards one toolbutton or menu item to the matching
        /// oscilloscope control method with no extra checks; the enabled states set in
        /// OscilloscopeControl_FunctionStateChanged decide which of them can be clicked.
        /// </summary>
        private void toolbuttonOpenFile_Click( object sender, EventArgs e ) {
            oscilloscopeControl.OpenFile();
        }

        private void toolbuttonSaveFile_Click( object sender, EventArgs e ) {
            oscilloscopeControl.SaveRecordings();
        }

        private void menuitemSaveAs_Click( object sender, EventArgs e ) {
            oscilloscopeControl.SaveRecordingsAs();
        }

        private void toolbuttonExportImage_Click( object sender, EventArgs e ) {
            oscilloscopeControl.ExportImage();
        }

        private void toolbuttonPageSetup_Click( object sender, EventArgs e ) {
            oscilloscopeControl.PageSetup();
        }

        private void toolbuttonPrint_Click( object sender, EventArgs e ) {
            oscilloscopeControl.Print();
        }

        #endregion

        #region Localization/resources
        /// <summary>
        /// Localization and resource management callback; handles resource strings and images.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Provides application-specific data for the event.</param>
        private void ResourceManagerProvider_Initialize(object sender, EventArgs e) {
            // Removing the handler is harmless when the constructor calls this method directly,
            // because removing a delegate that was never added has no effect in C#.
            this.resourceManagerProvider.Initialize -= new System.EventHandler(this.ResourceManagerProvider_Initialize);

            // The "natural" way for resource management: Instead of a resource-string (e.g. Svc parameter) we have to provide a
            // meaningful key (localizable) within the resource file. Resources are specifically comfortable since the
            // GUI's Architect and the device designer may provide some localized resources or images by their own, too (e.g.
            // all ParName parameters of the corresponding Svc).
            IResourceManager resManager = this.resourceManagerProvider.ResourceManager;

            // Tooltips, captions
            toolbuttonOpenFile.Text = resManager.GetString("OscilloscopeGui.Strings", "ToolButtonOpenFile.Caption", "56737361-15b9-48cf-9946-6a498f7200cf", "Open...", "Caption for the button that opens an oscilloscope data file");
            // Each call names the resource set and the key, and passes an English text and a note
            // on its use as the last two arguments.
            toolbuttonSaveFile.Text = resManager.GetString("OscilloscopeGui.Strings", "ToolButtonSaveFile.Caption", "8ff2fd30-4277-4725-a29c-c2ef5007a3e2", "Save", "Caption for the button that saves the recorded data as oscilloscope data file");
            menuitemSaveAs.Text = resManager.GetString("OscilloscopeGui.Strings", "ToolButtonSaveFileAs.Caption", "24d95fc3-3f55-4ee5-904f-f6b53c6d2b77", "Save as...", "Caption for the button that saves the recorded data as oscilloscope data file with user request where to save it");
            toolbuttonExportImage.Text = resManager.GetString("OscilloscopeGui.Strings", "ToolButtonExportImage.Caption", "7281ad0a-4e3b-4216-9acb-f806756f201f", "Export as Image...", "Caption for the button that saves the current view as image file");
            toolbuttonPageSetup.Text = resManager.GetString("OscilloscopeGui.Strings", "ToolButtonPageSetup.Caption", "58a09cbd-0d7f-4274-bbcd-3a87b37e9305", "Page Setup...", "Caption for the button that opens the page setup dialog as print preparation");
            toolbuttonPrint.Text = resManager.GetString("OscilloscopeGui.Strings", "ToolButtonPrint.Caption", "9e8f1fb3-c278-4ede-a21e-40727a9dc473", "Print...", "Caption for the button that prints the current osci view");

            // Images
            this.toolbuttonOpenFile.Image = resManager.GetImage("OscilloscopeGui.Images", "toolbuttonOpenFile.Image", "230b7c7f-76f9-4e00-9d14-a775df332d26");
            this.toolbuttonSaveFile.Image = resManager.GetImage("OscilloscopeGui.Images", "toolbuttonSaveFile.Image", "1a930fb0-f537-4584-b2f4-7e493847864c");
            this.menuitemSaveAs.Image = resManager.GetImage("OscilloscopeGui.Images", "menuitemSaveAs.Image", "c735c614-d6fa-4f24-9c32-21333c0edfce");
            this.toolbuttonExportImage.Image = resManager.GetImage("OscilloscopeGui.Images", "toolbuttonExportImage.Image", "d5913451-cc39-4494-a408-177c6e1f76ab");
            this.toolbuttonPageSetup.Image = resManager.GetImage("OscilloscopeGui.Images", "toolbuttonPageSetup.Image", "7e3b8b22-a7cd-4d42-a856-38f389f6bd02");
            this.toolbuttonPrint.Image = resManager.GetImage("OscilloscopeGui.Images", "toolbuttonPrint.Image", "ddb33a11-d694-418a-9c4f-694ab2b2a05c");

            // The cancel button only gets an image here; its text and tooltip come from the bound
            // command through ManagedToolbutton_PropertiesChanged.
            this.toolbuttonCancelRecording.Image = resManager.GetImage("OscilloscopeGui.Images", "toolbuttonCancelRecording.Image", "6491a6ce-bc7f-4023-9173-df7b37bf7422");

            // MessageTemplates for statusbars and progress bars; texts and images can be assigned internally and/or from within the sensor
            // by subscribing a ManagedControl to a corresponding parameter.
            this.noDataPathMessage.Text = resManager.GetString("OscilloscopeGui.Strings",
                "NoValidSegmentSelectedPanel.Text",
                "0cdb9359-0078-4b82-958b-49144e43b994",
                "Please select a segment from the navigation tree on the left side to enable recording functionality.",
                "Text shown on record settings sub-tabpage in osci when the navigation tree has no valid segment selected (ZenraFen tree)");
            // Information icon from the common image set, shown with the prompt to pick a segment.
            this.noDataPathMessage.Image = resManager.GetImage("PrireLin.CommonImages", "IconStyle.Information", "39205fda-1dbf-4ecf-8010-37a14c5d78b5");

            // Text for the overlay chosen by UpdateOverlayMessage when the selected segment is
            // disabled.
            this.segmentDisabledMessage.Text = resManager.GetString("OscilloscopeGui.Strings",
                "DisabledSegmentSelectedPanel.Text",
                "bd67dbc4-0e13-414d-9e83-14efe3800661",
                "The segment is currently disabled. Go to Parameterization to enable the segment.",
                "Text shown on record sub-tagpage in osci when the currently selected segment is disabled");
            // Disabled-state icon from a different image set than the other images in this method.
            this.segmentDisabledMessage.Image = resManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.Disabled", "a5ddd488-72f5-439c-ac62-80603702bd32");
        }
        #endregion
        
        #region GUIBase callbacks
        /// <summary>
        /// GUI Framework initialization callback; handles GUIBase callback on "Initialization".
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Provides application-specific data for the event.</param>
        /// <remarks>DTM related logic and settings are initialized with this call.</remarks>
        private void GuiManager_Initialized(object sender, EventArgs e) {
            // Unsubscribes so the initialization below runs only once.
            this.guiManager.Initialized -= new System.EventHandler(this.GuiManager_Initialized);

            // Register interaction manager
            this.interactionManager.ModalDialogsAllowedChanged += this.InteractionManager_ModalDialogsAllowedChanged;

            // The event only reports later changes, so the current ModalDialogsAllowed value is
            // applied now to set the page setup button's initial visibility.
            this.InteractionManager_ModalDialogsAllowedChanged(this, EventArgs.Empty);

            // Init observer
            observer = new Observer();
            // Until this point observer is null and UpdateObserver returns early, so earlier tree
            // selections subscribe nothing.
            observer.Update += observer_Update;

            // Registering with the data access manager is what delivers subscribed values to the
            // observer; the subscriptions themselves are added in UpdateObserver.
            this.dataAccessManager.AddObserver( observer );

            // Subscribes for any segment that was already selected before the framework finished
            // initializing.
            UpdateObserver();
        }
        
        /// <summary>
        /// GUI deinitialization callback; handles GUIBase callback on "MainClosing".
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Provides application-specific data for the event.</param>
        private void GuiManager_Close(object sender, DelayedCancelEventArgs e) {
            // The control receives the delayed-cancel arguments and so can affect whether closing
            // goes ahead.
            this.oscilloscopeControl.Close( e );
        }
        
        /// <summary>
        /// GUI Framework deinitialization callback; handles GUIBase callback on "Release".
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Provides application-specific data for the event.</param>
        /// <remarks>Use this event to make custom deinitializations.</remarks>
        private void GuiManager_Release(object sender, EventArgs e) {
            // Subscriptions are removed first, then the observer itself is released.
            observer.Clear();
            observer.Release();
        }
        #endregion

        private void InteractionManager_ModalDialogsAllowedChanged(object sender, EventArgs e) {
            // Page setup is shown only while modal dialogs are allowed; the print and export
            // buttons stay visible either way.
            toolbuttonPageSetup.Visible = interactionManager.ModalDialogsAllowed;
        }

        private void treeViewAdmSelector_AdmSelectionChanged(object sender, EventArgs e) {
            // A negative SegmentIndex means no segment is selected; the event is then ignored, and
            // the control and observer keep their previous segment.
            if (treeViewAdmSelector.SegmentIndex >= 0) {
                oscilloscopeControl.SetSegmentIndex(treeViewAdmSelector.SegmentIndex);
                // The control's segment index is set before the observer is rebuilt, and the
                // observer reads the selected node's data path itself.
                UpdateObserver();
            }
        }

        private void treeViewAdmSelector_NavigationLevelChanged(object sender, EventArgs e) {
            // The data path counts as valid only at the AdmSegment navigation level. At any other
            // level the control is marked invalid, UpdateOverlayMessage shows noDataPathMessage,
            // and the next UpdateObserver call disables the observer.
            this.oscilloscopeControl.DataPathValid = this.treeViewAdmSelector.NavigationLevel == ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationLevel.AdmSegment;
            UpdateOverlayMessage();
        }

        private void UpdateOverlayMessage() {
            // Decision table: invalid path gives noDataPathMessage; valid path with
            // SegmentDisabled gives segmentDisabledMessage; valid path with any other mode gives
            // no overlay.
            if (this.oscilloscopeControl.DataPathValid) {

                if (this.segmentMode == SegmentModeEnum.SegmentDisabled) {
                    this.oscilloscopeControl.NewRecordingOverlayMessage = this.segmentDisabledMessage;
                }
                else {
                    // Assigning null removes the overlay, so new recordings are not blocked by a
                    // message.
                    this.oscilloscopeControl.NewRecordingOverlayMessage = null;  // Remove
                }
            }
            else {
                this.oscilloscopeControl.NewRecordingOverlayMessage = this.noDataPathMessage;
            }
        }

        private void UpdateObserver() {

            // Navigation events can arrive before GuiManager_Initialized has created the observer;
            // nothing is subscribed until then.
            if (this.observer == null) {
                return;
            }

            // The subscription is only built for a segment-level selection, whose tree node
            // carries a "DataPath" property.
            if (this.oscilloscopeControl.DataPathValid) {
                // Update Datapath
                string currentSegment = this.treeViewAdmSelector.VT.SelectedNode.Properties["DataPath"];
                // The observer is disabled while its subscription set is replaced and enabled
                // again afterwards, so it holds at most this one H1_MODE subscription.
                this.observer.Enabled = false;
                this.observer.Clear();
                // The watched path is the selected segment node's DataPath with "H1_MODE"
                // appended, under SegmentModeSubscriptionId (1001).
                this.observer.AddSubscription(new Subscription(
                    SegmentModeSubscriptionId,
                    new DataPath(currentSegment).Append(new DataPath("H1_MODE"))));
                this.observer.Enabled = true;
            }
            else {
                // At other navigation levels the observer is only disabled; its last subscription
                // stays in place until the next valid selection replaces it.
                this.observer.Enabled = false;
            }
        }
    }
}
