/*
 * Hosts the online view of the FDH-1: a tab control with overview, monitoring, device signal
 * level, devices, statistics and oscilloscope pages. One observer follows two values, the current
 * segment UUID and the address filter flag. It is subscribed in the constructor, handed to the
 * data access manager when the GUI manager initializes and released when the GUI manager releases.
 * The segment UUID decides whether the overview shows diagnostic messages and which segment a
 * finished oscilloscope recording is stored under. Recordings reach the database through the host
 * callbacks that RegisterIHostFormCallbacks supplies, and the filter flag shows or hides the
 * address filter notice on two pages.
 */
namespace Briririx.Fdh1.Gui.Online
{
    using System;
    using System.IO;
    using System.Xml;

    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.Localization;
    using BrinoLin.Services.Application.DataAccess;

    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.MessageArea;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;

    using Briririx.Adm.Controls.Monitoring;
    using Briririx.Adm.Controls.Oscilloscope;
    using Briririx.Fdh1.Shared;
    using static Briririx.Fdh1.Shared.Database.SqlDatabaseDef.Documents;
    using Briririx.Fdh1.Shared.Interfaces;
    using Briririx.Services;

    using Observer = PrireLin.Frameworks.GUIBase.Observer;

	/// <summary>
	/// Implements IHostFormCallbacksClient so the host can pass in the callbacks that reach the
	/// project database; hostFormCallbacks stays null until RegisterIHostFormCallbacks is called.
	/// </summary>
	public class OnlineGui : BaseForm, IHostFormCallbacksClient
    {
        // ReSharper disable InconsistentNaming
        private enum SubscriptionId
        {
            /// <summary>
            /// These values are the client references passed to AddSubscription and compared in
            /// ObserverOnUpdate, so each subscription needs its own value.
            /// </summary>
            CurrentSegmentUuid = 0,
            PbAddressFilter = 1
        }
        // ReSharper restore InconsistentNaming

        #region Fields

        private IHostFormCallbacks hostFormCallbacks;

        #region Member: dataObserver

        /// <summary>
        /// Created and subscribed in the constructor, added to the data access manager in
        /// GuiManagerOnInitialized and released in GuiManagerOnRelease.
        /// </summary>
        private Observer dataObserver;

        #endregion

        /// <summary>
        /// Guid.Empty until the first segment update arrives. A recording finished before that is
        /// stored with Guid.Empty as its segment.
        /// </summary>
        private Guid currentSegmentUuid = Guid.Empty;

        #endregion

        #region Constructors and Destructors

        public OnlineGui()
        {
            // InitializeComponent must run first, since every control touched below is created
            // there.
            this.InitializeComponent();

            // Hides the base form's toolbars; InitializeComponent also hides the action area
            // panel.
            this.ToolbarsVisible = false;

            // The history columns are removed right after InitializeComponent, before any data
            // arrives, so the devices grid never shows them.
            this.deviceMeasurements.RemoveHistoryColumns();

            // Both address filter notices start hidden. Only an update of the filter flag makes
            // them visible.
            this.messageareaDeviceSignalLevels.Visible = false;
            this.messageareaDevices.Visible = false;

            // note: observer/subscription initialization
            this.dataObserver = new Observer(this);

            // note: important to keep an eye on the order!

            // note: CurrentSegment MUST be the first subscription!
            this.dataObserver.AddSubscription((int)SubscriptionId.CurrentSegmentUuid,
                                              new DataPath("CommInformation.SegmentUuid"));

            // Reference 1 is the flag that shows or hides the two address filter notices.
            this.dataObserver.AddSubscription((int)SubscriptionId.PbAddressFilter,
                                              new DataPath("Snapshot.Segment.H1_PROFIBUS_ADDRESS_FILTER"));

            // The observer is enabled here but receives no data until GuiManagerOnInitialized adds
            // it to the data access manager.
            this.dataObserver.Enabled = true;
            this.dataObserver.Update += this.ObserverOnUpdate;

            this.guiManager.Initialized += this.GuiManagerOnInitialized;
            this.guiManager.Release += this.GuiManagerOnRelease;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The observer is handed to the data access manager only once the GUI manager has
        /// initialized. Unsubscribing first makes sure a repeated Initialized event cannot add the
        /// same observer twice.
        /// </summary>
        private void GuiManagerOnInitialized(object sender, EventArgs eventArgs)
        {
            this.guiManager.Initialized -= this.GuiManagerOnInitialized;
            this.dataAccessManager.AddObserver(this.dataObserver);
        }

        /// <summary>
        /// Releasing the observer stops further updates, so grids do not change their values after
        /// the GUI is released. The handler unsubscribes itself so the release runs once.
        /// </summary>
        private void GuiManagerOnRelease(object sender, EventArgs eventArgs)
        {
            this.guiManager.Release -= this.GuiManagerOnRelease;

            // note: may also contribute to performance, so grids don't change their values afterwards
            this.dataObserver.Release();
        }

        /// <summary>
        /// Containers are handled in the order they arrive. An update that carries references 0 and
        /// 1 runs both branches, and a container with any other reference matches neither branch
        /// and is skipped.
        /// </summary>
        private void ObserverOnUpdate(object sender, ObserverUpdateEventArgs observerUpdateEventArgs)
        {
            // One update can carry several containers. Each is matched by the client reference
            // given to AddSubscription, so the SubscriptionId values must stay unique and must
            // match the registration order in the constructor.
            foreach (DataContainer container in observerUpdateEventArgs.Updates)
            {
                if (container.ClientReference == (int)SubscriptionId.CurrentSegmentUuid)
                {
                    // The as-cast gives null when the value is not a StringValue, and the assert
                    // below reports that case.
                    var uuidParameter = container.Value as StringValue;
                    // The assert documents the expected type. If execution continues past a failed
                    // assert, the next line dereferences null and throws.
                    BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, uuidParameter != null,
                                                                     "Unexpected datatype for 'CurrentSegmentUuid' in observer update!");

                    // An empty or null value is read as Guid.Empty. Any other text that is not a
                    // valid GUID makes the Guid constructor throw inside the observer update.
                    Guid uuid = string.IsNullOrEmpty(uuidParameter.Value) ? Guid.Empty : new Guid(uuidParameter.Value);
                    // The unspecific segment and the empty GUID both count as "no real segment".
                    // For either of them the overview hides its diagnostic messages, and every
                    // other segment shows all of them.
                    if (uuid == Fdh1Const.UnspecificSegmentUuid || uuid == Guid.Empty)
                    {
                        // For example, a UUID equal to Fdh1Const.UnspecificSegmentUuid hides the
                        // messages here but is still stored in currentSegmentUuid below.
                        this.overallQualityStatusOverview.DiagnosticMessages =
                            OverallQualityStatus.VisibleDiagnosticMessages.HideDiagnosticMessages;
                    }
                    else
                    {
                        this.overallQualityStatusOverview.DiagnosticMessages =
                            OverallQualityStatus.VisibleDiagnosticMessages.VisibleAllDiagnosticMessages;
                    }

                    // currentSegmentUuid is the segment that finished oscilloscope recordings are
                    // saved under. It keeps the last value received, which may be Guid.Empty or
                    // the unspecific segment.
                    if (uuid != this.currentSegmentUuid)
                    {
                        this.currentSegmentUuid = uuid;
                    }
                }
                else if (container.ClientReference == (int)SubscriptionId.PbAddressFilter)
                {
                    // Same pattern as the segment branch: a value of another type fails the assert
                    // and then throws on .Value below.
                    var pbAddressFilterParameter = container.Value as BooleanValue;
                    BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, pbAddressFilterParameter != null,
                                                                     "Unexpected datatype for 'PbAddressFilter' in observer update!");

                    // Both message areas follow the address filter flag together. Their notice is
                    // added once in OnResourceManagerProviderInitialization, and only their
                    // visibility changes here.
                    this.messageareaDeviceSignalLevels.Visible = pbAddressFilterParameter.Value;
                    this.messageareaDevices.Visible = pbAddressFilterParameter.Value;
                }
            }
        }

        #region Member: OnResourceManagerProviderInitialization

        /// <summary>
        /// Texts and images that come from the resource manager are assigned here;
        /// InitializeComponent leaves the tab pages and the settings button without text.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            // now resources are available and can be accessed and controls initialized...
            IResourceManager resourceManager = this.resourceManagerProvider.ResourceManager;

            // All six tab captions come from the Fdh1.OnlineGui.Strings table, each under its own
            // key and id.
            this.tabpageOverview.Text = resourceManager.GetString(
                "Fdh1.OnlineGui.Strings",
                "TabPageOverview.Caption",
                "4ee3657d-5278-4ace-a920-738128f2812c",
                "Overview",
                ".");

            this.tabpageMonitoring.Text = resourceManager.GetString(
                "Fdh1.OnlineGui.Strings",
                "TabPageMonitoring.Caption",
                "2e668400-34a7-4c76-8816-736e94e967dd",
                "Monitoring",
                ".");

            this.tabpageDevices.Text = resourceManager.GetString(
                "Fdh1.OnlineGui.Strings",
                "TabPageDevices.Caption",
                "32e8b5b2-f1bc-4273-986e-44f934914c43",
                "Devices",
                ".");

            this.tabpageStatistics.Text = resourceManager.GetString(
                "Fdh1.OnlineGui.Strings",
                "TabPageStatistics.Caption",
                "866bcd57-8bb9-4294-b263-5ab82c9de087",
                "Statistics",
                ".");

            this.tabpageDeviceSignalLevels.Text = resourceManager.GetString(
                "Fdh1.OnlineGui.Strings",
                "TabPageDeviceSignalLevel.Caption",
                "41d5167d-f295-499d-a5ec-748e811a5cee",
                "Device Signal Level",
                ".");

            this.tabpageOscilloscope.Text = resourceManager.GetString(
                "Fdh1.OnlineGui.Strings",
                "TabpageOscilloscope.Caption",
                "5a0f02de-9309-4c23-b89d-4c29263a8d81",
                "Oscilloscope",
                ".");

            // The ellipsis is appended in code, outside the looked-up text, so the resource string
            // holds only the caption: "Change Record Settings" is shown as "Change Record
            // Settings...".
            this.buttonOsciSettings.Text = resourceManager.GetString(
                "Fdh1.OnlineGui.Strings",
                "ButtonOscilloscopeRecordSettings.Caption",
                "e517adeb-4f2a-43b1-be24-7871c91f6855",
                "Change Record Settings",
                ".") + "...";

            // This is the information icon beside the oscilloscope error label;
            // labelErrorResult_VisibleChanged sets its visibility.
            this.pictureboxErrorResult.Image = resourceManager.GetImage(
                "PrireLin.CommonImages",
                "IconStyle.Information",
                "20915c7f-833d-4b40-9ca4-d360990f8e05");

            // A single message template is shared by both message areas, so both show the same
            // caption, text and icon.
            var paAddressFilterInfo =
                new MessageTemplate(
                    resourceManager.GetString(
                        "Fdh1.OnlineGui.Strings",
                        "HintMessagePaAddressFilterActive.Caption",
                        "e89d94a3-dde1-46bb-8035-301a218bb74c",
                        "Address Filter Active",
                        "Caption for info message when PA Address filter active"),
                    resourceManager.GetString(
                        "Fdh1.OnlineGui.Strings",
                        "HintMessagePaAddressFilterActive.Text",
                        "faa90b3d-d27c-4b7b-9024-08605bcd8997",
                        "Only configured field devices are shown.",
                        "Text for info message when PA Address filter active"),
                        MessageLayout.Standard,
                        resourceManager.GetImage(
                            "PrireLin.CommonImages",
                            "IconStyle.Information",
                            "1a7fa667-f5c5-49bd-910a-2ac4a6a203bc"));
            this.messageareaDeviceSignalLevels.Messages.Add(paAddressFilterInfo);
            this.messageareaDevices.Messages.Add(paAddressFilterInfo);
        }

        public void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks)
        {
            // oscilloscopeRecorder_RecordingDone uses the stored callbacks to add finished
            // recordings to the database.
            this.hostFormCallbacks = hostFormCallbacks;

            // The identification area gets the same callbacks, so the host has to call this once
            // before relying on either.
            this.identificationArea.RegisterIHostFormCallbacks(hostFormCallbacks);
        }

        /// <summary>
        /// Raised when the measurements control moves, for example when a control above it in the
        /// monitoring panel changes its height.
        /// </summary>
        private void SegmentMeasurements_LocationChanged(object sender, EventArgs e)
        {
            // The details view is positioned only while it is visible. Its top follows the grid
            // inside the measurements control, and adding the scroll offset (usually 0 or
            // negative) keeps it aligned when the page is scrolled. For example, Top 218 plus
            // offset 30 with the page scrolled by -50 gives 198.
            if (this.segmentDeviceDetailsView.Visible)
            {
                this.segmentDeviceDetailsView.Top = this.segmentMeasurements.Top
                                                    + this.segmentMeasurements.GridTopOffset
                                                    + this.tabpageMonitoring.AutoScrollPosition.Y;
            }
        }

        private void SegmentMeasurements_DetailViewDataPathChanged(object sender, EventArgs e)
        {
            // The detail path is passed on even while the view is hidden, so it is already current
            // when the view becomes visible.
            this.segmentDeviceDetailsView.DetailDataPath = this.segmentMeasurements.DetailViewDataPath;
            // Only a visible view is moved here. While hidden, it keeps its last top until the
            // next location or path change.
            if (this.segmentDeviceDetailsView.Visible)
            {
                // This is the same position formula as in SegmentMeasurements_LocationChanged, so
                // a change to one should be made to both.
                this.segmentDeviceDetailsView.Top = this.segmentMeasurements.Top
                                                    + this.segmentMeasurements.GridTopOffset
                                                    + this.tabpageMonitoring.AutoScrollPosition.Y;
            }
        }

        #endregion

        #endregion

        #region Overrides

        /// <summary>
        /// Disposing the container also disposes the components created with this.components in
        /// InitializeComponent: the oscilloscope data path provider, the DTM function controller
        /// and the oscilloscope recorder.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// components is set at the start of InitializeComponent, so it is null only if the
			// constructor failed before that.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

            base.Dispose(disposing);
		}

        #endregion

        private void buttonOsciSettings_Click(object sender, EventArgs e)
        {
            // A new settings dialog is created for each click and handed to the interaction
            // manager to show.
            this.interactionManager.ShowCustomDialog(new OsciSettingsDialog(), null);
        }

        private void buttonStartOsciRecording_Click(object sender, EventArgs e)
        {
            // The recorder reports back through RecordingStarted and RecordingDone, both wired in
            // InitializeComponent, where this button is also set as the recorder's StartControl.
            this.oscilloscopeRecorder.StartRecording();
        }

        private void oscilloscopeRecorder_RecordingStarted(object sender, OscilloscopeRecorder.RecordingStartedEventArgs e)
        {
            // Only the first recording of a series opens the progress dialog; later recordings in
            // the series reuse it. Values of 0 and 1 both count as the first.
            if (e.CurrentRecording <= 1)
            {
                // The dialog gets the recorder and the start event arguments, and uses the
                // oscilloscope data path provider as its root, the same root as the recorder and
                // the error label.
                var progressDialog = new OsciProgressDialog(this.oscilloscopeRecorder, e)
                {
                    RootPathProvider = this.dataPathProviderOscilloscope,
                    DataPathValid = true,
                };
                this.interactionManager.ShowCustomDialog(progressDialog, null);
            }
        }

        private void oscilloscopeRecorder_RecordingDone(object sender, OscilloscopeRecorder.RecordingDoneEventArgs e)
        {
            // Only a recording that was not cancelled is stored. The recording is saved as XML
            // bytes and added as a document of the segment that was current when the recording
            // finished, named from the record date through the shared default name format.
            if (!e.Canceled)
            {
                // The recording is serialized to XML in memory; ToArray returns all written bytes
                // whatever the stream's position, so no rewind is needed first.
                XmlDocument xmlDoc = e.Data.SaveToXml();
                byte[] osciData;
                using (MemoryStream dataStream = new MemoryStream())
                {
                    xmlDoc.Save(dataStream);
                    osciData = dataStream.ToArray();
                }

                // hostFormCallbacks is set only by RegisterIHostFormCallbacks. If a recording
                // finishes before the host has registered, this line throws a
                // NullReferenceException.
                this.hostFormCallbacks.Database.AddDocument(
                    this.currentSegmentUuid,
                    string.Format(Shared.Database.OscilloscopeRecording.DefaultOscilloscopeRecordingName, e.Data.RecordDate),
                    documentType: Type_Values.Oscilloscope,
                    data: osciData,
                    dateAdded: e.Data.RecordDate,
                    open: e.ShowRecording);
            }
        }

        /// <summary>
        /// Runs only when the label's visibility changes, so a new value arriving while the label
        /// stays visible does not re-run this check.
        /// </summary>
        private void labelErrorResult_VisibleChanged(object sender, EventArgs e)
        {
            // The information icon is shown only while the error label is visible and actually
            // holds a value. Otherwise an empty error result would still display an icon.
            this.pictureboxErrorResult.Visible = this.labelErrorResult.ParameterVisible && this.labelErrorResult.Value != null;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The content panel starts at y 123 and is 442 high, so the hidden action area sits at 123
        /// + 442 = 565. On the monitoring page the quality status spans 8 to 85 and the system
        /// measurements 85 to 218, which puts the segment measurements at 218. The details view
        /// sits at x 600, just right of the 600-wide monitoring panel, and starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabcontrolOnlineParam = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabpageOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.expertDiagnosticsSection = new Briririx.Adm.Controls.Monitoring.ExpertDiagnosticsSection();
            this.overallQualityStatusOverview = new Briririx.Adm.Controls.Monitoring.OverallQualityStatus();
            this.tabpageMonitoring = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.segmentDeviceDetailsView = new Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView();
            this.panelMonitoring = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.segmentMeasurements = new Briririx.Adm.Controls.Monitoring.SegmentMeasurements();
            this.systemMeasurements = new Briririx.Adm.Controls.Monitoring.SystemMeasurements();
            this.overallQualityStatusMonitoring = new Briririx.Adm.Controls.Monitoring.OverallQualityStatus();
            this.tabpageDeviceSignalLevels = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelDeviceSignalLevels = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.deviceSignalLevels = new Briririx.Adm.Controls.Monitoring.DeviceSignalLevels();
            this.messageareaDeviceSignalLevels = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.tabpageDevices = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelDevices = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.deviceMeasurements = new Briririx.Adm.Controls.Monitoring.DeviceMeasurements();
            this.messageareaDevices = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.tabpageStatistics = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.fieldbusStatistics = new Briririx.Fdh1.Gui.Online.FieldbusStatistics();
            this.tabpageOscilloscope = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelOsciActions = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.panelOsciActionStatus = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.pictureboxErrorResult = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
            this.labelErrorResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.dataPathProviderOscilloscope = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent(this.components);
            this.buttonStartOsciRecording = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.buttonOsciSettings = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.oscilloscopeRecordSettingsInfo = new Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsInfo();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.oscilloscopeRecorder = new Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecorder(this.components);
            this.identificationArea = new Briririx.Fdh1.Gui.Online.IdentificationArea();
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolOnlineParam)).BeginInit();
            this.tabcontrolOnlineParam.SuspendLayout();
            this.tabpageOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemOverview)).BeginInit();
            this.panelSystemOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusOverview)).BeginInit();
            this.tabpageMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).BeginInit();
            this.panelMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusMonitoring)).BeginInit();
            this.tabpageDeviceSignalLevels.SuspendLayout();
            this.panelDeviceSignalLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).BeginInit();
            this.tabpageDevices.SuspendLayout();
            this.panelDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).BeginInit();
            this.tabpageStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldbusStatistics)).BeginInit();
            this.tabpageOscilloscope.SuspendLayout();
            this.panelOsciActions.SuspendLayout();
            this.panelOsciActionStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxErrorResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErrorResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderOscilloscope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identificationArea)).BeginInit();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Online;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(927, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationArea);
            this.panelIdentificationArea.Size = new System.Drawing.Size(927, 88);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(838, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.tabcontrolOnlineParam);
            this.panelContent.Location = new System.Drawing.Point(0, 123);
            this.panelContent.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelContent.Size = new System.Drawing.Size(927, 442);
            // 
            // panelActionArea
            // 
            this.panelActionArea.Location = new System.Drawing.Point(0, 565);
            this.panelActionArea.Size = new System.Drawing.Size(927, 48);
            this.panelActionArea.Visible = false;
            // 
            // tabcontrolOnlineParam
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolOnlineParam, true);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageOverview);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageMonitoring);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageDeviceSignalLevels);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageDevices);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageStatistics);
            this.tabcontrolOnlineParam.Controls.Add(this.tabpageOscilloscope);
            this.tabcontrolOnlineParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolOnlineParam.Location = new System.Drawing.Point(0, 8);
            this.tabcontrolOnlineParam.Name = "tabcontrolOnlineParam";
            this.tabcontrolOnlineParam.ShowMenuButton = true;
            this.tabcontrolOnlineParam.Size = new System.Drawing.Size(927, 434);
            this.tabcontrolOnlineParam.TabIndex = 0;
            // 
            // tabpageOverview
            // 
            this.tabpageOverview.AutoScroll = true;
            this.tabpageOverview.Controls.Add(this.panelSystemOverview);
            this.tabpageOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageOverview.Location = new System.Drawing.Point(0, 22);
            this.tabpageOverview.Name = "tabpageOverview";
            this.tabpageOverview.Size = new System.Drawing.Size(927, 412);
            this.tabpageOverview.TabIndex = 1;
            // 
            // panelSystemOverview
            // 
            this.panelSystemOverview.AutoSize = true;
            this.panelSystemOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelSystemOverview.Controls.Add(this.expertDiagnosticsSection);
            this.panelSystemOverview.Controls.Add(this.overallQualityStatusOverview);
            this.panelSystemOverview.Location = new System.Drawing.Point(0, 0);
            this.panelSystemOverview.Name = "panelSystemOverview";
            this.panelSystemOverview.Padding = new System.Windows.Forms.Padding(8);
            this.panelSystemOverview.Size = new System.Drawing.Size(600, 301);
            this.panelSystemOverview.TabIndex = 0;
            // 
            // expertDiagnosticsSection
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertDiagnosticsSection, true);
            this.expertDiagnosticsSection.AutoSize = true;
            this.expertDiagnosticsSection.DataPathValid = true;
            this.expertDiagnosticsSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertDiagnosticsSection.Location = new System.Drawing.Point(8, 85);
            this.guiManager.SetManagedByGuiFramework(this.expertDiagnosticsSection, true);
            this.expertDiagnosticsSection.Name = "expertDiagnosticsSection";
            this.expertDiagnosticsSection.Size = new System.Drawing.Size(584, 208);
            this.expertDiagnosticsSection.TabIndex = 1;
            this.expertDiagnosticsSection.TimestampVisible = false;
            // 
            // overallQualityStatusOverview
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.overallQualityStatusOverview, true);
            this.overallQualityStatusOverview.AutoSize = true;
            this.overallQualityStatusOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment");
            this.overallQualityStatusOverview.DataPathValid = true;
            this.overallQualityStatusOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.overallQualityStatusOverview.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.overallQualityStatusOverview, true);
            this.overallQualityStatusOverview.Name = "overallQualityStatusOverview";
            this.overallQualityStatusOverview.Size = new System.Drawing.Size(584, 77);
            this.overallQualityStatusOverview.TabIndex = 0;
            // 
            // tabpageMonitoring
            // 
            this.tabpageMonitoring.AutoScroll = true;
            this.tabpageMonitoring.Controls.Add(this.segmentDeviceDetailsView);
            this.tabpageMonitoring.Controls.Add(this.panelMonitoring);
            this.tabpageMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageMonitoring.Location = new System.Drawing.Point(0, 0);
            this.tabpageMonitoring.Name = "tabpageMonitoring";
            this.tabpageMonitoring.Size = new System.Drawing.Size(0, 0);
            this.tabpageMonitoring.TabIndex = 2;
            // 
            // segmentDeviceDetailsView
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentDeviceDetailsView, true);
            this.segmentDeviceDetailsView.AutoSize = true;
            this.segmentDeviceDetailsView.DataPathValid = true;
            this.segmentDeviceDetailsView.DetailDataPath = null;
            this.segmentDeviceDetailsView.Location = new System.Drawing.Point(600, 248);
            this.guiManager.SetManagedByGuiFramework(this.segmentDeviceDetailsView, true);
            this.segmentDeviceDetailsView.Name = "segmentDeviceDetailsView";
            this.segmentDeviceDetailsView.Size = new System.Drawing.Size(300, 17);
            this.segmentDeviceDetailsView.TabIndex = 1;
            this.segmentDeviceDetailsView.Visible = false;
            // 
            // panelMonitoring
            // 
            this.panelMonitoring.AutoSize = true;
            this.panelMonitoring.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelMonitoring.Controls.Add(this.segmentMeasurements);
            this.panelMonitoring.Controls.Add(this.systemMeasurements);
            this.panelMonitoring.Controls.Add(this.overallQualityStatusMonitoring);
            this.panelMonitoring.Location = new System.Drawing.Point(0, 0);
            this.panelMonitoring.Name = "panelMonitoring";
            this.panelMonitoring.Padding = new System.Windows.Forms.Padding(8);
            this.panelMonitoring.Size = new System.Drawing.Size(600, 294);
            this.panelMonitoring.TabIndex = 0;
            // 
            // segmentMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentMeasurements, true);
            this.segmentMeasurements.AutoSize = true;
            this.segmentMeasurements.DataPathValid = true;
            this.segmentMeasurements.DisplayMode = Briririx.Adm.Controls.Monitoring.SegmentMeasurements.Mode.Monitoring;
            this.segmentMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentMeasurements.Location = new System.Drawing.Point(8, 218);
            this.guiManager.SetManagedByGuiFramework(this.segmentMeasurements, true);
            this.segmentMeasurements.Name = "segmentMeasurements";
            this.segmentMeasurements.Size = new System.Drawing.Size(584, 68);
            this.segmentMeasurements.TabIndex = 2;
            this.segmentMeasurements.DetailViewDataPathChanged += new System.EventHandler(this.SegmentMeasurements_DetailViewDataPathChanged);
            this.segmentMeasurements.LocationChanged += new System.EventHandler(this.SegmentMeasurements_LocationChanged);
            // 
            // systemMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.systemMeasurements, true);
            this.systemMeasurements.AutoSize = true;
            this.systemMeasurements.DataPathValid = true;
            this.systemMeasurements.DisplayMode = Briririx.Adm.Controls.Monitoring.SystemMeasurements.Mode.Monitoring;
            this.systemMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.systemMeasurements.Location = new System.Drawing.Point(8, 85);
            this.guiManager.SetManagedByGuiFramework(this.systemMeasurements, true);
            this.systemMeasurements.Name = "systemMeasurements";
            this.systemMeasurements.Size = new System.Drawing.Size(584, 133);
            this.systemMeasurements.TabIndex = 1;
            // 
            // overallQualityStatusMonitoring
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.overallQualityStatusMonitoring, true);
            this.overallQualityStatusMonitoring.AutoSize = true;
            this.overallQualityStatusMonitoring.DataPathValid = true;
            this.overallQualityStatusMonitoring.Dock = System.Windows.Forms.DockStyle.Top;
            this.overallQualityStatusMonitoring.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.overallQualityStatusMonitoring, true);
            this.overallQualityStatusMonitoring.Name = "overallQualityStatusMonitoring";
            this.overallQualityStatusMonitoring.Size = new System.Drawing.Size(584, 77);
            this.overallQualityStatusMonitoring.TabIndex = 0;
            // 
            // tabpageDeviceSignalLevels
            // 
            this.tabpageDeviceSignalLevels.AutoScroll = true;
            this.tabpageDeviceSignalLevels.Controls.Add(this.panelDeviceSignalLevels);
            this.tabpageDeviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageDeviceSignalLevels.Location = new System.Drawing.Point(0, 0);
            this.tabpageDeviceSignalLevels.Name = "tabpageDeviceSignalLevels";
            this.tabpageDeviceSignalLevels.Size = new System.Drawing.Size(0, 0);
            this.tabpageDeviceSignalLevels.TabIndex = 3;
            // 
            // panelDeviceSignalLevels
            // 
            this.panelDeviceSignalLevels.AutoSize = true;
            this.panelDeviceSignalLevels.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelDeviceSignalLevels.Controls.Add(this.deviceSignalLevels);
            this.panelDeviceSignalLevels.Controls.Add(this.messageareaDeviceSignalLevels);
            this.panelDeviceSignalLevels.Location = new System.Drawing.Point(0, 0);
            this.panelDeviceSignalLevels.Name = "panelDeviceSignalLevels";
            this.panelDeviceSignalLevels.Padding = new System.Windows.Forms.Padding(8);
            this.panelDeviceSignalLevels.Size = new System.Drawing.Size(750, 129);
            this.panelDeviceSignalLevels.TabIndex = 0;
            // 
            // deviceSignalLevels
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceSignalLevels, true);
            this.deviceSignalLevels.AutoSize = true;
            this.deviceSignalLevels.DataPathValid = true;
            this.deviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceSignalLevels.Location = new System.Drawing.Point(8, 24);
            this.guiManager.SetManagedByGuiFramework(this.deviceSignalLevels, true);
            this.deviceSignalLevels.Name = "deviceSignalLevels";
            this.deviceSignalLevels.NodeTagSelectionVisible = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
            this.deviceSignalLevels.Size = new System.Drawing.Size(734, 97);
            this.deviceSignalLevels.TabIndex = 0;
            // 
            // messageareaDeviceSignalLevels
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaDeviceSignalLevels, true);
            this.messageareaDeviceSignalLevels.AutoSize = true;
            this.messageareaDeviceSignalLevels.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageareaDeviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaDeviceSignalLevels.Location = new System.Drawing.Point(8, 16);
            this.messageareaDeviceSignalLevels.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.messageareaDeviceSignalLevels.Name = "messageareaDeviceSignalLevels";
            this.messageareaDeviceSignalLevels.Size = new System.Drawing.Size(734, 0);
            this.messageareaDeviceSignalLevels.TabIndex = 1;
            // 
            // tabpageDevices
            // 
            this.tabpageDevices.AutoScroll = true;
            this.tabpageDevices.Controls.Add(this.panelDevices);
            this.tabpageDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageDevices.Location = new System.Drawing.Point(0, 0);
            this.tabpageDevices.Name = "tabpageDevices";
            this.tabpageDevices.Size = new System.Drawing.Size(0, 0);
            this.tabpageDevices.TabIndex = 4;
            // 
            // panelDevices
            // 
            this.panelDevices.AutoSize = true;
            this.panelDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelDevices.Controls.Add(this.deviceMeasurements);
            this.panelDevices.Controls.Add(this.messageareaDevices);
            this.panelDevices.Location = new System.Drawing.Point(0, 0);
            this.panelDevices.Name = "panelDevices";
            this.panelDevices.Padding = new System.Windows.Forms.Padding(8);
            this.panelDevices.Size = new System.Drawing.Size(750, 129);
            this.panelDevices.TabIndex = 0;
            // 
            // deviceMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceMeasurements, true);
            this.deviceMeasurements.AutoSize = true;
            this.deviceMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment");
            this.deviceMeasurements.DataPathValid = true;
            this.deviceMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceMeasurements.Location = new System.Drawing.Point(8, 24);
            this.guiManager.SetManagedByGuiFramework(this.deviceMeasurements, true);
            this.deviceMeasurements.Name = "deviceMeasurements";
            this.deviceMeasurements.Size = new System.Drawing.Size(734, 97);
            this.deviceMeasurements.TabIndex = 0;
            // 
            // messageareaDevices
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaDevices, true);
            this.messageareaDevices.AutoSize = true;
            this.messageareaDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageareaDevices.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaDevices.Location = new System.Drawing.Point(8, 16);
            this.messageareaDevices.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.messageareaDevices.Name = "messageareaDevices";
            this.messageareaDevices.Size = new System.Drawing.Size(734, 0);
            this.messageareaDevices.TabIndex = 2;
            // 
            // tabpageStatistics
            // 
            this.tabpageStatistics.AutoScroll = true;
            this.tabpageStatistics.Controls.Add(this.fieldbusStatistics);
            this.tabpageStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageStatistics.Location = new System.Drawing.Point(0, 0);
            this.tabpageStatistics.Name = "tabpageStatistics";
            this.tabpageStatistics.Size = new System.Drawing.Size(0, 0);
            this.tabpageStatistics.TabIndex = 5;
            // 
            // fieldbusStatistics
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.fieldbusStatistics, true);
            this.fieldbusStatistics.AutoSize = true;
            this.fieldbusStatistics.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Segment");
            this.fieldbusStatistics.DataPathValid = true;
            this.fieldbusStatistics.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.fieldbusStatistics, true);
            this.fieldbusStatistics.Name = "fieldbusStatistics";
            this.fieldbusStatistics.Size = new System.Drawing.Size(584, 234);
            this.fieldbusStatistics.TabIndex = 0;
            // 
            // tabpageOscilloscope
            // 
            this.tabpageOscilloscope.AutoScroll = true;
            this.tabpageOscilloscope.Controls.Add(this.panelOsciActions);
            this.tabpageOscilloscope.Controls.Add(this.oscilloscopeRecordSettingsInfo);
            this.tabpageOscilloscope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageOscilloscope.Location = new System.Drawing.Point(0, 22);
            this.tabpageOscilloscope.Name = "tabpageOscilloscope";
            this.tabpageOscilloscope.Size = new System.Drawing.Size(927, 412);
            this.tabpageOscilloscope.TabIndex = 6;
            // 
            // panelOsciActions
            // 
            this.panelOsciActions.AutoSize = true;
            this.panelOsciActions.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOsciActions.Controls.Add(this.panelOsciActionStatus);
            this.panelOsciActions.Controls.Add(this.buttonStartOsciRecording);
            this.panelOsciActions.Controls.Add(this.buttonOsciSettings);
            this.panelOsciActions.Location = new System.Drawing.Point(532, 8);
            this.panelOsciActions.Name = "panelOsciActions";
            this.panelOsciActions.Size = new System.Drawing.Size(200, 60);
            this.panelOsciActions.TabIndex = 7;
            // 
            // panelOsciActionStatus
            // 
            this.panelOsciActionStatus.AutoSize = true;
            this.panelOsciActionStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOsciActionStatus.Controls.Add(this.pictureboxErrorResult);
            this.panelOsciActionStatus.Controls.Add(this.labelErrorResult);
            this.panelOsciActionStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOsciActionStatus.Location = new System.Drawing.Point(0, 44);
            this.panelOsciActionStatus.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelOsciActionStatus.Name = "panelOsciActionStatus";
            this.panelOsciActionStatus.Size = new System.Drawing.Size(200, 16);
            this.panelOsciActionStatus.TabIndex = 7;
            // 
            // pictureboxErrorResult
            // 
            this.pictureboxErrorResult.Location = new System.Drawing.Point(0, 0);
            this.pictureboxErrorResult.Name = "pictureboxErrorResult";
            this.pictureboxErrorResult.Size = new System.Drawing.Size(16, 16);
            this.pictureboxErrorResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureboxErrorResult.TabIndex = 5;
            this.pictureboxErrorResult.TabStop = false;
            this.pictureboxErrorResult.Visible = false;
            // 
            // labelErrorResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelErrorResult, true);
            this.labelErrorResult.AutoSize = true;
            this.labelErrorResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Recording.RecordingErrorMessage");
            this.labelErrorResult.DataPathValid = true;
            this.labelErrorResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelErrorResult.LabelOptions.MultiLine = true;
            this.labelErrorResult.LabelOptions.Size = new System.Drawing.Size(176, 13);
            this.labelErrorResult.LabelSettings.Visible = false;
            this.labelErrorResult.Location = new System.Drawing.Point(24, 0);
            this.guiManager.SetManagedByGuiFramework(this.labelErrorResult, true);
            this.labelErrorResult.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.labelErrorResult.Name = "labelErrorResult";
            this.labelErrorResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.labelErrorResult.RootPathProvider = this.dataPathProviderOscilloscope;
            this.labelErrorResult.Size = new System.Drawing.Size(176, 13);
            this.labelErrorResult.TabIndex = 6;
            this.labelErrorResult.VisibleChanged += new System.EventHandler(this.labelErrorResult_VisibleChanged);
            // 
            // dataPathProviderOscilloscope
            // 
            this.dataPathProviderOscilloscope.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Oscilloscope");
            this.dataPathProviderOscilloscope.DataPathValid = true;
            // 
            // buttonStartOsciRecording
            // 
            this.buttonStartOsciRecording.AutoSize = true;
            this.buttonStartOsciRecording.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonStartOsciRecording.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonStartOsciRecording.Location = new System.Drawing.Point(0, 30);
            this.buttonStartOsciRecording.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.buttonStartOsciRecording.Name = "buttonStartOsciRecording";
            this.buttonStartOsciRecording.Size = new System.Drawing.Size(200, 6);
            this.buttonStartOsciRecording.TabIndex = 2;
            this.buttonStartOsciRecording.UseVisualStyleBackColor = true;
            this.buttonStartOsciRecording.Click += new System.EventHandler(this.buttonStartOsciRecording_Click);
            // 
            // buttonOsciSettings
            // 
            this.buttonOsciSettings.AutoSize = true;
            this.buttonOsciSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonOsciSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonOsciSettings.Location = new System.Drawing.Point(0, 8);
            this.buttonOsciSettings.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.buttonOsciSettings.Name = "buttonOsciSettings";
            this.buttonOsciSettings.Size = new System.Drawing.Size(200, 6);
            this.buttonOsciSettings.TabIndex = 3;
            this.buttonOsciSettings.UseVisualStyleBackColor = true;
            this.buttonOsciSettings.Click += new System.EventHandler(this.buttonOsciSettings_Click);
            // 
            // oscilloscopeRecordSettingsInfo
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.oscilloscopeRecordSettingsInfo, true);
            this.oscilloscopeRecordSettingsInfo.AutoSize = true;
            this.oscilloscopeRecordSettingsInfo.DataPathValid = true;
            this.oscilloscopeRecordSettingsInfo.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.oscilloscopeRecordSettingsInfo, true);
            this.oscilloscopeRecordSettingsInfo.Name = "oscilloscopeRecordSettingsInfo";
            this.oscilloscopeRecordSettingsInfo.RootPathProvider = this.dataPathProviderOscilloscope;
            this.oscilloscopeRecordSettingsInfo.Size = new System.Drawing.Size(500, 200);
            this.oscilloscopeRecordSettingsInfo.TabIndex = 4;
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // oscilloscopeRecorder
            // 
            this.oscilloscopeRecorder.DataPathValid = true;
            this.guiManager.SetManagedByGuiFramework(this.oscilloscopeRecorder, true);
            this.oscilloscopeRecorder.RootPathProvider = this.dataPathProviderOscilloscope;
            this.oscilloscopeRecorder.StartControl = this.buttonStartOsciRecording;
            this.oscilloscopeRecorder.RecordingStarted += new System.EventHandler<Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecorder.RecordingStartedEventArgs>(this.oscilloscopeRecorder_RecordingStarted);
            this.oscilloscopeRecorder.RecordingDone += new System.EventHandler<Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecorder.RecordingDoneEventArgs>(this.oscilloscopeRecorder_RecordingDone);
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
            this.identificationArea.Padding = new System.Windows.Forms.Padding(4);
            this.identificationArea.Size = new System.Drawing.Size(927, 88);
            this.identificationArea.TabIndex = 0;
            // 
            // OnlineGui
            // 
            this.Name = "OnlineGui";
            this.Size = new System.Drawing.Size(927, 636);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolOnlineParam)).EndInit();
            this.tabcontrolOnlineParam.ResumeLayout(false);
            this.tabpageOverview.ResumeLayout(false);
            this.tabpageOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemOverview)).EndInit();
            this.panelSystemOverview.ResumeLayout(false);
            this.panelSystemOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertDiagnosticsSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusOverview)).EndInit();
            this.tabpageMonitoring.ResumeLayout(false);
            this.tabpageMonitoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDeviceDetailsView)).EndInit();
            this.panelMonitoring.ResumeLayout(false);
            this.panelMonitoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overallQualityStatusMonitoring)).EndInit();
            this.tabpageDeviceSignalLevels.ResumeLayout(false);
            this.tabpageDeviceSignalLevels.PerformLayout();
            this.panelDeviceSignalLevels.ResumeLayout(false);
            this.panelDeviceSignalLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSignalLevels)).EndInit();
            this.tabpageDevices.ResumeLayout(false);
            this.tabpageDevices.PerformLayout();
            this.panelDevices.ResumeLayout(false);
            this.panelDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceMeasurements)).EndInit();
            this.tabpageStatistics.ResumeLayout(false);
            this.tabpageStatistics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldbusStatistics)).EndInit();
            this.tabpageOscilloscope.ResumeLayout(false);
            this.tabpageOscilloscope.PerformLayout();
            this.panelOsciActions.ResumeLayout(false);
            this.panelOsciActions.PerformLayout();
            this.panelOsciActionStatus.ResumeLayout(false);
            this.panelOsciActionStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxErrorResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErrorResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathProviderOscilloscope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oscilloscopeRecordSettingsInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identificationArea)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSystemOverview;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageOverview;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageMonitoring;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageStatistics;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabcontrolOnlineParam;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelMonitoring;
        private Briririx.Adm.Controls.Monitoring.SystemMeasurements systemMeasurements;
        private Briririx.Adm.Controls.Monitoring.SegmentMeasurements segmentMeasurements;
        /// <summary>
        /// Starts hidden; the two measurement handlers above compute its top from the segment
        /// measurements' position.
        /// </summary>
        private Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView segmentDeviceDetailsView;
        private FieldbusStatistics fieldbusStatistics;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageDevices;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDevices;
        /// <summary>
        /// Its history columns are removed in the constructor, and messageareaDevices is the notice
        /// area shown above it.
        /// </summary>
        private Briririx.Adm.Controls.Monitoring.DeviceMeasurements deviceMeasurements;
        private Briririx.Adm.Controls.Monitoring.OverallQualityStatus overallQualityStatusMonitoring;
        /// <summary>
        /// Unlike overallQualityStatusMonitoring, this control has its data path set to Segment,
        /// and ObserverOnUpdate switches its diagnostic messages.
        /// </summary>
        private Briririx.Adm.Controls.Monitoring.OverallQualityStatus overallQualityStatusOverview;
        private Briririx.Adm.Controls.Monitoring.ExpertDiagnosticsSection expertDiagnosticsSection;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageDeviceSignalLevels;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDeviceSignalLevels;
        private Briririx.Adm.Controls.Monitoring.DeviceSignalLevels deviceSignalLevels;
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaDeviceSignalLevels;
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaDevices;
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageOscilloscope;
        /// <summary>
        /// Receives the same host callbacks as this form in RegisterIHostFormCallbacks.
        /// </summary>
        private IdentificationArea identificationArea;
        /// <summary>
        /// Its RecordingStarted and RecordingDone events open the progress dialog and store
        /// finished recordings; buttonStartOsciRecording is its start control.
        /// </summary>
        private Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecorder oscilloscopeRecorder;
        /// <summary>
        /// Root provider with the path Oscilloscope. The error label, the record settings info, the
        /// recorder and the progress dialog all resolve against it.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent dataPathProviderOscilloscope;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonStartOsciRecording;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonOsciSettings;
        private Briririx.Adm.Controls.Oscilloscope.OscilloscopeRecordSettingsInfo oscilloscopeRecordSettingsInfo;
        /// <summary>
        /// Starts hidden and is shown only by labelErrorResult_VisibleChanged.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedPictureBox pictureboxErrorResult;
        /// <summary>
        /// Bound to Recording.RecordingErrorMessage with the oscilloscope provider as root; its
        /// VisibleChanged event drives the error icon.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelErrorResult;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelOsciActions;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelOsciActionStatus;
    }
}
