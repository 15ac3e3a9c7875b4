/*
 * Manages oscilloscope recordings in a tab control. A pinned settings page holds the new-recording
 * settings and a list of recent recordings, and each opened recording gets its own closable tab.
 * Every list item stores its RecentOsciRecording in Tag, and that list is the one registry: tab
 * pages, data stores and dirty notifications are all mapped back to recordings by searching its
 * items. The recorder's RecordDataInitialized event creates a recording and RecordingDone finishes
 * it, with currentRecording carrying it between the two. Open, save, print and export first show a
 * common dialog, and the dialog's closed callback does the work. The command flags are recomputed
 * on tab and selection changes and announced through FunctionStateChanged. OnInitialize must run
 * before any recording arrives, because creating an oscilloscope control needs the localization
 * object it builds.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;


namespace Briririx.Adm.Controls.Oscilloscope
{
	/// <summary>
	/// Summary description for OscilloscopeControl.
	/// </summary>
	public class OscilloscopeControl : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
	{
		// following members are dependent of resources and initialized on call of Initialize()
		private OscilloscopeLocalization		osciLocalization			= null;
		/// <summary>
		/// Recording created by the latest RecordDataInitialized and held until RecordingDone marks
		/// it Modified and sets this back to null; it is null whenever no acquisition is in
		/// progress.
		/// </summary>
		private RecentOsciRecording				currentRecording			= null;

		/// <summary>
		/// State images for list rows, filled in OnInitialize in a fixed order: index 0 is the
		/// Modified image and index 1 the Recording image, matching the indexes used in
		/// UpdateRecentRecordingsListview.
		/// </summary>
		private ImageList		recentRecordingsImageList		= null;
		/// <summary>
		/// Small images shown on a recording's own tab page, chosen in
		/// UpdateRecentRecordingsListview by the recording's state; both stay null until
		/// OnInitialize.
		/// </summary>
		private Bitmap			modifiedTabImage				= null; 
		private Bitmap			recordingTabImage				= null;
		/// <summary>
		/// Queue of recordings waiting for the save dialog. It is the caller's list itself, so
		/// SaveDialogClosed removing the head after each non-bulk save also shrinks the list the
		/// caller passed in.
		/// </summary>
		private ArrayList		recordingsSaveList				= null;
		/// <summary>
		/// When true, a single dialog answer saves every queued recording, each under a
		/// date-prefixed variant of the chosen name; when false, the dialog is shown once per
		/// recording.
		/// </summary>
		private bool			recordingsSaveBulk				= false;
		/// <summary>
		/// Delayed-result callback kept by Close when it postpones closing; CloseOsci later calls
		/// it with the user's answer.
		/// </summary>
		private SequenceResultDelegate closeResultDelegate		= null;
		/// <summary>
		/// Localized suffix that follows the item count in the Recent Recordings tab caption. It is
		/// empty until OnInitialize, so a caption built before then ends in a bare count.
		/// </summary>
		private string			recentRecordingsCountTabCardString	= string.Empty;

		// following members are only important to to enable / disable toolbar icons and menu items
		protected bool					saveFileEnabled			= false;
		/// <summary>
		/// This flag, printEnabled and imageExportEnabled are always assigned together in
		/// TabcontrolOsci_SelectedTabPageChanged, so they stay equal.
		/// </summary>
		private bool					pageSetupEnabled		= false;
		private bool					printEnabled			= false;
		private bool					imageExportEnabled		= false;
		/// <summary>
		/// Raised through OnFunctionStateChanged only when one of the four command flags actually
		/// changes value, so subscribers can re-read the public *Enabled properties.
		/// </summary>
		public event EventHandler FunctionStateChanged;


		/// <summary>
		/// Message shown in place of the new-recording settings; while it is non-null the settings
		/// panel is hidden (see NewRecordingOverlayMessage).
		/// </summary>
		private IMessageTemplate newRecordingOverlayMessage = null;

							

		#region Designer-generated members
		/// <summary>
		/// Designer container. The recorder is created with it, so disposing this container also
		/// disposes the recorder, and the Components property merges it into the base collection.
		/// </summary>
		private System.ComponentModel.IContainer			components				= null;
		private AdvancedPanel				panelNewRecordingSettings;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelNewRecording;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.SaveFileDialog dialogSaveOsciXmlFile;
		private System.Windows.Forms.OpenFileDialog dialogOpenFile;
		private System.Windows.Forms.SaveFileDialog dialogExportImage;
		private System.Windows.Forms.PageSetupDialog dialogPageSetup;
		private System.Windows.Forms.PrintDialog dialogPrint;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabcontrolOsci;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageSettings;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabControl tabcontrolSettings;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage tabpageNewRecording;
		private PrireLin.Components.GUI.NativeControls.AdvancedPictureBox pictureboxErrorResult;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelErrorResult;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage tabpageRecentRecordings;
		private PrireLin.Components.GUI.NativeControls.AdvancedListView listviewRecentRecordings;
		private System.Windows.Forms.Button buttonRemoveAllRecordings;
		private System.Windows.Forms.Button buttonRemoveRecentRecording;
		private System.Windows.Forms.Button buttonOpenRecentRecording;
		private System.Windows.Forms.ColumnHeader columnheaderFile;
		private System.Windows.Forms.ColumnHeader columnheaderDate;
		private System.Windows.Forms.Button buttonBulkSaveRecordings;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelNewRecordingMessageOverlay;
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaNewRecordingOverlayMessage;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelRecentRecordingsActions;
		private OscilloscopeRecordSettingsGeneral oscilloscopeRecordSettingsGeneral;
		private OscilloscopeRecordSettingsTriggerEvents oscilloscopeRecordSettingsTriggerEvents;
		private OscilloscopeRecordSettingsTriggerOptions oscilloscopeRecordSettingsTriggerOptions;
		/// <summary>
		/// Wired in InitializeComponent to the start and cancel buttons and to the two recorder
		/// event handlers below; this control only learns about acquisitions through those events.
		/// </summary>
		private OscilloscopeRecorder oscilloscopeRecorder;
		private AdvancedButton buttonCancelRecording;
		private AdvancedButton buttonStartRecording;
		private ColumnHeader columnheaderDescription;
		#endregion


		#region Construction, Destruction, Initialization
		/// <summary>
		/// Builds the designer layout first, then adds the spacer tab, print orientation and button
		/// wiring. These come afterwards so they are not overwritten by the framework properties
		/// set in InitializeComponent.
		/// </summary>
		public OscilloscopeControl()
		{
			//
			// Required for Windows.Forms COM support and Visual Designer
			//
			InitializeComponent();

			//
			// Do not change InitializeComponent properties at this point cause its possibly override
			// all properties of the Adm Control Containter Framework (e.g. connected ParameterValueEngine object,
			// DataPath, etc.)
			//

			// creation of a spacer tab for process tabs cards
			AdvancedSpacerTab		spacerTab			= new AdvancedSpacerTab();
			spacerTab.ShowLine							= true;
			spacerTab.Pinned							= true;
			// Added after InitializeComponent has placed the settings page, so it follows that
			// page; every recording tab added later by CreateOsciTabPage is appended after it.
			tabcontrolOsci.TabPages.Add(spacerTab);

			// by default osci record prints data in landscape mode
			printDocument.DefaultPageSettings.Landscape	= true;
			// The list is still empty here, so the open and remove buttons start disabled. The
			// caption gets a count with an empty suffix until OnInitialize runs this again with
			// the localized text.
			UpdateRecentRecordsListviewCommands();

			// attach events to recorder control
			buttonStartRecording.Click							+= new EventHandler(oscilloscopeRecorder.StartRecording);
			buttonCancelRecording.Click							+= new EventHandler(oscilloscopeRecorder.CancelRecording);
		}


        /// <summary>
        /// Releases the designer container, including the recorder, before the base class cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            // Managed components are touched only on an explicit Dispose; the null check covers
            // the case where InitializeComponent never assigned the container.
            if (disposing && components != null)
            {
                components.Dispose();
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
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.dialogSaveOsciXmlFile = new System.Windows.Forms.SaveFileDialog();
			this.dialogOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.dialogExportImage = new System.Windows.Forms.SaveFileDialog();
			this.dialogPageSetup = new System.Windows.Forms.PageSetupDialog();
			this.dialogPrint = new System.Windows.Forms.PrintDialog();
			this.tabcontrolOsci = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabpageSettings = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.tabcontrolSettings = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabControl();
			this.tabpageNewRecording = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage();
			this.panelNewRecording = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.buttonCancelRecording = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.buttonStartRecording = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.panelNewRecordingSettings = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.oscilloscopeRecordSettingsTriggerOptions = new OscilloscopeRecordSettingsTriggerOptions();
			this.oscilloscopeRecordSettingsTriggerEvents = new OscilloscopeRecordSettingsTriggerEvents();
			this.oscilloscopeRecordSettingsGeneral = new OscilloscopeRecordSettingsGeneral();
			this.pictureboxErrorResult = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
			this.labelErrorResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.panelNewRecordingMessageOverlay = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.messageareaNewRecordingOverlayMessage = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.tabpageRecentRecordings = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage();
			this.listviewRecentRecordings = new PrireLin.Components.GUI.NativeControls.AdvancedListView();
			this.columnheaderFile = new System.Windows.Forms.ColumnHeader();
			this.columnheaderDate = new System.Windows.Forms.ColumnHeader();
			this.columnheaderDescription = new System.Windows.Forms.ColumnHeader();
			this.panelRecentRecordingsActions = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.buttonOpenRecentRecording = new System.Windows.Forms.Button();
			this.buttonBulkSaveRecordings = new System.Windows.Forms.Button();
			this.buttonRemoveRecentRecording = new System.Windows.Forms.Button();
			this.buttonRemoveAllRecordings = new System.Windows.Forms.Button();
			this.oscilloscopeRecorder = new OscilloscopeRecorder(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolOsci)).BeginInit();
			this.tabcontrolOsci.SuspendLayout();
			this.tabpageSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolSettings)).BeginInit();
			this.tabcontrolSettings.SuspendLayout();
			this.tabpageNewRecording.SuspendLayout();
			this.panelNewRecording.SuspendLayout();
			this.panelNewRecordingSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsGeneral)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureboxErrorResult)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelErrorResult)).BeginInit();
			this.panelNewRecordingMessageOverlay.SuspendLayout();
			this.tabpageRecentRecordings.SuspendLayout();
			this.panelRecentRecordingsActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
			// 
			// dialogPageSetup
			// 
			this.dialogPageSetup.Document = this.printDocument;
			// 
			// dialogPrint
			// 
			this.dialogPrint.Document = this.printDocument;
			// 
			// tabcontrolOsci
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.tabcontrolOsci, true);
			this.tabcontrolOsci.Controls.Add(this.tabpageSettings);
			this.tabcontrolOsci.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabcontrolOsci.Location = new System.Drawing.Point(0, 0);
			this.tabcontrolOsci.MaximumTabWidth = 200;
			this.tabcontrolOsci.Name = "tabcontrolOsci";
			this.tabcontrolOsci.ShowCloseButton = true;
			this.tabcontrolOsci.ShowMenuButton = true;
			this.tabcontrolOsci.Size = new System.Drawing.Size(936, 788);
			this.tabcontrolOsci.TabIndex = 1;
			this.tabcontrolOsci.SelectedTabPageChanged += new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.TabPageEventHandler(this.TabcontrolOsci_SelectedTabPageChanged);
			this.tabcontrolOsci.TabPageRemoved += new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.TabPageEventHandler(this.TabcontrolOsci_TabPageRemoved);
			// 
			// tabpageSettings
			// 
			this.tabpageSettings.AutoScroll = true;
			this.tabpageSettings.Controls.Add(this.tabcontrolSettings);
			this.tabpageSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageSettings.Location = new System.Drawing.Point(0, 22);
			this.tabpageSettings.MaximumTabWidth = 200;
			this.tabpageSettings.Name = "tabpageSettings";
			this.tabpageSettings.Padding = new System.Windows.Forms.Padding(8);
			this.tabpageSettings.Pinned = true;
			this.tabpageSettings.Size = new System.Drawing.Size(936, 766);
			this.tabpageSettings.TabIndex = 2;
			this.tabpageSettings.Text = "Record Settings";
			// 
			// tabcontrolSettings
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.tabcontrolSettings, true);
			this.tabcontrolSettings.Controls.Add(this.tabpageNewRecording);
			this.tabcontrolSettings.Controls.Add(this.tabpageRecentRecordings);
			this.tabcontrolSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabcontrolSettings.Location = new System.Drawing.Point(8, 8);
			this.tabcontrolSettings.Name = "tabcontrolSettings";
			this.tabcontrolSettings.Size = new System.Drawing.Size(920, 750);
			this.tabcontrolSettings.TabIndex = 1;
			this.tabcontrolSettings.TabPageBorders = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabcontrolSettings.TabStripWidth = 140;
			this.tabcontrolSettings.TabWidth = 140;
			this.tabcontrolSettings.SelectedTabPageChanged += new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.TabPageEventHandler(this.TabcontrolSettings_SelectedTabPageChanged);
			// 
			// tabpageNewRecording
			// 
			this.tabpageNewRecording.Controls.Add(this.panelNewRecording);
			this.tabpageNewRecording.Controls.Add(this.panelNewRecordingMessageOverlay);
			this.tabpageNewRecording.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageNewRecording.Location = new System.Drawing.Point(141, 2);
			this.tabpageNewRecording.Name = "tabpageNewRecording";
			this.tabpageNewRecording.Size = new System.Drawing.Size(776, 745);
			this.tabpageNewRecording.TabIndex = 0;
			this.tabpageNewRecording.Text = "New Recording";
			// 
			// panelNewRecording
			// 
			this.panelNewRecording.AutoScroll = true;
			this.panelNewRecording.Controls.Add(this.buttonCancelRecording);
			this.panelNewRecording.Controls.Add(this.buttonStartRecording);
			this.panelNewRecording.Controls.Add(this.panelNewRecordingSettings);
			this.panelNewRecording.Controls.Add(this.pictureboxErrorResult);
			this.panelNewRecording.Controls.Add(this.labelErrorResult);
			this.panelNewRecording.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNewRecording.Location = new System.Drawing.Point(0, 0);
			this.panelNewRecording.Name = "panelNewRecording";
			this.panelNewRecording.Size = new System.Drawing.Size(776, 745);
			this.panelNewRecording.TabIndex = 5;
			// 
			// buttonCancelRecording
			// 
			this.buttonCancelRecording.AutoSize = true;
			this.buttonCancelRecording.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonCancelRecording.Location = new System.Drawing.Point(424, 48);
			this.buttonCancelRecording.Name = "buttonCancelRecording";
			this.buttonCancelRecording.Size = new System.Drawing.Size(200, 6);
			this.buttonCancelRecording.TabIndex = 6;
			this.buttonCancelRecording.UseVisualStyleBackColor = true;
			// 
			// buttonStartRecording
			// 
			this.buttonStartRecording.AutoSize = true;
			this.buttonStartRecording.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonStartRecording.Location = new System.Drawing.Point(424, 16);
			this.buttonStartRecording.Name = "buttonStartRecording";
			this.buttonStartRecording.Size = new System.Drawing.Size(200, 6);
			this.buttonStartRecording.TabIndex = 5;
			this.buttonStartRecording.UseVisualStyleBackColor = true;
			// 
			// panelNewRecordingSettings
			// 
			this.panelNewRecordingSettings.AutoSize = true;
			this.panelNewRecordingSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelNewRecordingSettings.Controls.Add(this.oscilloscopeRecordSettingsTriggerOptions);
			this.panelNewRecordingSettings.Controls.Add(this.oscilloscopeRecordSettingsTriggerEvents);
			this.panelNewRecordingSettings.Controls.Add(this.oscilloscopeRecordSettingsGeneral);
			this.panelNewRecordingSettings.Location = new System.Drawing.Point(8, 8);
			this.panelNewRecordingSettings.Name = "panelNewRecordingSettings";
			this.panelNewRecordingSettings.Size = new System.Drawing.Size(400, 677);
			this.panelNewRecordingSettings.TabIndex = 0;
			// 
			// oscilloscopeRecordSettingsTriggerOptions
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.oscilloscopeRecordSettingsTriggerOptions, true);
			this.oscilloscopeRecordSettingsTriggerOptions.AutoSize = true;
			this.oscilloscopeRecordSettingsTriggerOptions.DataPathValid = true;
			this.oscilloscopeRecordSettingsTriggerOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.oscilloscopeRecordSettingsTriggerOptions.Location = new System.Drawing.Point(0, 571);
			this.oscilloscopeRecordSettingsTriggerOptions.Name = "oscilloscopeRecordSettingsTriggerOptions";
			this.oscilloscopeRecordSettingsTriggerOptions.RootPathProvider = this;
			this.oscilloscopeRecordSettingsTriggerOptions.Size = new System.Drawing.Size(400, 106);
			this.oscilloscopeRecordSettingsTriggerOptions.TabIndex = 7;
			// 
			// oscilloscopeRecordSettingsTriggerEvents
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.oscilloscopeRecordSettingsTriggerEvents, true);
			this.oscilloscopeRecordSettingsTriggerEvents.AutoSize = true;
			this.oscilloscopeRecordSettingsTriggerEvents.DataPathValid = true;
			this.oscilloscopeRecordSettingsTriggerEvents.Dock = System.Windows.Forms.DockStyle.Top;
			this.oscilloscopeRecordSettingsTriggerEvents.Location = new System.Drawing.Point(0, 161);
			this.oscilloscopeRecordSettingsTriggerEvents.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
			this.oscilloscopeRecordSettingsTriggerEvents.Name = "oscilloscopeRecordSettingsTriggerEvents";
			this.oscilloscopeRecordSettingsTriggerEvents.RootPathProvider = this;
			this.oscilloscopeRecordSettingsTriggerEvents.Size = new System.Drawing.Size(400, 386);
			this.oscilloscopeRecordSettingsTriggerEvents.TabIndex = 6;
			// 
			// oscilloscopeRecordSettingsGeneral
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.oscilloscopeRecordSettingsGeneral, true);
			this.oscilloscopeRecordSettingsGeneral.AutoSize = true;
			this.oscilloscopeRecordSettingsGeneral.DataPathValid = true;
			this.oscilloscopeRecordSettingsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.oscilloscopeRecordSettingsGeneral.Location = new System.Drawing.Point(0, 0);
			this.oscilloscopeRecordSettingsGeneral.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
			this.oscilloscopeRecordSettingsGeneral.Name = "oscilloscopeRecordSettingsGeneral";
			this.oscilloscopeRecordSettingsGeneral.RootPathProvider = this;
			this.oscilloscopeRecordSettingsGeneral.Size = new System.Drawing.Size(400, 137);
			this.oscilloscopeRecordSettingsGeneral.TabIndex = 5;
			// 
			// pictureboxErrorResult
			// 
			this.pictureboxErrorResult.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
			this.pictureboxErrorResult.Location = new System.Drawing.Point(424, 88);
			this.pictureboxErrorResult.Name = "pictureboxErrorResult";
			this.pictureboxErrorResult.Size = new System.Drawing.Size(16, 16);
			this.pictureboxErrorResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureboxErrorResult.TabIndex = 3;
			this.pictureboxErrorResult.TabStop = false;
			this.pictureboxErrorResult.Visible = false;
			// 
			// labelErrorResult
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelErrorResult, true);
			this.labelErrorResult.AutoSize = true;
			this.labelErrorResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Recording.RecordingErrorMessage");
			this.labelErrorResult.DataPathValid = true;
			this.labelErrorResult.LabelOptions.MultiLine = true;
			this.labelErrorResult.LabelOptions.Size = new System.Drawing.Size(176, 13);
			this.labelErrorResult.LabelSettings.Visible = false;
			this.labelErrorResult.Location = new System.Drawing.Point(448, 88);
			this.labelErrorResult.Name = "labelErrorResult";
			this.labelErrorResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Automatic;
			this.labelErrorResult.RootPathProvider = this;
			this.labelErrorResult.Size = new System.Drawing.Size(176, 13);
			this.labelErrorResult.TabIndex = 4;
			this.labelErrorResult.VisibleChanged += new System.EventHandler(this.LabelErrorResult_VisibleChanged);
			// 
			// panelNewRecordingMessageOverlay
			// 
			this.panelNewRecordingMessageOverlay.Controls.Add(this.messageareaNewRecordingOverlayMessage);
			this.panelNewRecordingMessageOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNewRecordingMessageOverlay.Location = new System.Drawing.Point(0, 0);
			this.panelNewRecordingMessageOverlay.Name = "panelNewRecordingMessageOverlay";
			this.panelNewRecordingMessageOverlay.Padding = new System.Windows.Forms.Padding(8);
			this.panelNewRecordingMessageOverlay.Size = new System.Drawing.Size(776, 745);
			this.panelNewRecordingMessageOverlay.TabIndex = 6;
			this.panelNewRecordingMessageOverlay.Visible = false;
			// 
			// messageareaNewRecordingOverlayMessage
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageareaNewRecordingOverlayMessage, true);
			this.messageareaNewRecordingOverlayMessage.AutoSize = true;
			this.messageareaNewRecordingOverlayMessage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.messageareaNewRecordingOverlayMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.messageareaNewRecordingOverlayMessage.Location = new System.Drawing.Point(8, 8);
			this.messageareaNewRecordingOverlayMessage.Name = "messageareaNewRecordingOverlayMessage";
			this.messageareaNewRecordingOverlayMessage.Size = new System.Drawing.Size(760, 0);
			this.messageareaNewRecordingOverlayMessage.TabIndex = 0;
			// 
			// tabpageRecentRecordings
			// 
			this.tabpageRecentRecordings.AdditionalTabText = "0 Items";
			this.tabpageRecentRecordings.Controls.Add(this.listviewRecentRecordings);
			this.tabpageRecentRecordings.Controls.Add(this.panelRecentRecordingsActions);
			this.tabpageRecentRecordings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabpageRecentRecordings.Location = new System.Drawing.Point(0, 0);
			this.tabpageRecentRecordings.Name = "tabpageRecentRecordings";
			this.tabpageRecentRecordings.Padding = new System.Windows.Forms.Padding(8);
			this.tabpageRecentRecordings.Size = new System.Drawing.Size(0, 0);
			this.tabpageRecentRecordings.TabIndex = 1;
			this.tabpageRecentRecordings.Text = "Recent Recordings";
			// 
			// listviewRecentRecordings
			// 
			this.listviewRecentRecordings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnheaderFile,
				this.columnheaderDate,
				this.columnheaderDescription});
			this.listviewRecentRecordings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listviewRecentRecordings.FullRowSelect = true;
			this.listviewRecentRecordings.HideSelection = false;
			this.listviewRecentRecordings.Location = new System.Drawing.Point(8, 8);
			this.listviewRecentRecordings.Name = "listviewRecentRecordings";
			this.listviewRecentRecordings.Size = new System.Drawing.Size(592, 729);
			this.listviewRecentRecordings.TabIndex = 0;
			this.listviewRecentRecordings.UseCompatibleStateImageBehavior = false;
			this.listviewRecentRecordings.View = System.Windows.Forms.View.Details;
			this.listviewRecentRecordings.SelectionChanged += new System.EventHandler(this.ListviewRecentRecordings_SelectionChanged);
			this.listviewRecentRecordings.DoubleClick += new System.EventHandler(this.ButtonOpenRecentRecording_Click);
			this.listviewRecentRecordings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListviewRecentRecordings_KeyDown);
			// 
			// columnheaderFile
			// 
			this.columnheaderFile.Text = "File";
			this.columnheaderFile.Width = 140;
			// 
			// columnheaderDate
			// 
			this.columnheaderDate.Text = "Date";
			this.columnheaderDate.Width = 120;
			// 
			// columnheaderDescription
			// 
			this.columnheaderDescription.Text = "Description";
			this.columnheaderDescription.Width = 310;
			// 
			// panelRecentRecordingsActions
			// 
			this.panelRecentRecordingsActions.Controls.Add(this.buttonOpenRecentRecording);
			this.panelRecentRecordingsActions.Controls.Add(this.buttonBulkSaveRecordings);
			this.panelRecentRecordingsActions.Controls.Add(this.buttonRemoveRecentRecording);
			this.panelRecentRecordingsActions.Controls.Add(this.buttonRemoveAllRecordings);
			this.panelRecentRecordingsActions.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRecentRecordingsActions.Location = new System.Drawing.Point(608, 8);
			this.panelRecentRecordingsActions.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.panelRecentRecordingsActions.Name = "panelRecentRecordingsActions";
			this.panelRecentRecordingsActions.Size = new System.Drawing.Size(160, 729);
			this.panelRecentRecordingsActions.TabIndex = 5;
			// 
			// buttonOpenRecentRecording
			// 
			this.buttonOpenRecentRecording.Location = new System.Drawing.Point(0, 0);
			this.buttonOpenRecentRecording.Name = "buttonOpenRecentRecording";
			this.buttonOpenRecentRecording.Size = new System.Drawing.Size(160, 23);
			this.buttonOpenRecentRecording.TabIndex = 1;
			this.buttonOpenRecentRecording.Text = "Open Recording(s)";
			this.buttonOpenRecentRecording.Click += new System.EventHandler(this.ButtonOpenRecentRecording_Click);
			// 
			// buttonBulkSaveRecordings
			// 
			this.buttonBulkSaveRecordings.Enabled = false;
			this.buttonBulkSaveRecordings.Location = new System.Drawing.Point(0, 136);
			this.buttonBulkSaveRecordings.Name = "buttonBulkSaveRecordings";
			this.buttonBulkSaveRecordings.Size = new System.Drawing.Size(160, 23);
			this.buttonBulkSaveRecordings.TabIndex = 4;
			this.buttonBulkSaveRecordings.Text = "Bulk Save Recording(s) as...";
			this.tooltipProxy.SetTooltipCaption(this.buttonBulkSaveRecordings, "Bulk Save");
			this.tooltipProxy.SetTooltipText(this.buttonBulkSaveRecordings, "Saves all recordings under the specified filename with the record date prepended.");
			this.buttonBulkSaveRecordings.Visible = false;
			this.buttonBulkSaveRecordings.Click += new System.EventHandler(this.ButtonBulkSaveRecordings_Click);
			// 
			// buttonRemoveRecentRecording
			// 
			this.buttonRemoveRecentRecording.Location = new System.Drawing.Point(0, 48);
			this.buttonRemoveRecentRecording.Name = "buttonRemoveRecentRecording";
			this.buttonRemoveRecentRecording.Size = new System.Drawing.Size(160, 23);
			this.buttonRemoveRecentRecording.TabIndex = 2;
			this.buttonRemoveRecentRecording.Text = "Remove Recording(s)";
			this.buttonRemoveRecentRecording.Click += new System.EventHandler(this.ButtonRemoveRecentRecording_Click);
			// 
			// buttonRemoveAllRecordings
			// 
			this.buttonRemoveAllRecordings.Location = new System.Drawing.Point(0, 80);
			this.buttonRemoveAllRecordings.Name = "buttonRemoveAllRecordings";
			this.buttonRemoveAllRecordings.Size = new System.Drawing.Size(160, 23);
			this.buttonRemoveAllRecordings.TabIndex = 3;
			this.buttonRemoveAllRecordings.Text = "Remove all Recordings";
			this.buttonRemoveAllRecordings.Click += new System.EventHandler(this.ButtonRemoveAllRecordings_Click);
			// 
			// oscilloscopeRecorder
			// 
			this.oscilloscopeRecorder.CancelControl = this.buttonCancelRecording;
			this.oscilloscopeRecorder.DataPathValid = true;
			this.oscilloscopeRecorder.RootPathProvider = this;
			this.oscilloscopeRecorder.StartControl = this.buttonStartRecording;
			this.oscilloscopeRecorder.RecordDataInitialized += new System.EventHandler<OscilloscopeRecorder.RecordDataInitializedEventArgs>(this.oscilloscopeRecorder_RecordDataInitialized);
			this.oscilloscopeRecorder.RecordingDone += new System.EventHandler<OscilloscopeRecorder.RecordingDoneEventArgs>(this.oscilloscopeRecorder_RecordingDone);
			// 
			// OscilloscopeControl
			// 
			this.Controls.Add(this.tabcontrolOsci);
			this.Name = "OscilloscopeControl";
			this.Size = new System.Drawing.Size(936, 788);
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolOsci)).EndInit();
			this.tabcontrolOsci.ResumeLayout(false);
			this.tabpageSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabcontrolSettings)).EndInit();
			this.tabcontrolSettings.ResumeLayout(false);
			this.tabpageNewRecording.ResumeLayout(false);
			this.panelNewRecording.ResumeLayout(false);
			this.panelNewRecording.PerformLayout();
			this.panelNewRecordingSettings.ResumeLayout(false);
			this.panelNewRecordingSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsTriggerEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsGeneral)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureboxErrorResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelErrorResult)).EndInit();
			this.panelNewRecordingMessageOverlay.ResumeLayout(false);
			this.panelNewRecordingMessageOverlay.PerformLayout();
			this.tabpageRecentRecordings.ResumeLayout(false);
			this.panelRecentRecordingsActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		/// <summary>
		/// Method to initialize the control that is called on loading.
		/// </summary>
		protected override void OnInitialize()
		{
			// Subscribes first and then calls the handler once, passing the current capabilities
			// as both old and new. This makes the bulk-save button's visibility right from the
			// start rather than only after the first change.
			base.InformationManager.UserCapabilitiesChanged			+= new UserCapabilitiesChangedEventHandler(InformationManager_UserCapabilitiesChanged);
			InformationManager_UserCapabilitiesChanged(this, new UserCapabilitiesChangedEventArgs(base.InformationManager.UserCapabilities, base.InformationManager.UserCapabilities));

			// Image order matters: the Modified image must be added first and the Recording image
			// second, because list rows refer to them by index 0 and 1.
			recentRecordingsImageList									= new ImageList();
			recentRecordingsImageList.ImageSize							= new Size(16, 16);
			recentRecordingsImageList.ColorDepth						= ColorDepth.Depth32Bit;
			recentRecordingsImageList.Images.Add(ResourceManager.GetImage ("OscilloscopeGui.Images", "RecentRecordingState.Modified",		"09eaba01-403e-4e26-8034-2470821b587a"));
			recentRecordingsImageList.Images.Add(ResourceManager.GetImage ("OscilloscopeGui.Images", "RecentRecordingState.Recording",		"431359e8-1f85-4ed0-8ac8-a1e0b0390ce6"));

			// One localized description serves the XML filter of both the open dialog and the save
			// dialog.
			string			fileTypeFdtaFdt			= ResourceManager.GetString("OscilloscopeGui.Strings", "FileOpenSaveDialog.OsciFileFormat.Description", "7402964b-c5d5-44db-979b-b524e8cba0f7", "Oscilloscope Data Files", "Text shown in File Type Combobox of File Open/Save Dialog to filter the files in the current folder.", new object[0]);

			// Initialize dialog members
			dialogSaveOsciXmlFile.DefaultExt							= "xml";
			// Filter order is the XML entry first and then all files, so the dialog opens on the
			// XML entry.
			dialogSaveOsciXmlFile.Filter								= FileDialogFilterGenerator.Generate(ResourceManager, new FilterItem(FileFormat.Xml, fileTypeFdtaFdt), new FilterItem(FileFormat.AllFiles));
			dialogOpenFile.Title										= ResourceManager.GetString("OscilloscopeGui.Strings", "FileOpenDialog.Title", "4c3150b4-764a-4b3e-8aa0-7496064d1676", "Open Oscilloscope Recording", "Title of the file open dialog that opens an osci data file.", new object[0]);
			dialogOpenFile.DefaultExt									= "xml";
			dialogOpenFile.Filter										= FileDialogFilterGenerator.Generate(ResourceManager, new FilterItem(FileFormat.Xml, fileTypeFdtaFdt), new FilterItem(FileFormat.AllFiles));
			dialogExportImage.Title										= ResourceManager.GetString("OscilloscopeGui.Strings", "ExportImageDialog.Title", "28e77ae3-19d0-4df3-84d2-9c433070e1d4", "Save Current View as Image", "Title of the export dialog(file save dialog) that saves the current view as image.", new object[0]);
			// Lists PNG, JPEG, GIF and BMP in this order. ExportDialogClosed maps FilterIndex 1 to
			// 4 to the same formats, so reordering the items here means changing that switch as
			// well.
			dialogExportImage.Filter									= FileDialogFilterGenerator.Generate(ResourceManager, new FilterItem(FileFormat.Png), new FilterItem(FileFormat.Jpeg), new FilterItem(FileFormat.Gif), new FilterItem(FileFormat.Bmp), new FilterItem(FileFormat.AllFiles));
			// FilterIndex is one-based, so 1 preselects the PNG entry.
			dialogExportImage.FilterIndex								= 1;

			// initialize localized strings
			osciLocalization											= new OscilloscopeLocalization();
			osciLocalization.OverviewPanelCaption						= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.OverviewPanel.Caption",						"5fc6527f-a721-49ec-9365-78ccccd2624d", "Overview",				"Caption used for overview area");
			osciLocalization.InfoPanelCaption							= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.InfoPanel.Caption",							"e68207f2-6725-4df1-b128-21f841db7cc2", "Information",			"Caption used for information area");
			osciLocalization.InfoPanelSamplingRateLabel					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.SamplingRate.Label",						"4018da89-ba6d-4157-9a5f-5186232d8a32", "Sampling Rate",			"Label used for display of Sampling Rate inside information area");
			osciLocalization.InfoPanelRecordDateLabel					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.RecordDate.Label",							"2ef63509-b1c5-4036-9a93-545ab2ceea52", "Record Date/Time",		"Label used for display of Record Date/Time inside information area");
			osciLocalization.InfoPanelRecordLengthLabel					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.RecordLength.Label",						"61bc2822-da85-4c01-9f3a-bf422ac715bc", "Record Length",			"Label used for display of Record Date/Time inside information area");
			osciLocalization.InfoPanelTriggerPointLabel					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.TriggerPoint.Label",						"12148640-b8e8-4c57-a12d-0c9fad4be42e", "Trigger Point",			"Label used for display of Trigger Point inside information area");
			osciLocalization.InfoPanelTriggerEventLabel					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.TriggerEvent.Label",						"a41cc564-6553-42ab-8173-996c658b83f1", "Trigger Event",			"Label used for display of Trigger Event inside information area");
			osciLocalization.InfoPanelNotesLabel						= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.Notes.Label",								"d2a724c8-9df2-4d45-8850-7f53bb388fb8", "Notes",					"Label used for display of Notes inside information area");
			osciLocalization.InfoPanelNotesEmptyText					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.Notes.EmptyText",							"a7aabc6a-bf3c-48e1-9027-47719e48b209", "...enter your comments here...", "Text of notes label that is shown as long as there is no comment entered by user (text is shown in italic style)");
			osciLocalization.InfoPanelCursorPositionLabel				= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.CursorPosition.Label",						"5e9443ba-fd5e-4cd8-97a3-1828f07bf6e7", "Cursor Position",		"Label used for display of Cursor Position inside information area");
			osciLocalization.InfoPanelHorzMeasurementLabel				= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.HorizontalMeasurement.Label",				"e9f8a2c6-97a9-42b0-b35e-55e71ff53e8f", "Vert. Cursor",			"Label used for display of vert. Cursor inside information area");
			osciLocalization.InfoPanelVertMeasurementLabel				= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.VerticalMeasurement.Label",					"12858b7f-1a29-4f4d-98a0-13dd4fc49032", "Horz. Cursor",			"Label used for display of horz. Cursor inside information area");
			osciLocalization.InfoPanelSelectionLabel					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.Selection.Label",							"0dc49d73-9761-4817-898b-0d2dc00ce14e", "Selection",				"Label used for display of Selection values inside information area");
			osciLocalization.InfoPanelMarkerPositionLabel				= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.MarkerPosition.Label",						"7b7acbd2-d3ff-432c-84fd-20ace0428fd0", "Marker Position",		"Label used for display of Marker Position inside information area");
			osciLocalization.ToolbuttonInfoVisibilityTooltip			= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonToggleInfoVisibility",			"4bbcfc70-8b9b-480d-a7f8-4ba161eea0fd", "Show/Hide Information Panel",	"Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonAnalysisTooltip					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonAnalysis.Tooltip",				"b75ff8e0-a0c8-4425-8267-91593a0351ff", "Analysis",				"Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonZoomInTooltip					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonZoomIn.Tooltip",					"2b00b525-9b41-474e-bc79-4df565a64ca6", "Zoom in",				"Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonZoomOutTooltip					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonZoomOut.Tooltip",					"06a39422-e25e-4aba-8b4c-bc21c9843ef2", "Zoom out",				"Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonZoom1to1Tooltip					= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonZoom1to1.Tooltip",				"206cc0df-eb87-4a3f-a64f-8fac87e9ea9c", "Scale 1:1",				"Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonSelectNoneTooltip				= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonSelectNone.Tooltip",				"ea24512d-7388-4f85-a680-fba3d5a5168f", "Move graph",				"Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonSelectAreaTooltip				= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonSelectArea.Tooltip",				"f1405774-bd7e-49df-a7ff-742632407b65", "Rectangular measurement","Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonSelectPointTooltip				= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.SelectPoint.Tooltip",						"4a697671-67bb-45f1-abd5-3c904851c93e", "Marker measurement",		"Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonHorzMeasurementTooltip			= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonHorzMeasurement.Tooltip",			"c02c742b-3213-4be5-8eb2-cbc323785737", "Horizontal measurement","Tooltip of the osci control toolbutton");
			osciLocalization.ToolbuttonVertMeasurementTooltip			= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.ToolbuttonVertMeasurement.Tooltip",			"530c42c6-dcc9-4d6b-9777-9bee1238758f", "Vertical measurement",	"Tooltip of the osci control toolbutton");
			osciLocalization.MenuitemShowAllAnalysisLayersText			= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.MenuitemShowAllAnalysisLayers.Text",		"9a161e85-7113-4384-9c3b-e2a81a98a498", "Show All",				"Text used for menu item in anaylsis context menu");
			osciLocalization.MenuitemHideAllAnalysisLayersText			= ResourceManager.GetString("OscilloscopeGui.Strings", "OsciControl.MenuitemHideAllAnalysisLayers.Text",		"82cec3eb-58a3-4efa-8bb7-c9153cd82c13", "Hide All",				"Text used for menu item in anaylsis context menu");

			// load images
			pictureboxErrorResult.Image									= ResourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information", "3019ff35-6847-4dc1-987c-ac144412f32f");

			// initialize and populate list of recent recordings
			listviewRecentRecordings.StateImageList						= recentRecordingsImageList;

			// initialize GUI tags
			tabpageSettings.Text										= ResourceManager.GetString("OscilloscopeGui.Strings", "TabpageRecordSettings.Caption",			"3bd3f965-2a56-4179-b1aa-425aea42d6c3", "Record Settings",	 "Caption used for tab with record settings");
			// These captions replace the designer's default English texts with localized
			// resources.
			tabpageNewRecording.Text									= ResourceManager.GetString("OscilloscopeGui.Strings", "TabpageNewRecording.Caption",			"dca4f433-0e34-46e3-8208-6066b4e7bab2", "New Recording",		 "Caption used for area with rfecord settings for a new recording");
			tabpageRecentRecordings.Text								= ResourceManager.GetString("OscilloscopeGui.Strings", "TabpageRecentRecordings.Caption",		"322ccae2-1aa3-46d4-a0f8-9190cb9fd038", "Recent Recordings",	 "Caption used for area with the list of recent recordings");
			columnheaderDate.Text										= ResourceManager.GetString("OscilloscopeGui.Strings", "ListviewRecentReordings.ColumnDate.HeaderCaption",				"9fb107c5-73a7-421c-90fd-80d3ffa09605", "Date",		"Caption of the datetime column for the list of recent recordings.");
			columnheaderDescription.Text								= ResourceManager.GetString("OscilloscopeGui.Strings", "ListviewRecentReordings.ColumnDescription.HeaderCaption",	"83ed9657-e0d2-4120-b751-59ac168313b0", "Description","Caption of the description column for the list of recent recordings.");
			columnheaderFile.Text										= ResourceManager.GetString("OscilloscopeGui.Strings", "ListviewRecentReordings.ColumnFile.HeaderCaption",				"9e869d8e-207f-4227-ab3e-7eb5673cfdd8", "File",		"Caption of the file column for the list of recent recordings. The column shows the filename if the recording is already saved as file.");
			buttonOpenRecentRecording.Text								= ResourceManager.GetString("OscilloscopeGui.Strings", "ButtonOpenRecentRecording.Caption",		"57863c29-e400-45ec-9d69-7fa27091f2a0", "Open Recording(s)",			"Caption for the button that opens the selected item(s) from the recent recordings list");
			buttonRemoveRecentRecording.Text							= ResourceManager.GetString("OscilloscopeGui.Strings", "ButtonRemoveRecentRecording.Caption",	"524c0f97-3647-4db9-875d-99e4f6b7d8f4", "Remove Recording(s)",			"Caption for the button that removes the selected item(s) from the recent recordings list");
			buttonRemoveAllRecordings.Text								= ResourceManager.GetString("OscilloscopeGui.Strings", "ButtonRemoveAllRecentRecordings.Caption","06b5ce47-b0a8-4fe1-b434-8b3d7ce469e5", "Remove all Recordings",		"Caption for the button that clears the complete recent recordings list");

			// first tab card shall have no caption!
			tabpageNewRecording.AdditionalTabText						= " ";

			// prefill resource properties
			modifiedTabImage											= ResourceManager.GetImage("OscilloscopeGui.Images", "RecentRecordingState.Modified.Small",		"8a791f57-a937-4a11-b023-41e5c3a0907c");
			recordingTabImage											= ResourceManager.GetImage("OscilloscopeGui.Images", "RecentRecordingState.Recording.Small",	"75613853-c217-4d18-921c-479b8d204e6d");
			// Read before the following call so that the recent tab caption shows the localized
			// suffix, for example "0 Items" while the list is empty.
			recentRecordingsCountTabCardString							= ResourceManager.GetString("OscilloscopeGui.Strings", "TabpageRecentRecordings.RecordingCount.Text", "e65fb001-e6c2-41ad-aaec-8357bfaf9af5", "Items",		"text that is displayed directly in Recent Recordings TabCard to indicate how many recordings are in list ");
			// Runs again now that the suffix exists, refreshing the caption and the button states
			// built in the constructor.
			UpdateRecentRecordsListviewCommands();
		}
		#endregion


		#region Component iteration support
		/// <summary>
		/// Returns a collection which contains all Components for a container.
		/// </summary>
		public override System.ComponentModel.ComponentCollection Components {
			get {
				// Merges the base components and the designer container's components into one new
				// collection.
				System.ComponentModel.ComponentCollection baseCollection = base.Components;
				// For example, 3 base components and 2 container components give an array of 5.
				// The base ones fill indexes 0 to 2 and the container's are copied starting at
				// index 3.
				System.ComponentModel.IComponent[] allComponents = new System.ComponentModel.IComponent[baseCollection.Count + components.Components.Count];
				baseCollection.CopyTo(allComponents, 0);
				components.Components.CopyTo(allComponents, baseCollection.Count);
				return new System.ComponentModel.ComponentCollection(allComponents);
			}
		}
		#endregion

		
		#region Publics not part of any interface - part of designer surface

		/// <summary>
		/// Whether record is in a mode that supports command "SaveRecordings"
		/// </summary>
		[Browsable(false)] public bool SaveFileEnabled							{get{return saveFileEnabled;}}
		/// <summary>
		/// Whether record is in a mode that supports command "PageSetup"
		/// </summary>
		[Browsable(false)] public bool PageSetupEnabled							{get{return pageSetupEnabled;}}
		/// <summary>
		/// Whether record is in a mode that supports command "Print"
		/// </summary>
		[Browsable(false)] public bool PrintEnabled								{get{return printEnabled;}}
		/// <summary>
		/// Whether record is in a mode that supports export to image
		/// </summary>
		[Browsable(false)] public bool ImageExportEnabled						{get{return imageExportEnabled;}}


		/// <summary>
		/// Copies the currently displayed recording to the clipboard
		/// </summary>
		public void CopyToClipboard()
		{
			// Resolves the recording behind the selected tab. There is none when a page without a
			// recording, such as the settings page, is selected.
			RecentOsciRecording			recording	= GetCurrentRecording();
			DbC.Assert(this, recording != null, "Could not resolve an instance of osci control to work with.");

			// Size.Empty and BothChannels are passed with the control's own theme, so the copy
			// matches what is on screen.
			recording.AssignedOsciControl.CopyToClipboard(Size.Empty, OscilloscopeElement.BothChannels, recording.AssignedOsciControl.Theme);
		}
	

		/// <summary>
		/// Gets or sets an overly message the is shown in the new recording page instead of New Recording Settings
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IMessageTemplate NewRecordingOverlayMessage
		{
			get
			{
				return newRecordingOverlayMessage;
			}
			set
			{
				// Acts only when a different instance is assigned; assigning the current message
				// again leaves the message area and panels untouched.
				if (value != newRecordingOverlayMessage)
				{
					// Cleared before the new value is stored, so the area never holds more than
					// one overlay message.
					messageareaNewRecordingOverlayMessage.Messages.Clear();

					newRecordingOverlayMessage = value;

					if (newRecordingOverlayMessage != null)
					{
						messageareaNewRecordingOverlayMessage.Messages.Add(newRecordingOverlayMessage);

						// Both panels fill the same tab page, so exactly one of them is made
						// visible: the overlay whenever a message is set, the settings panel
						// otherwise.
						panelNewRecordingMessageOverlay.Visible = true;
						panelNewRecording.Visible = false;
					}
					else
					{
						panelNewRecording.Visible = true;
						panelNewRecordingMessageOverlay.Visible = false;
					}
				}
			}
		}
		#endregion


		#region Implementation ICommandBase
		/// <summary>
		/// Open file dialog to open a previously recorded file
		/// </summary>
		public void OpenFile()
		{
			// Returns right away; the chosen file is loaded in OpenDialogClosed.
			InteractionManager.ShowCommonDialog(dialogOpenFile, new CommonDialogClosedEventHandler(OpenDialogClosed));
		}


		/// <summary>
		/// Save all recordings (selected in recent list) to own file (no save as if file name exist)
		/// </summary>
		public void SaveRecordings()
		{
			// GetCurrentRecordings builds a new list, so removing entries from it below does not
			// touch the list view.
			ArrayList		recordingsToSave	= GetCurrentRecordings();
			// The assertion states the precondition: either a saveable recording is selected in
			// the list or a recording tab is active.
			DbC.Assert(this, recordingsToSave.Count > 0, "Could not resolve an instance of osci control to work with.");

			// silent save for all recordings that have already a file name
			for(int i = 0; i < recordingsToSave.Count; )
			{
				// Recordings that already have a file name are saved silently and removed, and i
				// advances only past kept entries. Example: [A named, B unnamed, C named] becomes
				// [B] after A and C are saved, and B goes to the dialog.
				RecentOsciRecording recording = recordingsToSave[i] as RecentOsciRecording;
				if (recording.FileName != null && recording.FileName.Length > 0)
				{
					SaveRecording(recording, recording.FileName);
					recordingsToSave.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}

			// show file save dialog for remaining recordings
			if (recordingsToSave.Count > 0)
			{
				// Entries without a file name go through the save dialog queue, and
				// SaveDialogClosed refreshes the list once the queue is done.
				SaveRecordingsAs(recordingsToSave, false);
			}
			else
			{
				// When everything was saved silently, passing null refreshes every row so file
				// names and state icons update.
				UpdateRecentRecordingsListview(null);
			}
		}		


		/// <summary>
		/// Displays current recording (selected tab page) in Save File Dialog
		/// </summary>
		public void SaveRecordingsAs()
		{
			// Unlike SaveRecordings, this shows the dialog even for recordings that already have a
			// file name, prefilled with the first one's name.
			SaveRecordingsAs(GetCurrentRecordings(), false);
		}


		/// <summary>
		/// Displays current recording (selected tab page) in Export Image File Dialog
		/// </summary>
		public void ExportImage()
		{
			// Callers are expected to check ImageExportEnabled first; the export itself happens in
			// ExportDialogClosed.
			DbC.Assert(this, imageExportEnabled, "ExportImage shall not be called while ImageExportEnabled is false");
			InteractionManager.ShowCommonDialog(dialogExportImage, new CommonDialogClosedEventHandler(ExportDialogClosed));
		}


		/// <summary>
		/// Displays page setup dialog
		/// </summary>
		public void PageSetup()
		{
			DbC.Assert(this, pageSetupEnabled, "PageSetup shall not be called while PageSetupEnabled is false");
			// No callback is needed: the dialog's Document is printDocument, so the chosen
			// settings go straight to that document for the next print.
			InteractionManager.ShowCommonDialog(dialogPageSetup, null);
		}


		/// <summary>
		/// Print the current recording
		/// </summary>
		public void Print()
		{
			DbC.Assert(this, printEnabled, "Print shall not be called while PrintEnabled is false");
			// Printing starts in PrintDialogClosed, and the page content comes from PrintPage.
			InteractionManager.ShowCommonDialog(dialogPrint, new CommonDialogClosedEventHandler(PrintDialogClosed));
		}

		
		/// <summary>
		/// Handle request to close osci. If there are unsaved recordings then we need to ask the user before leaving the modus.
		/// </summary>
		/// <param name="e"><c>DelayedCancelEventArgs</c> that indicates whether the close process should delayed or not.</param>
		public void Close(DelayedCancelEventArgs e)
		{
			// A recording counts as unsaved while it is Modified or still Recording; the first
			// such item ends the scan.
			bool			hasUnsavedRecording		= false;
			foreach(ListViewItem item in listviewRecentRecordings.Items)
			{
				if ((item.Tag as RecentOsciRecording).State == RecentOsciRecordingState.Modified ||
					(item.Tag as RecentOsciRecording).State == RecentOsciRecordingState.Recording)
				{
					hasUnsavedRecording	= true;
					break;
				}
			}

			// When nothing is unsaved, e is left unchanged and closing goes ahead without a
			// question.
			if (hasUnsavedRecording)
			{
				// Cancel together with DelayedResult postpones the close. The delegate is kept so
				// CloseOsci can report the user's decision once the message box closes.
				e.Cancel				= true;
				e.DelayedResult			= true;
				closeResultDelegate		= e.DelayedResultDelegate;

				// The question's default button is Button2, No, so confirming by Enter alone keeps
				// the oscilloscope open.
				InteractionManager.ShowFdtMessageBox(new LocalizedString("OscilloscopeGui.Strings", "CloseOsciOnRecordingTab.SafetyRequest.Title", "8e8394ba-292c-4841-a905-a1c7a9716c77", "Close Oscilloscope Application", "Title of Safety Request that is shown when the user is on a Record Tab and presses the close button (avoid that the user just want to close the tab instead of complete osci)."),
					new LocalizedString("OscilloscopeGui.Strings", "CloseOsciOnRecordingTab.SafetyRequest.Text", "c5e0dc0f-414a-46da-8e39-7a2566d7f209", "Closing the Oscilloscope results in a loss of all not saved recordings. Do you want to continue?", "Message body of Safety Request that is shown when the user is on a Record Tab and presses the close button (avoid that the user just want to close the tab instead of complete osci)."),
					MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, new DialogClosedEventHandler(CloseOsci));
			}
		}
		#endregion

		
		#region Recorder events / methods
		/// <summary>
		/// sets current segment for segmentd data acquisition (will be lost after next StartRecording command)
		/// </summary>
		/// <param name="segment">number of current segment (starting by 0)</param>
		public void SetSegmentIndex(int segment)
		{
			// The segment number is sent as a decimal string, so segment 3 becomes "3". The
			// recorder drops it at the next start command.
			oscilloscopeRecorder.SetStartCommandArgs(segment.ToString());
		}


		/// <summary>
		/// Recording process just in the moment in that record data shall be initialized for a new start.
		/// </summary>
		/// <param name="sender">sender object passed from RecordingDone</param>
		/// <param name="e">Record Data which became initialized during recording and a flag which tell is a control for representation exist</param>
		private void oscilloscopeRecorder_RecordDataInitialized(object sender, OscilloscopeRecorder.RecordDataInitializedEventArgs e)
		{
			// The new data store is subscribed to dirty and property changes. Both handlers find
			// the recording by searching the list items, which is why the item is added further
			// down in this method.
			OscilloscopeDataStore		dataStore		= new OscilloscopeDataStore(e.Data);
			dataStore.Data.DirtyChanged							+= new EventHandler(OsciControl_DirtyChanged);
			dataStore.PropertiesChanged							+= new EventHandler<OscilloscopeDataStore.OsciPropertyChangedEventArgs>(OsciControl_PropertiesChanged);

			tabcontrolOsci.SuspendLayout();
			// ShowRecording false records into the list only, without a tab. OpenRecentRecording
			// can later open it, creating a Fixed tab while it is still Recording.
			if (e.ShowRecording)
			{
				PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope		osciControl		= CreateOsciControlInstance();
				// The tab is created Fixed while acquisition runs, which keeps save, print and
				// export disabled for it; RecordingDone clears Fixed.
				CreateOsciTabPage(osciControl, true);

				osciControl.DataStore								= dataStore;
				// Built from the control, unlike the headless case below, which is built from the
				// data store alone.
				currentRecording									= new RecentOsciRecording(osciControl);
			}
			else
			{
				currentRecording									= new RecentOsciRecording(dataStore);
			}

			// Recording state shows the recording icon and excludes the entry from saving, removal
			// and the command selection until RecordingDone.
			currentRecording.State									= RecentOsciRecordingState.Recording;
			AddRecentRecordingToListview(currentRecording);
			// Layout resumes with an immediate layout pass, so the control has its final size
			// before the zoom below.
			tabcontrolOsci.ResumeLayout(true);

			// Zoom 1:1 shall be performed after resume layout! Otherwise data may become cutted!
			if (currentRecording.AssignedOsciControl != null)
			{
				// Zoom 1:1 depends on the laid-out control size, so it must follow ResumeLayout.
				currentRecording.AssignedOsciControl.ZoomManager.Zoom1to1();
			}
		}


		/// <summary>
		/// Recording process is done
		/// </summary>
		/// <param name="sender">sender object passed from RecordingDone</param>
		/// <param name="e">Flag that indicates if recording is done successfully or not</param>
		private void oscilloscopeRecorder_RecordingDone(object sender, OscilloscopeRecorder.RecordingDoneEventArgs e)
		{
			// Guards against a RecordingDone without a preceding RecordDataInitialized, or a
			// second one after currentRecording was cleared.
			if (currentRecording != null)
			{
				if (currentRecording.AssignedOsciControl != null)
				{
					// Vertical autoscaling and data analysis run only now that the acquisition is
					// complete; OpenRecentRecording skips analysis for recordings still in
					// Recording state.
					currentRecording.AssignedOsciControl.ZoomManager.PerformVerticalAutoscaling();
					currentRecording.AssignedOsciControl.AnalyzeData();
					(currentRecording.AssignedOsciControl.Parent as AdvancedTabPageBase).Fixed = false;

					// do update the new recording directly, if it is the selected tab page!
					if (tabcontrolOsci.SelectedTabPage == currentRecording.AssignedOsciControl.Parent)
						TabcontrolOsci_SelectedTabPageChanged(this, new TabPageEventArgs(tabcontrolOsci.SelectedTabPage));
				}

				// Every finished recording starts out Modified, that is unsaved, so Close asks
				// before discarding it.
				currentRecording.State								= RecentOsciRecordingState.Modified;
				UpdateRecentRecordingsListview(currentRecording);

				// Cleared so a later RecordingDone cannot change this recording again.
				currentRecording									= null;
			}
		}
		#endregion


		#region Class Events
		/// <summary>
		/// Osci control that is assigned to recording instance changed dirty state. Update
		/// list of recent recordings to sign user the modified state of a recording.
		/// </summary>
		/// <param name="sender">Object that is sender of event</param>
		/// <param name="e">Event parameters</param>
		private void OsciControl_DirtyChanged(object sender, EventArgs e)
		{
			// find recording which changed dirty state and update list
			foreach(ListViewItem item in listviewRecentRecordings.Items)
			{
				// sender is the data object raising DirtyChanged, so it is compared with each
				// recording's OsciDataStore.Data and not with the store itself.
				if ((item.Tag as RecentOsciRecording).OsciDataStore.Data == sender)
				{
					RecentOsciRecording		recording					= (item.Tag as RecentOsciRecording);
					// Only None and Modified switch into each other. A recording in Recording
					// state keeps its icon whatever dirty state its data reports.
					if (recording.OsciDataStore.Data.IsDirty)
					{
						if (recording.State == RecentOsciRecordingState.None)
						{
							recording.State							= RecentOsciRecordingState.Modified;
							UpdateRecentRecordingsListview(recording);
						}
					}
					else
					{
						if (recording.State == RecentOsciRecordingState.Modified)
						{
							recording.State							= RecentOsciRecordingState.None;
							UpdateRecentRecordingsListview(recording);
						}
					}
					// Stops at the first matching item; the failure below is reached only when no
					// list item owns the sender.
					return;
				}
			}

			DbC.Fail(this, "Could not resolve an instance of osci control to work with.");
		}


		/// <summary>
		/// Osci control that is assigned to recording instance changed one of its properties. Update
		/// list of recent recordings to sign user the changed properties of a recording.
		/// </summary>
		/// <param name="sender">Sender oscilloscope data store</param>
		/// <param name="e">Event parameters</param>
		private void OsciControl_PropertiesChanged(object sender, OscilloscopeDataStore.OsciPropertyChangedEventArgs e)
		{
			// find recording which changed property and update list
			foreach(ListViewItem item in listviewRecentRecordings.Items)
			{
				// Here sender is the data store itself. Any property change refreshes that row's
				// texts and its tab caption.
				if ((item.Tag as RecentOsciRecording).OsciDataStore == sender)
				{
					RecentOsciRecording		recording					= (item.Tag as RecentOsciRecording);
					UpdateRecentRecordingsListview(recording);
					return;
				}
			}

			DbC.Fail(this, "Could not resolve an instance of osci control to work with.");
		}


		/// <summary>
		/// A TabPage of the TabControl is selected
		/// </summary>
		private void TabcontrolOsci_SelectedTabPageChanged(object sender, TabPageEventArgs e)
		{
			// update save commands
			bool			needUpdate			= false;
			// Tabs marked Fixed, such as recordings still in progress, disable export, page setup
			// and print. Any other page enables them.
			bool			state				= !e.TabPage.Fixed;
			// The three flags always change together, so comparing one of them is enough to detect
			// a change.
			if (imageExportEnabled != state)
			{
				imageExportEnabled				= state;
				pageSetupEnabled				= state;
				printEnabled					= state;
				needUpdate						= true;
			}
			// Saving is also allowed on the settings page while the Recent Recordings list has a
			// finished recording selected.
			if (saveFileEnabled != (state || IsRecentRecordingSelected))
			{
				saveFileEnabled					= state || IsRecentRecordingSelected;
				needUpdate						= true;
			}
			// The event is raised at most once, even when both groups of flags changed.
			if (needUpdate)
			{
				OnFunctionStateChanged(EventArgs.Empty);
			}
		}


		/// <summary>
		/// A tab page was removed.
		/// </summary>
		private void TabcontrolOsci_TabPageRemoved(object sender, TabPageEventArgs e)
		{
			// Cleanup the Oscilloscope control that is associated with the processtab that
			// is about to be removed.
			RecentOsciRecording		recording		= GetRecording(e.TabPage);
			// The page is mapped to its recording through the list items, so the item must still
			// be in the list when a tab is removed.
			DbC.Assert(this, recording != null, "Could not resolve an instance of osci control to work with.");
			// Undoes the registration made in CreateOsciControlInstance before the control is
			// reset and released.
			tooltipProxy.UnregisterTooltipClient(recording.AssignedOsciControl);
			recording.AssignedOsciControl.Reset();
			// Only the display control is released; the list item and the recording remain and can
			// be opened again.
			recording.AssignedOsciControl								= null;
		}


		/// <summary>
		/// A TabPage of the settings TabControl is selected
		/// </summary>
		private void TabcontrolSettings_SelectedTabPageChanged(object sender, TabPageEventArgs e)
		{
			// IsRecentRecordingSelected depends on which inner page is shown, so switching inner
			// pages recomputes the flags as if the settings page had just been selected.
			TabcontrolOsci_SelectedTabPageChanged(this, new TabPageEventArgs(tabpageSettings));
		}


		/// <summary>
		/// Event handler that opens the selected recent recording.
		/// </summary>
		/// <param name="sender">Click sender.</param>
		/// <param name="e">Click parameters.</param>
		private void ButtonOpenRecentRecording_Click(object sender, System.EventArgs e)
		{						
			// get all selected items of the recent recordings list
			foreach (ListViewItem recordingItem in listviewRecentRecordings.SelectedItems)
			{
				// Each selected recording is opened or its tab is selected. Each call changes the
				// selected tab, so the last one processed ends up shown.
				OpenRecentRecording(recordingItem.Tag as RecentOsciRecording);
			}
		}


		/// <summary>
		/// Event handler that removes the selected recent recording.
		/// </summary>
		/// <param name="sender">Click sender.</param>
		/// <param name="e">Click parameters.</param>
		private void ButtonRemoveRecentRecording_Click(object sender, System.EventArgs e)
		{
			// Removal happens only in RemoveRecentRecording after the user answers Yes; the
			// default button is No.
			InteractionManager.ShowFdtMessageBoxSure(new LocalizedString("OscilloscopeGui.Strings", "RemoveSelectedRecordings.SafetyRequest.Caption", "b1d0979e-2592-45f8-a871-36ba390093bf", "Remove recordings", "Caption of Question-Messagebox shown when the user clicked the button RemoveRecordings"),
				new LocalizedString("OscilloscopeGui.Strings", "RemoveSelectedRecordings.SafetyRequest.Text", "e923ec56-8f23-4e03-a1e8-e6631a9dfe7a", "Are you sure you want to remove selected recordings?\r\nThis action can not be undone.", "Text shown inside Question-Messagebox which is shown when the user clicked the button RemoveRecordings"),
				MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, new DialogClosedEventHandler(RemoveRecentRecording));
		}


		/// <summary>
		/// Event handler that removes the selected recent recording.
		/// </summary>
		/// <param name="sender">Click sender.</param>
		/// <param name="e">Click parameters.</param>
		private void RemoveRecentRecording(object sender, DialogClosedEventArgs e)
		{
			// Any answer other than Yes leaves the list and the tabs unchanged.
			if (e.DialogResult == DialogResult.Yes)
			{
				// get all selected items of the recent recordings list
				listviewRecentRecordings.BeginUpdate();
				// Walks backwards so that RemoveAt does not shift items that have not been visited
				// yet.
				for(int i = listviewRecentRecordings.Items.Count - 1; i >= 0; i--)
				{
					if(listviewRecentRecordings.Items[i].Selected)
					{
						// Entries still in Recording state are skipped, even when selected.
						RecentOsciRecording		recording	= listviewRecentRecordings.Items[i].Tag as RecentOsciRecording;
						
						// do not delete any recording that is running
						if (recording.State != RecentOsciRecordingState.Recording)
						{
							// Unsubscribes so that later events from the removed store do not
							// reach handlers that could no longer find its list item.
							recording.OsciDataStore.Data.DirtyChanged					-= new EventHandler(OsciControl_DirtyChanged);
							recording.OsciDataStore.PropertiesChanged					-= new EventHandler<OscilloscopeDataStore.OsciPropertyChangedEventArgs>(OsciControl_PropertiesChanged);
							if (recording.AssignedTabPage != null)
							{
								// The tab is removed while the item is still in the list, so
								// TabcontrolOsci_TabPageRemoved can still resolve the recording
								// through GetRecording.
								tabcontrolOsci.TabPages.Remove(recording.AssignedTabPage);
							}
							// Removing by index is safe here because the loop runs backwards.
							listviewRecentRecordings.Items.RemoveAt(i);
						}
					}
				}
				listviewRecentRecordings.EndUpdate();

				// Refreshes the button states and the count in the tab caption after the removals.
				UpdateRecentRecordsListviewCommands();
			}
		}


		/// <summary>
		/// Event handler that removes all recent recordings.
		/// </summary>
		/// <param name="sender">Click sender.</param>
		/// <param name="e">Click parameters.</param>
		private void ButtonRemoveAllRecordings_Click(object sender, System.EventArgs e)
		{
			InteractionManager.ShowFdtMessageBoxSure(new LocalizedString("OscilloscopeGui.Strings", "RemoveAllRecordings.SafetyRequest.Caption", "904d1cd3-6cc9-4aa4-b3ae-008ed03fdde0", "Remove all recordings", "Caption of Question-Messagebox shown when the user clicked the button RemoveAllRecordings"),
				new LocalizedString("OscilloscopeGui.Strings", "RemoveAllRecordings.SafetyRequest.Text", "4a47278f-ec6e-4775-998e-f2cd05b40f06", "Are you sure you want to remove all recordings?\r\nThis action can not be undone.", "Text shown inside Question-Messagebox which is shown when the user clicked the button RemoveAllRecordings"),
				MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, new DialogClosedEventHandler(RemoveAllRecordings));
		}


		/// <summary>
		/// Event handler that removes all recent recordings.
		/// </summary>
		/// <param name="sender">Click sender.</param>
		/// <param name="e">Click parameters.</param>
		private void RemoveAllRecordings(object sender, DialogClosedEventArgs e)
		{
			if (e.DialogResult == DialogResult.Yes)
			{
				// get all selected items of the recent recordings list
				listviewRecentRecordings.BeginUpdate();
				// Selects every item and then reuses the selected-items removal, so recordings in
				// progress survive here too.
				foreach(ListViewItem item in listviewRecentRecordings.Items)
				{
					item.Selected = true;
				}
				// The same dialog arguments are passed on, so the Yes check in
				// RemoveRecentRecording passes again.
				RemoveRecentRecording(sender, e);
				listviewRecentRecordings.EndUpdate();
			}
		}


		/// <summary>
		/// Event handler that saves all recent recordings to single files.
		/// </summary>
		/// <param name="sender">Click sender.</param>
		/// <param name="e">Click parameters.</param>
		private void ButtonBulkSaveRecordings_Click(object sender, System.EventArgs e)
		{
			// get all selected items of the recent recordings list
			ArrayList		recordingsToSave	= GetCurrentRecordings();

			// show file save dialog for remaining recordings
			if (recordingsToSave.Count > 0)
			{
				// true puts all selected finished recordings through one dialog and saves each
				// under a date-prefixed file name.
				SaveRecordingsAs(recordingsToSave, true);
			}
		}


		/// <summary>
		/// User capabilities have changed, update the visibility of several GUI elements based on the new
		/// capabilities.
		/// 
		/// Visibility of GUI elements based on capabilities:
		/// Feature does not exist  - feature is hidden and not accessible in this installation of the application
		/// Feature disabled - feature is grayed and cannot be accessed by the user
		/// Feature Status visible - feature can be accessed and be seen by the user
		/// Feature Status editable - feature can be accessed and adapted by the user
		/// </summary>
		/// <param name="sender">Event sender. Will be this context control</param>
		/// <param name="e">Event parameters containing old and new user capabilities.</param>
		private void InformationManager_UserCapabilitiesChanged(object sender, UserCapabilitiesChangedEventArgs e)
		{
			// Only the Admin capability shows the bulk-save button; any other value hides it.
			buttonBulkSaveRecordings.Visible						= e.UserCapabilities == EUserCapabilities.Admin;
		}


		/// <summary>
		/// Update of visibility of picture that is shown left next to parameter error result string
		/// </summary>
		/// <param name="sender">event sender (typically message area object)</param>
		/// <param name="e">parameter-less event</param>
		private void LabelErrorResult_VisibleChanged(object sender, System.EventArgs e)
		{
			// The icon appears only while the label reports its parameter visible and the label
			// has a value, keeping the icon in step with the error text.
			pictureboxErrorResult.Visible							= labelErrorResult.ParameterVisible && labelErrorResult.Value != null;
		}


		/// <summary>
		/// Event handler that is raised whenever the selection of recent recording items has changed.
		/// </summary>
		/// <param name="sender">Event raiser (the recent recordings listview).</param>
		/// <param name="e">Event parameters.</param>
		private void ListviewRecentRecordings_SelectionChanged(object sender, System.EventArgs e)
		{
			// update save commands
			if (saveFileEnabled != (!tabcontrolOsci.SelectedTabPage.Fixed || IsRecentRecordingSelected))
			{
				// Uses the same rule as TabcontrolOsci_SelectedTabPageChanged: a non-Fixed active
				// tab or a finished recording selected in the list.
				saveFileEnabled								= !tabcontrolOsci.SelectedTabPage.Fixed || IsRecentRecordingSelected;
				OnFunctionStateChanged(EventArgs.Empty);
			}
		}


		/// <summary>
		/// Event handler that is raised whenever a key is pressed.
		/// </summary>
		/// <param name="sender">Event raiser (the recent recordings listview).</param>
		/// <param name="e">Event parameters.</param>
		private void ListviewRecentRecordings_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// process <ctrl>+<a> for selecting all recordings
			if (e.KeyData == (System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control))
			{
				// Only exactly Control+A matches KeyData; Control+Shift+A and other modifier
				// combinations do nothing.
				foreach (ListViewItem item in listviewRecentRecordings.Items)
				{
					// Selecting items one by one raises the list's selection handling, which
					// recomputes the save flag.
					item.Selected = true;
				}
			}
		}

		#endregion


		#region Protected methods to handle enabling / disabling of tool bar buttons and menu items
		/// <summary>
		/// called whenever a save, copy, paste, ... etc feature is enabled / disabled
		/// </summary>
		/// <param name="e">unused - only for designer view</param>
		protected virtual void OnFunctionStateChanged(System.EventArgs e)
		{
			// The bulk-save button follows saveFileEnabled before any subscriber is told about the
			// change.
			buttonBulkSaveRecordings.Enabled	= saveFileEnabled;
			if (FunctionStateChanged != null)
			{
				FunctionStateChanged(this, e);
			}
		}
		#endregion


		#region Publics to support a derived usage of this control
		/// <summary>
		/// Returns type of control that is assigned to process tab as real managed osci control for simple
		/// replacement by derived oscilloscope control.
		/// </summary>
		/// <returns>Type of control that shall be used instead of default PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope.</returns>
		protected virtual System.Type GetOsciControlType()
		{
			// A derived control may return another type. It must derive from Oscilloscope and have
			// a constructor taking the localization object, because CreateOsciControlInstance
			// builds it with Activator and an as-cast.
			return typeof(PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope);
		}
		#endregion


		#region Privates to support creation / execution / initialization
		/// <summary>
		/// Create a configured Oscilloscope control instance.
		/// </summary>
		/// <returns>Configured Oscilloscope control.</returns>
		private PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope CreateOsciControlInstance()
		{
			// Requires OnInitialize to have run, since the localization object is created there.
			DbC.Require(this, osciLocalization != null, "Resources for osci are not available yet");

			// create osci control
			System.Type							osciType		= GetOsciControlType();
			// The as-cast yields null for a type that is not an Oscilloscope, and the next line
			// rejects that.
			PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope osciControl = Activator.CreateInstance(osciType, new Object[]{osciLocalization}) as PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope;
			DbC.RequireParameterNotNull(this, osciControl);

			osciControl.Dock										= DockStyle.Fill;
			osciControl.Enabled										= false;
			// Every created control gets a 10 by 8 division grid.
			osciControl.DisplayData.HorizontalDivisions				= 10;
			osciControl.DisplayData.VerticalDivisions				= 8;

			// Registered for every created control; TabcontrolOsci_TabPageRemoved unregisters it
			// when its tab closes.
			tooltipProxy.RegisterTooltipClient(osciControl);

			return osciControl;
		}


		/// <summary>
		/// Create a tab page for the given osci control..
		/// </summary>
		/// <param name="tabFixed">Whether the created tab is fixed or not.</param>
		/// <param name="osciControl">Oscilloscope control that shall part of the created tab page.</param>
		/// <returns>The created tab page.</returns>
		private AdvancedTabPage CreateOsciTabPage(PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope osciControl, bool tabFixed)
		{
			AdvancedTabPage					tabPage			= new AdvancedTabPage();
			tabPage.Controls.Add(osciControl);
			tabPage.Fixed									= tabFixed;
			// Left empty here; UpdateRecentRecordingsListview later sets the caption from the
			// recording's TabTitle.
			tabPage.Text									= "";

			tabcontrolOsci.TabPages.Add(tabPage);
			// The new tab becomes the selected one, which is what GetCurrentRecording and the zoom
			// calls after it rely on.
			tabcontrolOsci.SelectedTabPage					= tabPage;
			
			return tabPage;
		}


		/// <summary>
		/// Gets the currently selected recording.
		/// </summary>
		/// <returns>Currently selected recording</returns>
		protected RecentOsciRecording GetCurrentRecording()
		{
			// Returns null for pages without a recording, such as the settings page or the spacer.
			return GetRecording(tabcontrolOsci.SelectedTabPage);
		}


		/// <summary>
		/// Gets all current recordings. Either these are the selected recordings in the Recen Recordings list 
		/// or the recording that is assigned to the currently active processtab.
		/// </summary>
		/// <returns>ArrayList of recordings that shall be worked with</returns>
		protected ArrayList GetCurrentRecordings()
		{
			ArrayList		recordings		= new ArrayList();

			// The list selection takes precedence, but only while the Recent Recordings page is
			// shown and a finished recording is selected.
			if (IsRecentRecordingSelected)
			{
				// retrieve all selected recordings from Recent Recordings list
				foreach(ListViewItem item in listviewRecentRecordings.SelectedItems)
				{
					if ((item.Tag as RecentOsciRecording).State != RecentOsciRecordingState.Recording)
					{
						// Recordings still in Recording state are left out, so they are never
						// passed to the save routines.
						recordings.Add(item.Tag);
					}
				}
			}
			else 
			if (!tabcontrolOsci.SelectedTabPage.Fixed)
			{
				// get recording that is assigned to currently active osci control
				recordings.Add(GetCurrentRecording());
			}
			
			// Empty when neither case applies, for example on the New Recording page;
			// SaveRecordings asserts against that.
			return recordings;
		}


		/// <summary>
		/// Gets the recording for the given recording tabpage.
		/// </summary>
		/// <param name="recordingTabpage">Tabpage the searched recording is assigned to.</param>
		/// <returns>Founded recording or null if recording does not exist yet for given tabpage.</returns>
		private RecentOsciRecording GetRecording(AdvancedTabPageBase recordingTabpage)
		{
			foreach(ListViewItem item in listviewRecentRecordings.Items)
			{
				// Linear search that returns the first item whose recording is assigned to the
				// page.
				if ((item.Tag as RecentOsciRecording).AssignedTabPage == recordingTabpage)
					return (item.Tag as RecentOsciRecording);
			}

			return null;
		}


		/// <summary>
		/// Adds a recording to the list with recent recordings.
		/// </summary>
		/// <param name="recording">Recording which shall be added to list.</param>
		private void AddRecentRecordingToListview(RecentOsciRecording recording)
		{
			// add file as recent file to recent file list
			ListViewItem		targetItem							= new ListViewItem(new string[] {"", "", ""});
			// Created with three empty texts so that SubItems 0 to 2 exist before
			// UpdateRecentRecordingsListview fills file, date and description.
			targetItem.Tag											= recording;
			listviewRecentRecordings.Items.Add(targetItem);

			// Update list
			UpdateRecentRecordingsListview(recording);

			// update state of recent recording commands
			UpdateRecentRecordsListviewCommands();
		}


		/// <summary>
		/// Opens the selected recent recording if not already opened. If recording is already opened then
		/// switch to corresponding tab.
		/// </summary>
		/// <param name="recentRecording">The recent recording which shall be opened.</param>
		private void OpenRecentRecording(RecentOsciRecording recentRecording)
		{
			// switch to corresponding tab page if recording is already opened
			if (recentRecording.AssignedTabPage != null)
			{
				// An already opened recording only gets its tab selected; no second control is
				// created for it.
				tabcontrolOsci.SelectedTabPage					= recentRecording.AssignedTabPage;
				return;
			}

			// otherwhile create a new Oscilloscope control and initialize it based on xml data in saved recording
			if (recentRecording.OsciDataStore != null)
			{
				PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope		osciControl			= CreateOsciControlInstance();
				osciControl.DataStore								= recentRecording.OsciDataStore;
				// Analysis is skipped while acquisition runs; RecordingDone analyzes the data once
				// the recording completes.
				if (recentRecording.State != RecentOsciRecordingState.Recording)
				{
					osciControl.AnalyzeData();
				}

				recentRecording.AssignedOsciControl					= osciControl;

				tabcontrolOsci.SuspendLayout();
				// The tab is Fixed while the recording is still running, which keeps save, print
				// and export off for it.
				CreateOsciTabPage(osciControl, recentRecording.State == RecentOsciRecordingState.Recording);
				// Refreshes this row and sets the new tab's image and caption from the recording's
				// state and TabTitle.
				UpdateRecentRecordingsListview(recentRecording);
				tabcontrolOsci.ResumeLayout(true);
				// Zoom 1:1 shall be performed after resume layout! Otherwise data may become cutted!
				osciControl.ZoomManager.Zoom1to1();

				return;
			}

			// Reached only for an entry with neither an open tab nor a data store.
			DbC.Fail(this, "Invalid Recent Recording entry! Either 'assignedOsciControl' member or 'xmlData' member must be assigned.");
		}


		/// <summary>
		/// Updates the recent recordings list. Should be invoked if the state of a recording changed, to get a
		/// visible update of the state icon into the recent recordings list.
		/// </summary>
		public void UpdateRecentRecordingsListview(RecentOsciRecording recording)
		{		
			foreach(ListViewItem item in listviewRecentRecordings.Items)
			{
				// null refreshes every row; otherwise only the row holding this recording is
				// updated, and the loop breaks after it.
				if (recording == null || item.Tag == recording)
				{
					RecentOsciRecording		rowRecording					= item.Tag as RecentOsciRecording;

					// update state image
					switch(rowRecording.State)
					{
						// Indexes 0 and 1 refer to the images added in OnInitialize; -1 shows no
						// state image.
						case RecentOsciRecordingState.Modified:		item.StateImageIndex	= 0;	break;
						case RecentOsciRecordingState.Recording:	item.StateImageIndex	= 1;	break;
						default:									item.StateImageIndex	= -1;	break;
					}

					// update File, Date, Description columns for Recent Recordings listview item
					if (rowRecording.FileName != null && rowRecording.FileName.Length > 0)		item.SubItems[0].Text	= Path.GetFileName(rowRecording.FileName);
					else													item.SubItems[0].Text	= "-";
					// Shows the record date's short date and long time joined by a space, both
					// formatted by the current culture.
					item.SubItems[1].Text								= rowRecording.RecordDate.ToShortDateString() + " " + rowRecording.RecordDate.ToLongTimeString();
					item.SubItems[2].Text								= rowRecording.Description;

					// update tab page items of recording
					if (rowRecording.AssignedTabPage != null)
					{
						switch (rowRecording.State)
						{
							case RecentOsciRecordingState.Recording:	rowRecording.AssignedTabPage.Image		= recordingTabImage;	break;
							case RecentOsciRecordingState.Modified:		rowRecording.AssignedTabPage.Image		= modifiedTabImage;		break;
							default:									rowRecording.AssignedTabPage.Image		= null;					break;
						}

						// The tab caption is refreshed on every update, so property changes show
						// on the tab as well as in the list.
						rowRecording.AssignedTabPage.Text						= rowRecording.TabTitle;
					}

					if (recording != null)					break;
				}
				
			}
		}


		/// <summary>
		/// Enables the recent recordings commands when needed. They are disabled if nothing is in the
		/// recent recordings list.
		/// </summary>
		private void UpdateRecentRecordsListviewCommands()
		{
			// All three buttons follow whether the list has any item, regardless of what is
			// selected.
			bool					enableRecentRecordActions			= listviewRecentRecordings.Items.Count > 0;
			buttonOpenRecentRecording.Enabled							= enableRecentRecordActions;
			buttonRemoveRecentRecording.Enabled							= enableRecentRecordActions;
			buttonRemoveAllRecordings.Enabled							= enableRecentRecordActions;

			// For example, 2 items with the suffix "Items" give "2 Items".
			tabpageRecentRecordings.AdditionalTabText					= string.Format("{0} {1}", listviewRecentRecordings.Items.Count, recentRecordingsCountTabCardString);

		}


		/// <summary>
		/// Returns whether at least one saved recording is selected in Recent Recordings List
		/// </summary>
		private bool IsRecentRecordingSelected
		{
			get
			{
				// All three must hold: settings page active, Recent Recordings page shown, and a
				// non-empty selection.
				if (tabcontrolOsci.SelectedTabPage == tabpageSettings && tabcontrolSettings.SelectedTabPage == tabpageRecentRecordings && listviewRecentRecordings.SelectedItems.Count > 0)
				{
					foreach(ListViewItem item in listviewRecentRecordings.SelectedItems)
					{
						// A selection made only of recordings still in progress gives false.
						if ((item.Tag as RecentOsciRecording).State != RecentOsciRecordingState.Recording)
						{
							return true;
						}
					}
				}

				return false;
			}
		}


		/// <summary>
		/// Opens the osci record to display it on a new page. The user gets an info about the opening status on the
		/// status line.
		/// </summary>
		/// <param name="sender">File dialog that invoked this open operation</param>
		/// <param name="e">Parameters of open operation.</param>
		private void OpenDialogClosed(object sender, CommonDialogClosedEventArgs e)
		{
			// Cancelling the dialog does nothing.
			if (e.DialogResult == DialogResult.OK)
			{
				// check if file is already opened
				bool			fileAlreadyOpened					= false;
				foreach(ListViewItem item in listviewRecentRecordings.Items)
				{
					// Paths are compared as exact strings, so the same file reached through a
					// different spelling of the path is loaded as a new recording.
					if ((item.Tag as RecentOsciRecording).FileName == dialogOpenFile.FileName)
					{
						OpenRecentRecording(item.Tag as RecentOsciRecording);
						fileAlreadyOpened							= true;
						break;
					}
				}
				
				// load file as new file otherwhile
				if (!fileAlreadyOpened)
				{
					PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData osciRecord				= null;
					// Both reading the XML and building the data object can throw; either failure
					// is logged, shown to the user, and ends the method without adding anything.
					try
					{
						XmlDocument									xmlDocument		= new XmlDocument();
						xmlDocument.Load(dialogOpenFile.FileName);
						osciRecord									= new PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData(xmlDocument);
					}
					catch(Exception ex)
					{
						Log.Warn(this, "Exception in OpenDialogClosed", ex);
						InteractionManager.ShowFdtMessageBox(new LocalizedString("OscilloscopeGui.Strings", "OpenOscilloscopeFile.OpenError.Title", "cc16eac5-5f78-41ef-b3a5-856dcc86cd0c", "Error opening oscilloscope file", "Title of messagebox that is shown when the opening of a user defined oscilloscop data file fails"),
							new LocalizedString("OscilloscopeGui.Strings", "OpenOscilloscopeFile.OpenError.Message", "00000000-0003-0000-0025-000000000002", "Loading of the specified oscilloscope data file fails with message: {0}", "Message of messagebox that is shown when the opening of a user defined oscilloscop data file fails (replaces 00000000-0003-0000-000F-000000000001)", ex.Message), null);
						return;
					}
					
					PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope		osciControl			= CreateOsciControlInstance();
					// Wired to the same handlers as a recorder-created store, so dirty and
					// property changes of the opened file update its row.
					osciControl.DataStore						= new OscilloscopeDataStore(osciRecord);
					osciControl.DataStore.Data.DirtyChanged		+= new EventHandler(OsciControl_DirtyChanged);
					osciControl.DataStore.PropertiesChanged		+= new EventHandler<OscilloscopeDataStore.OsciPropertyChangedEventArgs>(OsciControl_PropertiesChanged);
					// Data loaded from a file is complete, so it is analyzed straight away.
					osciControl.AnalyzeData();

					RecentOsciRecording							recording		= new RecentOsciRecording(osciControl);
					// Setting the file name lets SaveRecordings save the recording silently later
					// and lets this method recognize the file when it is opened again.
					recording.FileName							= dialogOpenFile.FileName;
					
					tabcontrolOsci.SuspendLayout();
					// Loaded files get a non-Fixed tab, so save, print and export are available at
					// once.
					CreateOsciTabPage(osciControl, false);
					AddRecentRecordingToListview(recording);
					// Zoom 1:1 must come after this call so the control has its laid-out size.
					tabcontrolOsci.ResumeLayout();				
					// Zoom 1:1 shall be performed after resume layout! Otherwise data may become cutted!
					osciControl.ZoomManager.Zoom1to1();
				}
			}
		}


		/// <summary>
		/// Saving process, open save dialog
		/// </summary>
		protected virtual void SaveRecordingsAs(ArrayList recordings, bool bulkSave)
		{
			// Both preconditions apply: saving must be enabled, and at least one recording must be
			// passed.
			DbC.Require(this, saveFileEnabled, "SaveRecordingsAs shall not be called while SaveFileEnabled is false");
			DbC.Assert(this, recordings.Count > 0, "No recordings passed to save!");
			// The list is kept, not copied, and SaveDialogClosed consumes it from the front.
			recordingsSaveList												= recordings;
			recordingsSaveBulk												= bulkSave;

			string		title		= "Save Recordings";
			if (!bulkSave)
			{
				// In single mode the title names the first queued recording through its TabTitle.
				title									= base.ResourceManager.GetString("Adm2Controls.Strings", "Oscilloscope.FileSaveDialog.Title", "b3a8144b-e57c-4b29-9a17-2839d77e70ee", "Save Recording '{0}'", "Title of the file save dialog that saves an osci data file. The placeholder {0} stands for the title of the currently saved file.", (recordingsSaveList[0] as RecentOsciRecording).TabTitle);
			}
				
			// Prefills the dialog with the first recording's existing file name, so Save As offers
			// its current location.
			dialogSaveOsciXmlFile.FileName									= (recordingsSaveList[0] as RecentOsciRecording).FileName;
			dialogSaveOsciXmlFile.Title										= title;
			// Control returns immediately; the writing happens in SaveDialogClosed.
			InteractionManager.ShowCommonDialog(dialogSaveOsciXmlFile, new CommonDialogClosedEventHandler(SaveDialogClosed));
		}
		
		
		/// <summary>
		/// Update title tab page according to new chosen file name
		/// </summary>
		/// <param name="sender">Save dialog sender</param>
		/// <param name="e">Closed dialog arguments</param>
		private void SaveDialogClosed(object sender, CommonDialogClosedEventArgs e)
		{
			if (e.DialogResult == DialogResult.OK)
			{
				bool											doSaveAs					= true;
				// Rejects a name already used by another list entry, though the first queued
				// recording may keep its own name.
				foreach(ListViewItem item in listviewRecentRecordings.Items)
				{
					if ((item.Tag as RecentOsciRecording).FileName == dialogSaveOsciXmlFile.FileName &&
						item.Tag != recordingsSaveList[0])
					{
						doSaveAs								= false;
						InteractionManager.ShowFdtMessageBox(new LocalizedString("OscilloscopeGui.Strings", "SaveOscilloscopeFile.SaveError.Title", "b9841e0d-4b71-4f19-bdce-cf3d5e86fdd8", "Error saving oscilloscope file", "Title of messagebox that is shown when the saving of a user defined oscilloscop data file fails"),
							new LocalizedString("OscilloscopeGui.Strings", "SaveOscilloscopeFile.SaveErrorOpenedFile.Message", "00000000-0003-0000-0025-000000000003", "Saving of the oscilloscope data file fails because the specified file is already opened in another tab.", "shown when the user tries to save a recording under a filename of another recording that is currently opened (replaces 00000000-0003-0000-000F-000000000006)"), null);
					}
				}

				// After a conflict nothing is saved and the queue is not advanced; only the list
				// refresh below runs.
				if (doSaveAs)
				{
					if (recordingsSaveBulk)
					{
						foreach(RecentOsciRecording recording in recordingsSaveList)
						{
							// In bulk mode every file goes into the chosen folder, named as the
							// record date and time (year-month-day hour-minute-second, joined by
							// dashes), a space, and the chosen name.
							string			dir			= Path.GetDirectoryName(dialogSaveOsciXmlFile.FileName);
							string			fileName	= Path.GetFileName(dialogSaveOsciXmlFile.FileName);
							string			targetFile	= Path.Combine(dir, recording.RecordDate.ToString("yyyy'-'MM'-'dd' 'HH'-'mm'-'ss") + " " + fileName);
							int				index		= 1;
							// While the candidate exists on disk, an increasing index suffix
							// starting at 1 is tried, so existing files are not overwritten.
							while(File.Exists(targetFile))
							{
								targetFile				= Path.Combine(dir, recording.RecordDate.ToString("yyyy'-'MM'-'dd' 'HH'-'mm'-'ss") + " " + fileName + " " + index.ToString());
								index++;
							}

							SaveRecording(recording, targetFile);
						}
					}
					else
					{
						// Single mode saves the head of the queue under the chosen name and then
						// removes it.
						SaveRecording(recordingsSaveList[0] as RecentOsciRecording, dialogSaveOsciXmlFile.FileName);

						recordingsSaveList.RemoveAt(0);
						if (recordingsSaveList.Count > 0)
						{
							dialogSaveOsciXmlFile.Title				= base.ResourceManager.GetString("Adm2Controls.Strings", "Oscillocope.FileSaveDialog.Title", "8c0a0dc3-7ed6-4f77-8536-84541ccf0200", "Save Recording '{0}'", "Title of the file save dialog that saves an osci data file. The placeholder {0} stands for the title of the currently saved file.", (recordingsSaveList[0] as RecentOsciRecording).TabTitle);
							// Shows the dialog again for the next queued recording; the return
							// skips the refresh until the last one is handled.
							InteractionManager.ShowCommonDialog(dialogSaveOsciXmlFile, new CommonDialogClosedEventHandler(SaveDialogClosed));
							return;
						}
					}
				}

				// Refreshes every row once the queue is finished or a save was refused.
				UpdateRecentRecordingsListview(null);
			}
		}

		/// <summary>
		/// Saves the file to the selected location and in the chosen format.
		/// </summary>
		protected virtual void SaveRecording(RecentOsciRecording recording, string filename)
		{
			DbC.Assert(this, saveFileEnabled, "SaveRecording shall not be called while SaveFileEnabled is false");
			DbC.Assert(this, recording.OsciDataStore != null, "Passed recording contains no data.");
			// A recording still in progress must never reach this method; GetCurrentRecordings
			// already filters those out.
			DbC.Assert(this, recording.State != RecentOsciRecordingState.Recording, "Can not save recording which is currently in progress.");

			// save the xml file
			try
			{
				// The data is serialized to XML and written to the given path, overwriting any
				// file already there.
				XmlDocument			xmlDoc	= recording.OsciDataStore.Data.SaveToXml();
				xmlDoc.Save(filename);
				
				// The dirty state is reset only after a successful write. Its DirtyChanged
				// notification moves a Modified recording back to None.
				recording.OsciDataStore.Data.ResetDirtyState();
				// On failure neither the file name nor the dirty state changes, so the recording
				// stays marked as unsaved.
				recording.FileName		= filename;
			}
			catch(Exception ex)
			{
				Log.Warn(this, "Exception in SaveRecording", ex);

				InteractionManager.ShowFdtMessageBox(new LocalizedString("OscilloscopeGui.Strings", "SaveOscilloscopeFile.SaveError.Title", "8ec5cd63-5adc-4dd2-8742-dd3d11c0a77d", "Error saving oscilloscope file", "Title of messagebox that is shown when the saving of a user defined oscilloscop data file fails"),
					new LocalizedString("OscilloscopeGui.Strings", "SaveOscilloscopeFile.SaveError.Message", "00000000-0003-0000-0025-000000000004", "Saving of the oscilloscope data file fails with message: {0}", "Message of messagebox that is shown when the saving of a user defined oscilloscop data file fails (replaces 00000000-0003-0000-000F-000000000003)", ex.Message), null);
			}
		}


		/// <summary>
		/// Handles the print request of the print dialog.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			// Prints the recording of the tab that is selected when the page is rendered.
			RecentOsciRecording				recording			= GetCurrentRecording();
			DbC.Assert(this, recording != null, "Could not resolve an instance of osci control to work with.");

			recording.AssignedOsciControl.Print(e, OscilloscopeElement.BothChannels, 300, 300);
			
			// currently only 1 page is supported
			e.HasMorePages	= false;
		}
		
		
		/// <summary>
		/// Printing process, open print dialog
		/// </summary>
		private void PrintDialogClosed(object sender, CommonDialogClosedEventArgs e)
		{
			// Print the image
			if (e.DialogResult == DialogResult.OK) 
			{
				try
				{
					// A print failure is only logged; unlike save and export, no message box is
					// shown.
					printDocument.Print();
				}
				catch (Exception ex)
				{
					Log.Warn(this, "Exception in PrintDialogClosed", ex);
				}
			}  
		}
		

		/// <summary>
		/// Exporting process, open export dialog
		/// </summary>
		private void ExportDialogClosed(object sender, CommonDialogClosedEventArgs e)
		{
			// Save the image
			if (e.DialogResult == DialogResult.OK)
			{
				RecentOsciRecording				recording		= GetCurrentRecording();
				DbC.Assert(this, recording != null, "Could not resolve an instance of osci control to work with.");

				try
				{
					// Renders both channels at Size.Empty with a null theme argument; the bitmap
					// is disposed after saving.
					Bitmap				bitmap		= recording.AssignedOsciControl.CreateImage(Size.Empty, PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeElement.BothChannels, null);
					// FilterIndex follows the order of the filter items set in OnInitialize: 1
					// PNG, 2 JPEG, 3 GIF, 4 BMP.
					switch(dialogExportImage.FilterIndex)
					{
						case 1:		bitmap.Save(dialogExportImage.FileName, System.Drawing.Imaging.ImageFormat.Png);	break;
						case 2:		bitmap.Save(dialogExportImage.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);	break;
						case 3:		bitmap.Save(dialogExportImage.FileName, System.Drawing.Imaging.ImageFormat.Gif);	break;
						case 4:		bitmap.Save(dialogExportImage.FileName, System.Drawing.Imaging.ImageFormat.Bmp);	break;
					}
					bitmap.Dispose();
				}
				catch (Exception ex)
				{
					Log.Warn(this, "Exception in ExportDialogClosed", ex);

					InteractionManager.ShowFdtMessageBox(new LocalizedString("OscilloscopeGui.Strings", "ExportImageFile.SaveError.Title", "40b1bb4f-0076-4ef1-aca6-e6963b78aa84", "Error saving image file", "Title of messagebox that is shown when the saving of an oscilloscop image fails"),
						new LocalizedString("OscilloscopeGui.Strings", "ExportImageFile.SaveError.Message", "00000000-0003-0000-0025-000000000005", "Saving image file fails with message: {0}", "Message of messagebox that is shown when the saving of an oscilloscop image file fails (replaces 00000000-0003-0000-000F-000000000004)", ex.Message), null);
				}
			}
		}
		

		/// <summary>
		/// Closing application.
		/// </summary>
		private void CloseOsci(object sender, DialogClosedEventArgs e)
		{
			// The delegate is set only by Close when it postponed closing, so this runs only after
			// that question.
			DbC.RequireMemberNotNull(this, closeResultDelegate);
			// Passes true only for Yes; No reports false to the delayed-close caller.
			closeResultDelegate(e.DialogResult == DialogResult.Yes);
		}
		#endregion
	}
}
