/*
 * Shows the devices on a fieldbus in a grid, shows count-based warnings about extra, missing or
 * inactive devices above it, and lets the user import device tags through a command or by watching
 * the bus in a modal dialog. Five observers subscribe to values under Commissioning.NodeTagging.
 * Initialize hands them to the data manager, and their handlers keep the active-device count, the
 * warning flag and the message area up to date. An import runs from the button click, through a
 * confirmation box, to disabling observers and resetting the grid, then to the command or dialog;
 * its completion callback re-enables the observers and clears the busy state. The constructor
 * builds the grid, OnInitialize loads texts and adapters, and SetMode chooses which columns and
 * sections each display mode shows.
 */
namespace Briririx.Adm.Controls.Commissioning {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.Localization;
    using BrinoLin.Infrastructure.Logging;
    using BrinoLin.Services.Application.DataAccess;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.MessageArea;
    using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
    using PrireLin.Components.GUI.Xceed.Grid;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
    using PrireLin.Frameworks.GUIBase.StandardControls;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
    using PrireLin.Frameworks.GUIBase.AggregationClasses;
    
    using BrinoLin.Infrastructure.DesignByContract;
    using PrireLin.DataTypes;

    /// <summary>
    /// The FieldDeviceTagging class contains controls to display field device tags, to import them from devices and to restart the fieldbus (from gateway) if active monitoring of tags failed.
    /// </summary>
    public partial class FieldDeviceTagging : ManagedControlContainerBase, IManagedDataComponent {
      /// <summary>
      /// This delegate is a one argument method pattern meant for firing events that need to present info on whether or not the NodeTagImport has been activated or deactivated.
      /// </summary>
      /// <param name="active">assign true if import is active, false if not</param>
      public delegate void IsActiveEventHander(bool active);
      /// <summary>
      /// This event is fired any time the value of the active node warnings observer changes.
      /// </summary>
      public event IsActiveEventHander NodeTagImportActive;
      /// <summary>
      /// This event is fired any time the value of the node warnings active emitter changes.
      /// </summary>
      public event IsActiveEventHander NodeWarningsActive;

      /// <summary>
      /// The display modes of this control.
      /// </summary>
      public enum Mode {
        /// <summary>
        /// The values are explicit, and ReviewOnlyLeaveHistory below reuses value 2. Every check
        /// and switch branch written for ZenraFen therefore also handles ReviewOnlyLeaveHistory.
        /// </summary>
        AdmProfibus = 0,
        AdmFF = 1,
        ZenraFen = 2,
        Fdh1Profibus = 3,
        Fdh1FF = 4,
        /// <summary>The ZenraFen commissioning's review of the tags (as ZenraFen).</summary>
        ReviewOnlyLeaveHistory = ZenraFen,
      }

      /// <summary>
      /// Used both as the field initializer of _mode and in the DefaultValue attribute on
      /// DisplayMode, so the designer treats this mode as the default.
      /// </summary>
      private const Mode DefaultMode = Mode.AdmFF;
      /// <summary>
      /// Starting width of the tag, ID and type columns. SetMode also uses it as the minimum tag
      /// column width in the FF and ZenraFen modes.
      /// </summary>
      private const int DefaultTagColumnSize = 175;

      /// <summary>
      /// Both managers are stored by IManagedDataComponent.Initialize and set to null in Release.
      /// The import button, the dialog callbacks and the enable-communication command all use them,
      /// so they only work between those two calls.
      /// </summary>
      private IInteractionManager _interactionManager;
      private IDataManager _dataManager;

      // Private duplicates of Property values.
      private Mode _mode = DefaultMode;
      /// <summary>
      /// Written only by NodesActiveObserverUpdate and starts at 0. Until the first update arrives,
      /// the import button therefore shows the "no active devices" box instead of starting an
      /// import.
      /// </summary>
      private int _nodesActiveCount;
      /// <summary>
      /// Mirror of the NodeWarningsActive data value. IgnoreActiveNodeWarnings uses it to decide
      /// whether to run its command.
      /// </summary>
      private bool _nodeWarningsActive;
      /// <summary>
      /// True only when the master-enabled observer holds a value and that value is true. A missing
      /// value counts as disabled.
      /// </summary>
      private bool _masterEnabled;

      // A dictionary containing a map from a node address to a node tag grid row.
      private Dictionary<byte, Xceed.Grid.DataRow> _knownNodeIndices = new Dictionary<byte, Xceed.Grid.DataRow>();
      // Kept alive, used to avoid creating new grid rows
      private readonly List<Xceed.Grid.DataRow> _cachedKnownNodeRows = new List<Xceed.Grid.DataRow>();

      // Adapters and Observers
      private CommandAdapter _ceoReadFieldDeviceTags;
      /// <summary>
      /// Created and registered in OnInitialize. The read command is started from the import dialog
      /// flow; the ignore command is run by IgnoreActiveNodeWarnings.
      /// </summary>
      private CommandAdapter _ceoIgnoreActiveNodeWarnings;
      /// <summary>
      /// Created with the control, but only wired to its data path in OnInitialize. SetMode marks
      /// its data path valid only in the Fdh1 modes, so only those modes observe the master-enabled
      /// state.
      /// </summary>
      private readonly BooleanAdapter _internalMasterEnabledObserver = new BooleanAdapter();

      // Messages
      private MessageTemplate _messageNodesAdditional;
      /// <summary>
      /// These templates are built once in OnInitialize and the same instances are added to and
      /// removed from the message area. The Contains checks in the handlers work because of this,
      /// and they keep each message from appearing twice.
      /// </summary>
      private MessageTemplate _messageNodesMissing;
      private MessageTemplate _messageNodesNotActive;
      private MessageTemplate _messageEnableCommunication;

      // Text resources
      private LocalizedString _errorMsgFieldbusMonitoringTitel;
      /// <summary>
      /// Shared title and text for both failure paths: a failed read command and an aborted
      /// bus-monitoring dialog.
      /// </summary>
      private LocalizedString _errorMsgFieldbusMonitoringText;
      /// <summary>
      /// Built once in the constructor and shown again for every bus-monitoring import.
      /// </summary>
      private readonly FieldbusMonitoringDialog _fieldbusMonitoringDialog;
      /// <summary>
      /// Each observer subscribes to a single path below Commissioning.NodeTagging. They are
      /// created in the constructor and attached to the data manager in Initialize. The
      /// full-data-path handler and the import flow switch them on and off, and Release releases
      /// them.
      /// </summary>
      private readonly Observer _nodesActiveObserver;
      private readonly Observer _nodesAdditionalObserver;
      private readonly Observer _nodesMissingObserver;
      private readonly Observer _taggingNodeWarningsActiveObserver;
      private readonly Observer _knownNodesObserver;
      private int _knownNodesUpdateRevision;
      /// <summary>
      /// The six grid columns are created in CreateFieldDeviceTagsGrid, titled in
      /// InitializeFieldDeviceTagsGrid, and shown or hidden by SetMode.
      /// </summary>
      private CodiaColumn _columnDeviceIsLas;
      private CodiaColumn _columnFieldDeviceAddress;
      private CodiaColumn _columnFieldDeviceState;
      private CodiaColumn _columnFieldDeviceTag;
      private CodiaColumn _columnFieldDeviceId;
      private CodiaColumn _columnFieldDeviceType;

      #region Constructor

      /// <summary>
      /// Standard constructor.
      /// </summary>
      public FieldDeviceTagging() {
        // This call must come first, because the grid that CreateFieldDeviceTagsGrid fills is
        // instantiated here.
        InitializeComponent();

        // Each observer gets its own update handler. The handler walks e.Updates and reacts only
        // to entries whose value changed.
        _knownNodesObserver = new Observer(this);
        _knownNodesObserver.Update += KnownNodesObserverUpdate;
        _knownNodesObserver.AddSubscription(0,
                                            new PrireLin.Frameworks.GUIBase.DataPath(
                                              "Commissioning.NodeTagging.KnownNodesIndexList"));

        _nodesAdditionalObserver = new Observer(this);
        _nodesAdditionalObserver.Update += NodesAdditionalObserverUpdate;
        _nodesAdditionalObserver.AddSubscription(0,
                                                 new PrireLin.Frameworks.GUIBase.DataPath(
                                                   "Commissioning.NodeTagging.NodesAdditional"));

        _nodesMissingObserver = new Observer(this);
        _nodesMissingObserver.Update += NodesMissingObserverUpdate;
        _nodesMissingObserver.AddSubscription(0,
                                              new PrireLin.Frameworks.GUIBase.DataPath(
                                                "Commissioning.NodeTagging.NodesMissing"));

        _nodesActiveObserver = new Observer(this);
        _nodesActiveObserver.Update += NodesActiveObserverUpdate;
        _nodesActiveObserver.AddSubscription(0,
                                             new PrireLin.Frameworks.GUIBase.DataPath(
                                               "Commissioning.NodeTagging.NodesActive"));

        _taggingNodeWarningsActiveObserver = new Observer(this);
        _taggingNodeWarningsActiveObserver.Update += TaggingNodeWarningsActiveObserverUpdate;
        _taggingNodeWarningsActiveObserver.AddSubscription(0,
                                                           new PrireLin.Frameworks.GUIBase.DataPath(
                                                             "Commissioning.NodeTagging.NodeWarningsActive"));

        // The dialog is built here rather than in OnInitialize so that it exists, as a readonly
        // field, before any import can start.
        _fieldbusMonitoringDialog = new FieldbusMonitoringDialog();

        // adding columns in constructor results in a nicer designer setup view.
        CreateFieldDeviceTagsGrid();
      }

      #endregion

      #region Overrides

      /// <summary>
      /// Adast standard OnInitialize method. 
      /// </summary>
      protected override void OnInitialize() {
        // The base class runs first, so ResourceManager and ControlManager are available for the
        // steps below.
        base.OnInitialize();

        // Texts
        // Grid
        IResourceManager rm = ResourceManager;
        // These localized header captions and the button text replace the fixed texts that
        // InitializeComponent assigns.
        parameterSectionFieldDeviceTags.HeaderCaption.Text = rm.GetString("Commissioning.Strings",
                                                                          "WizardSegmentPage1.ParameterSection.FieldDeviceTags",
                                                                          "458a3fb5-f704-4f56-a67e-348e28c4a9c3",
                                                                          "Field Device Tags", "Parameter Section Title");
        parameterSectionFieldDeviceTagImport.HeaderCaption.Text = rm.GetString("Commissioning.Strings",
                                                                               "WizardSegmentPage1.ParameterSection.FieldDeviceTagImport",
                                                                               "8e6652e3-85cc-4628-936b-2a57fe7d3fd5",
                                                                               "Field Device Tag Import",
                                                                               "Parameter Section Title");
        advancedButtonImportTags.Text = rm.GetString("Commissioning.Strings",
                                                     "WizardSegmentPage1.ImportFieldDeviceTags",
                                                     "c5378c4f-a50b-4310-bb15-400550d8bc7c", "Import Tags",
                                                     "Import field device tags button title");
        string messageText = rm.GetString("Commissioning.Strings",
                                          "WizardSegmentPage1.NodesAdditional",
                                          "315dbb57-af35-4be4-97a3-78b43bc16085",
                                          "Field Device(s) are active but not in the imported Tag List!",
                                          "Node Warning: Additional Node(s) present");
        Bitmap messageImage = rm.GetImage("DataTypes.Images", "NodeTag.Status.Additional",
                                          "a9293a62-577c-4343-b39b-d32aea0e51d5");
        // The first slot is left empty. The observer handlers later fill it through Caption with
        // the current count, so a count of 3 shows "3" beside this text.
        _messageNodesAdditional = new MessageTemplate("", messageText, messageImage);

        messageText = rm.GetString("Commissioning.Strings",
                                   "WizardSegmentPage1.NodesMissing",
                                   "bfa1a2e7-edb6-4eb5-91e9-bc5dddac6b9a",
                                   "Field Device(s) are not active but in the imported Tag List!",
                                   "Node Warning: Node(s) missing");
        messageImage = rm.GetImage("DataTypes.Images", "NodeTag.Status.Missing",
                                   "4d47b014-3c60-429b-bc39-bf4fca358a48");
        _messageNodesMissing = new MessageTemplate("", messageText, messageImage);

        messageImage = rm.GetImage("DataTypes.Images", "Snapshot.QualityOos",
                                   "0a24a154-3253-4c43-8f2e-ba8ce2144513");
        messageText = rm.GetString("Commissioning.Strings",
                                   "WizardSegmentPage1.NodesNotActive",
                                   "f66ed3be-8cdb-4c48-8c94-4d02b3371a04",
                                   "No active Field Devices detected!",
                                   "Node Warning: No active Field Devices detected");
        // Unlike the count messages, the text goes into the first slot, and no handler changes it
        // later, because this message carries no number.
        _messageNodesNotActive = new MessageTemplate(messageText, "", messageImage);

        messageImage = rm.GetImage("Resources.PrireLin.CommonImages", "IconStyle.Information",
                                   "424ab37f-0493-42f8-b1f1-1a582d59c04d");

        // A text-only message whose single command link writes EnableCommunication when clicked.
        // The link is drawn in regular style and underlined while hot.
        _messageEnableCommunication = new MessageTemplate("", "", messageImage);
        _messageEnableCommunication.Layout = MessageLayout.TextOnly;
        _messageEnableCommunication.CommandStyle = FontStyle.Regular;
        _messageEnableCommunication.CommandStyleHot = FontStyle.Underline;
        _messageEnableCommunication.Commands.Add(new MessageCommand(
                                                   rm.GetString("Commissioning.Strings",
                                                                "FieldDeviceTagging.EnableCommunication",
                                                                "f00851e3-dd5f-4ec7-ab10-33aba180b695",
                                                                "Enable fieldbus communication to read field device information",
                                                                "Caption used for the shortcut to enable active FDH-1 communication in field device tagging control."),
                                                 CommandEnableCommunicationCheckExecute));

        // Dialogs
        _errorMsgFieldbusMonitoringTitel =
          new LocalizedString("Commissioning.Strings", "ErrorMessage.FieldbusMonitoring.Title",
                              "6b061881-7da6-4ed5-914d-e2d2853d4203", "Fieldbus Monitoring",
                              "Title for the messagebox that is shown, when an error occurred while attempting to monitor fieldbus tags.");
        // Loaded as LocalizedString objects rather than plain strings because they are passed
        // directly to ShowFdtErrorMessage when an import fails.
        _errorMsgFieldbusMonitoringText =
          new LocalizedString("Commissioning.Strings", "ErrorMessage.FieldbusMonitoring.Text",
                              "00000000-0003-0000-0025-000000000021",
                              "An error occurred while attempting to monitor fieldbus tags!",
                              "Text for the messagebox that is shown, when an error occurred while attempting to monitor fieldbus tags.");

        // Images for indications of activity
        apngPictureBoxNodeTagImportActive.Image =
          new APNG(
            new MemoryStream(
              (byte[]) rm.GetObject("PrireLin.CommonImages", "Progress.SpinnerAnimation.16px",
                                    "c83baab1-cc54-4e43-ab87-6418f9420bad")));

        // ceo
        _ceoReadFieldDeviceTags = new CommandAdapter(
          new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.NodeTagging.ReadFieldDeviceTags"), this);
        // Registering the adapter with the control manager puts it under the same management as
        // the designer controls, alongside the adapters registered below.
        ControlManager.RegisterManageableControl(_ceoReadFieldDeviceTags);

        // Run only through IgnoreActiveNodeWarnings, and only when warnings are flagged as active.
        _ceoIgnoreActiveNodeWarnings =
          new CommandAdapter(
            new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.NodeTagging.IgnoreActiveNodeWarnings"),
            this);
        ControlManager.RegisterManageableControl(_ceoIgnoreActiveNodeWarnings);

        // internale master enabled observer
        _internalMasterEnabledObserver.ControlType = ParameterControlType.InformationParameter;
        // Only the path is set here. Whether it counts as valid is decided by SetMode for the
        // current display mode.
        _internalMasterEnabledObserver.DataPath =
          new PrireLin.Frameworks.GUIBase.DataPath("$.Information.InternalMasterEnabled");
        // Every value change recomputes _masterEnabled and re-evaluates the enable-communication
        // message.
        _internalMasterEnabledObserver.ValueChanged += InternalMasterEnabledObserverValueChanged;
        ControlManager.RegisterManageableControl(_internalMasterEnabledObserver);

        // this method must bee called after adapters are set, so all adapters are available
        InitializeFieldDeviceTagsGrid();

        // Re-applies the current mode now that the master-enabled observer has its data path and
        // the column titles exist. DisplayMode may have been set before this point, for example by
        // the designer.
        SetMode(_mode);
      }

      /// <summary>
      /// Link handler of the enable-communication message. It writes an Execute command value to
      /// $.Management.EnableCommunication through the data manager, so it needs Initialize to have
      /// run.
      /// </summary>
      private void CommandEnableCommunicationCheckExecute(object sender, EventArgs e) {
        _dataManager.Write(815,
                           new PrireLin.Frameworks.GUIBase.DataPath("$.Management.EnableCommunication"),
                           new CommandValue(ECommandState.Execute));
      }

      #endregion

      #region IManagedDataComponent Members

      /// <summary>
      /// Keeps the managers for later use and attaches the five observers. Only after this do the
      /// observer handlers receive updates.
      /// </summary>
      void IManagedDataComponent.Initialize(IDataManager dataManager,
                                            IInteractionManager interactionManager,
                                            IInformationManager informationManager,
                                            IResourceManager resourceManager) {
        _interactionManager = interactionManager;
        _dataManager = dataManager;
        _dataManager.AddObserver(_knownNodesObserver);
        _dataManager.AddObserver(_nodesAdditionalObserver);
        _dataManager.AddObserver(_nodesMissingObserver);
        _dataManager.AddObserver(_nodesActiveObserver);
        _dataManager.AddObserver(_taggingNodeWarningsActiveObserver);
      }

      /// <summary>
      /// Releases all five observers and drops the managers. After this, the handlers that use the
      /// managers need a new Initialize before they can work.
      /// </summary>
      void IManagedDataComponent.Release(ReleaseReason reason) {
        _knownNodesObserver.Release();
        _nodesAdditionalObserver.Release();
        _nodesMissingObserver.Release();
        _nodesActiveObserver.Release();
        _taggingNodeWarningsActiveObserver.Release();
        _dataManager = null;
        _interactionManager = null;
      }

      #endregion

      #region Event handlers

      /// <summary>
      /// Whenever the section's resolved path changes, the visible rows go back to the cache. The
      /// grid and all five observers are then enabled only if the new path is valid, so the data is
      /// read again against the new path.
      /// </summary>
      private void ParameterSectionFieldDeviceTagsFullDataPathChanged(object sender, DataPathChangedEventArgs e) {
        ResetNodeGrid(gridFieldDeviceTags, _cachedKnownNodeRows, _knownNodeIndices);

        gridFieldDeviceTags.Enabled = e.DataPathValid;

        _knownNodesObserver.Enabled = e.DataPathValid;
        _nodesAdditionalObserver.Enabled = e.DataPathValid;
        _nodesMissingObserver.Enabled = e.DataPathValid;
        _nodesActiveObserver.Enabled = e.DataPathValid;
        _taggingNodeWarningsActiveObserver.Enabled = e.DataPathValid;
      }

      #region grid

      /// <summary>
      /// Called from the constructor. BeginInit and EndInit group the column setup. Each column
      /// binds to a field name that is resolved relative to a row's NodeTag path.
      /// </summary>
      private void CreateFieldDeviceTagsGrid() {
        gridFieldDeviceTags.BeginInit();

        // The LAS and state columns use the image cell data type; the other four use text.
        _columnDeviceIsLas = new CodiaColumn("DeviceIsLAS", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter.ColumnDataType);
        _columnDeviceIsLas.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IsLAS");
        _columnDeviceIsLas.DataPathValid = true;
        _columnDeviceIsLas.Width = 30;

        // AddressColumn
        _columnFieldDeviceAddress =
          new CodiaColumn("Address", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
        _columnFieldDeviceAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Address");
        _columnFieldDeviceAddress.DataPathValid = true;
        _columnFieldDeviceAddress.Width = 35;
        // Ascending sort keeps rows in address order, whatever order rows are added or reused in.
        _columnFieldDeviceAddress.SortDirection = Xceed.Grid.SortDirection.Ascending;

        // TagErrorColumn
        _columnFieldDeviceState =
          new CodiaColumn("State", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter.ColumnDataType);
        _columnFieldDeviceState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TagState");
        _columnFieldDeviceState.DataPathValid = true;
        _columnFieldDeviceState.Width = 30; // Fixed to image size.

        // TagColumn
        _columnFieldDeviceTag = new CodiaColumn("Tag", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
        _columnFieldDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTag");
        _columnFieldDeviceTag.DataPathValid = true;
        // The tag, ID and type columns all start at the shared default width.
        _columnFieldDeviceTag.Width = DefaultTagColumnSize;

        // IdColumn
        _columnFieldDeviceId = new CodiaColumn("Id", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
        _columnFieldDeviceId.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceId");
        _columnFieldDeviceId.DataPathValid = true;
        _columnFieldDeviceId.Width = DefaultTagColumnSize;

        // TypeColumn
        _columnFieldDeviceType =
          new CodiaColumn("Type", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
        _columnFieldDeviceType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceType");
        _columnFieldDeviceType.DataPathValid = true;
        _columnFieldDeviceType.Width = DefaultTagColumnSize;

        gridFieldDeviceTags.AddColumns(_columnDeviceIsLas, _columnFieldDeviceAddress, _columnFieldDeviceState,
                                       _columnFieldDeviceTag, _columnFieldDeviceId, _columnFieldDeviceType);

        // The status column takes the leftover width, with a minimum of 20. SetMode checks that an
        // autosize column exists, and always hands autosizing back to this status column.
        gridFieldDeviceTags.DataPathValid = true;
        gridFieldDeviceTags.StatusColumnVisible = true;
        gridFieldDeviceTags.InnerGridControl.AutoSizeColumn = gridFieldDeviceTags.StatusColumn;
        gridFieldDeviceTags.InnerGridControl.AutoSizeColumnMinWidth = 20;

        gridFieldDeviceTags.EndInit();
      }

      /// <summary>
      /// Runs from OnInitialize rather than the constructor, because the titles need
      /// ResourceManager. The columns themselves already exist at that point.
      /// </summary>
      private void InitializeFieldDeviceTagsGrid() {
        IResourceManager rm = ResourceManager;
        _columnDeviceIsLas.Title = rm.GetString("Commissioning.Strings", "ColumnIsLAS.Title", "70d6686a-9f92-4405-bccf-454defd3d5c9", "LAS", "WizardSegmentPage1FieldDeviceTagsGrid: Title text for the LAS column.");
        _columnFieldDeviceAddress.Title = rm.GetString("Commissioning.Strings", "ColumnAddress.Title", "a1d9b745-d068-4258-93d5-e0045dc22bee", "Address", "WizardSegmentPage1FieldDeviceTagsGrid: Title text for the column.");
        _columnFieldDeviceState.Title =
          rm.GetString("Commissioning.Strings", "ColumnTagError.Title", "a12e7772-28c5-4f34-a452-2c9841e060cb", "Tag Error", "WizardSegmentPage1FieldDeviceTagsGrid: Title text for the column.");
        _columnFieldDeviceTag.Title =
          rm.GetString("Commissioning.Strings", "ColumnTag.Title", "6cce1820-89d0-4fac-afa2-a3b73ae55dfa", "Tag", "WizardSegmentPage1FieldDeviceTagsGrid: Title text for the column.");
        _columnFieldDeviceId.Title =
          rm.GetString("Commissioning.Strings", "ColumnId.Title", "c1a744a8-c263-45a4-ad50-fa66ea5a2b88", "ID", "WizardSegmentPage1FieldDeviceTagsGrid: Title text for the column.");
        _columnFieldDeviceType.Title =
          rm.GetString("Commissioning.Strings", "ColumnType.Title", "ad11a9b4-1707-4e59-a795-e798ce1a1a7c", "Type", "WizardSegmentPage1FieldDeviceTagsGrid: Title text for the column.");
      }


      // this method tries to create new grid rows if no cached ones were available. data path is also adapted
      private Xceed.Grid.DataRow AddGridFieldDeviceTagsRow(int index) {
        // Reuses a cached row if there is one; otherwise it creates a row with one adapter per
        // column. Either way, the row is bound to NodeTag[index], built with the invariant
        // culture, so index 12 gives "NodeTag[12]".
        CodiaRow newRow;

        // Create a new row or reuse a cached one.
        if (_cachedKnownNodeRows.Count > 0) {
          // Taking the last element avoids shifting the list. ResetNodeGrid fills the cache
          // backwards, so rows come back in their original grid order.
          newRow = (CodiaRow) _cachedKnownNodeRows[_cachedKnownNodeRows.Count - 1];
          _cachedKnownNodeRows.RemoveAt(_cachedKnownNodeRows.Count - 1);
          // A reused row keeps the cell adapters it was given when it was created. Only its path,
          // path validity and visibility need resetting here.
          newRow.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("NodeTag[" + index.ToString(CultureInfo.InvariantCulture) + "]");
          newRow.DataPathValid = true;
          newRow.Visible = true;
        }
        else {
          // A fresh row needs its cell adapters built before it can show data.
          newRow = gridFieldDeviceTags.AddNewRow();
          newRow.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("NodeTag[" + index.ToString(CultureInfo.InvariantCulture) + "]");
          newRow.DataPathValid = true;

          // Each cell gets its own value adapter, flagged as a virtual device parameter and
          // wrapped in an image or text cell adapter that matches its column's data type.
          var isLasCellAdapter = new BooleanAdapter();
          isLasCellAdapter.VirtualDeviceParameter = true;
          ((ExtendedDataCell) newRow[_columnDeviceIsLas]).CellAdapter = new ImageCellAdapter(isLasCellAdapter);

          var addressCellAdapter = new IntegerAdapter();
          addressCellAdapter.VirtualDeviceParameter = true;
          ((ExtendedDataCell) newRow[_columnFieldDeviceAddress]).CellAdapter = new TextCellAdapter(addressCellAdapter, false);

          var stateCellAdapter = new EnumerationAdapter();
          stateCellAdapter.VirtualDeviceParameter = true;
          ((ExtendedDataCell) newRow[_columnFieldDeviceState]).CellAdapter = new ImageCellAdapter(stateCellAdapter);

          var tagCellAdapter = new StringAdapter();
          tagCellAdapter.VirtualDeviceParameter = true;
          ((ExtendedDataCell) newRow[_columnFieldDeviceTag]).CellAdapter = new TextCellAdapter(tagCellAdapter, false);

          var idCellAdapter = new StringAdapter();
          idCellAdapter.VirtualDeviceParameter = true;
          ((ExtendedDataCell) newRow[_columnFieldDeviceId]).CellAdapter = new TextCellAdapter(idCellAdapter, false);

          var typeCellAdapter = new StringAdapter();
          typeCellAdapter.VirtualDeviceParameter = true;
          ((ExtendedDataCell) newRow[_columnFieldDeviceType]).CellAdapter = new TextCellAdapter(typeCellAdapter, false);

          // Ends editing of the new row once all six cell adapters are attached.
          newRow.EndEdit();
        }

        return newRow;
      }

      #endregion

      #region Observer dispatcher

      /// <summary>
      /// Shows the "additional devices" message with the count as its caption while the value is
      /// above zero, and removes it otherwise. For example, 2 adds the message with caption "2", a
      /// later 5 only changes the caption, and 0 removes it.
      /// </summary>
      private void NodesAdditionalObserverUpdate(object sender, ObserverUpdateEventArgs e) {
        int additionalNodes;

        foreach (BaseSubscriptionService.SubscriptionData data in e.Updates) {
          if (data.ValueChanged) {
            // DbC.Require is called on every changed value to require an I32Value before the cast
            // below.
            DbC.Require(this, data.Value is I32Value, "Unexpected value type! Expected I32Value.");

            additionalNodes = (data.Value as I32Value).Value;
            if (additionalNodes > 0) {
              _messageNodesAdditional.Caption = additionalNodes.ToString(CultureInfo.InvariantCulture);

              if (!messageAreaFieldDeviceTags.Messages.Contains(_messageNodesAdditional)) {
                messageAreaFieldDeviceTags.Messages.Add(_messageNodesAdditional);
              }
            }
            else {
              // Remove message
              if (messageAreaFieldDeviceTags.Messages.Contains(_messageNodesAdditional)) {
                messageAreaFieldDeviceTags.Messages.Remove(_messageNodesAdditional);
              }
            }
          }
        }
      }

      /// <summary>
      /// Same pattern as the additional-devices handler, applied to the missing-devices count and
      /// its message.
      /// </summary>
      private void NodesMissingObserverUpdate(object sender, ObserverUpdateEventArgs e) {
        int missingNodes;

        foreach (BaseSubscriptionService.SubscriptionData data in e.Updates) {
          if (data.ValueChanged) {
            DbC.Require(this, data.Value is I32Value, "Unexpected value type! Expected I32Value.");

            missingNodes = (data.Value as I32Value).Value;
            if (missingNodes > 0) {
              _messageNodesMissing.Caption = missingNodes.ToString(CultureInfo.InvariantCulture);

              if (!messageAreaFieldDeviceTags.Messages.Contains(_messageNodesMissing)) {
                messageAreaFieldDeviceTags.Messages.Add(_messageNodesMissing);
              }
            }
            else {
              // Remove message
              if (messageAreaFieldDeviceTags.Messages.Contains(_messageNodesMissing)) {
                messageAreaFieldDeviceTags.Messages.Remove(_messageNodesMissing);
              }
            }
          }
        }
      }

      /// <summary>
      /// Stores the active count, which the import button and the enable-communication logic also
      /// read. A count of 0 adds the "no active devices" message and any other count removes it.
      /// </summary>
      private void NodesActiveObserverUpdate(object sender, ObserverUpdateEventArgs e) {
        foreach (BaseSubscriptionService.SubscriptionData data in e.Updates) {
          if (data.ValueChanged) {
            DbC.Require(this, data.Value is I32Value, "Unexpected value type! Expected I32Value.");

            _nodesActiveCount = (data.Value as I32Value).Value;
            if (_nodesActiveCount == 0) {
              if (!messageAreaFieldDeviceTags.Messages.Contains(_messageNodesNotActive)) {
                messageAreaFieldDeviceTags.Messages.Add(_messageNodesNotActive);
              }
            }
            else {
              if (messageAreaFieldDeviceTags.Messages.Contains(_messageNodesNotActive)) {
                messageAreaFieldDeviceTags.Messages.Remove(_messageNodesNotActive);
              }
            }

            // The enable-communication message also depends on the active count, so it is
            // re-evaluated after every change.
            HandleEnableCommunicationMessage();
          }
        }
      }

      /// <summary>
      /// Mirrors the warnings flag into _nodeWarningsActive and raises NodeWarningsActive with the
      /// new value, only for entries whose value changed.
      /// </summary>
      private void TaggingNodeWarningsActiveObserverUpdate(object sender, ObserverUpdateEventArgs e) {
        foreach (BaseSubscriptionService.SubscriptionData data in e.Updates) {
          if (data.ValueChanged) {
            DbC.Require(this, data.Value is BooleanValue, "Unexpected value type! Expected BooleanValue.");

            // evaluate the tagging node warnings active data value
            _nodeWarningsActive = (data.Value as BooleanValue).Value;

            // Fire event for informing interessted parties about activity.
            if (NodeWarningsActive != null) {
              NodeWarningsActive(_nodeWarningsActive);
            }
          }
        }
      }

      /// <summary>
      /// A null value counts as disabled. The enable-communication message is then re-evaluated
      /// against the new state.
      /// </summary>
      private void InternalMasterEnabledObserverValueChanged(object sender, EventArgs e) {
        _masterEnabled = _internalMasterEnabledObserver.Value.HasValue && _internalMasterEnabledObserver.Value.Value;

        HandleEnableCommunicationMessage();
      }

      /// <summary>
      /// Applies only in the Fdh1 modes. The message is shown while communication is disabled and
      /// no devices are active, and removed as soon as either condition changes. For example, in
      /// Fdh1FF with master disabled and count 0, the message appears; a count of 3 removes it.
      /// </summary>
      private void HandleEnableCommunicationMessage() {
        if (_mode != Mode.Fdh1FF && _mode != Mode.Fdh1Profibus) {
          // do nothing if mode is not fdh-1
          return;
        }

        if (!_masterEnabled && _nodesActiveCount == 0) {
          // add message if communcation is disabled and no tags were read
          if (!messageAreaFieldDeviceTags.Messages.Contains(_messageEnableCommunication)) {
            messageAreaFieldDeviceTags.Messages.Add(_messageEnableCommunication);
            return;
          }
        } else {
          // remove message if communication is enabled or tags are read
          if (messageAreaFieldDeviceTags.Messages.Contains(_messageEnableCommunication)) {
            messageAreaFieldDeviceTags.Messages.Remove(_messageEnableCommunication);
          }
        }
      }

      #endregion

      #region tagging import stuff

      /// <summary>
      /// Outside ZenraFen, the import button follows the combobox: it is enabled only while the
      /// combobox is enabled and writable. In ZenraFen the combobox plays no part, so the button
      /// stays enabled.
      /// </summary>
      private void EnumComboboxNodeTagImportSourceParameterStateChanged(object sender,
                                                                        ParameterStateChangedEventArgs e) {
        if (_mode != Mode.ZenraFen) {
          // Enable/Disable 'Import Tags' button when not in DGW mode
          advancedButtonImportTags.Enabled = e.Enabled && !e.ReadOnly;
        } else {
          // always enable 'Import Tags' button in DGW mode
          advancedButtonImportTags.Enabled = true;
        }
      }

      /// <summary>
      /// With active devices, asks for confirmation that existing tags will be overwritten, and the
      /// import continues in the dialog-closed handler. With no active devices, it shows an
      /// information box whose handler does nothing, so no import starts.
      /// </summary>
      private void AdvancedButtonImportTagsClick(object sender, EventArgs e) {
        if (_nodesActiveCount > 0) {
          // if nodes are active, present user with warning
          _interactionManager.ShowFdtMessageBox(new LocalizedString("Commissioning.Strings", "MessageBox.ReadFieldDeviceTagsWarning.Title", "9aa44bb1-8f10-4fe9-8695-767718c77aac", "Warning", "MessageBox title"),
                                                new LocalizedString("Commissioning.Strings", "MessageBox.ReadFieldDeviceTagsWarning.Text", "e02b55fb-6e39-4d0b-9dce-469fabcf5c23", "All existing Field Device Tags will be overwritten!", "MessageBox text"),
                                                MessageBoxIcon.Warning, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1,
                                                ReadFieldDeviceTagsWarningDialogClosedEventHandler);
        } else {
          // if no nodes are active, present user with info (no confirm necessary)
          _interactionManager.ShowFdtMessageBox(new LocalizedString("Commissioning.Strings", "MessageBox.NoActiveFieldDevicesInfo.Title", "75a84068-c45c-42ac-97e6-f27c204e7819", "Warning", "MessageBox title"),
                                                new LocalizedString("Commissioning.Strings", "MessageBox.NoActiveFieldDevicesInfo.Text", "dc58935d-6f55-4f62-8e07-c0b789091307", "No active Field Devices are detected and hence tag import is not possible!", "MessageBox text"),
                                                MessageBoxIcon.Warning, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                                                NoActiveFieldDevicesInfoClosedEventHandler);
        }

      }

      /// <summary>
      /// Only OK continues the import. Cancel or closing the box leaves everything as it was.
      /// </summary>
      private void ReadFieldDeviceTagsWarningDialogClosedEventHandler(object sender, DialogClosedEventArgs e) {
        if (e.DialogResult != DialogResult.OK) {
          return;
        }

        // The busy state and the disabled observers are set before the import starts. On success,
        // each completion path reverses both, in the opposite order.
        ReadFieldDeviceTagsActive(true);
        EnableNodeTaggingObservers(false);

        // In ZenraFen mode the combobox is not used, and tags are always imported by watching the
        // bus.
        if (_mode == Mode.ZenraFen) {
          // DGW: monitor bus comm for TAG's
          _interactionManager.ShowCustomDialog(_fieldbusMonitoringDialog,
                                               FieldbusMonitoringDialogClosed);
        }
        else {
          // The combobox value is tested as bit flags, and the PhCm bit wins over the Fieldbus
          // bit. A value with both bits runs the read command; a value with neither bit undoes the
          // busy state and logs an error.
          int selectedTagImportSource =
            Convert.ToInt32(enumComboboxNodeTagImportSource.Value);
          // ADM: Read from PH/CM or Bus monitoring
          if ((selectedTagImportSource & (int)ENodeTagImportSource.PhCm) == (int)ENodeTagImportSource.PhCm) {
            // Executing command with Visible Dialog
            _ceoReadFieldDeviceTags.ExecuteCommandWhenReady(ReadFieldDeviceTagsCommandExecutionFinished,
                                                            selectedTagImportSource.ToString(
                                                              CultureInfo.InvariantCulture));
          }
          else if ((selectedTagImportSource & (int)ENodeTagImportSource.Fieldbus) ==
                   (int)
                     ENodeTagImportSource.Fieldbus) {
            // waiting for tag import from bus communication to finish
            _interactionManager.ShowCustomDialog(_fieldbusMonitoringDialog,
                                                 FieldbusMonitoringDialogClosed);
          }
          else {
            // unknown state. do not wait for tag import to end.
            ReadFieldDeviceTagsActive(false);
            // No import was started, so the observers are re-enabled here immediately; no
            // completion callback will do it.
            EnableNodeTaggingObservers(true);
            Log.Error(this, "Unknown NodeTagImportSource: " + selectedTagImportSource);
          }
        }
      }

      /// <summary>
      /// Passed as the callback for the information box. Closing that box has no effect.
      /// </summary>
      private void NoActiveFieldDevicesInfoClosedEventHandler(object sender, DialogClosedEventArgs e) {
        // do nothing
      }

      /// <summary>
      /// Completion callback of the read command. A failed state shows the monitoring error box. In
      /// every case, the observers are then re-enabled and the busy state is cleared.
      /// </summary>
      private void ReadFieldDeviceTagsCommandExecutionFinished(ECommandState executionResult,
                                                               string[] executionResultMessages) {
        if (executionResult == ECommandState.Failed) {
          _interactionManager.ShowFdtErrorMessage(_errorMsgFieldbusMonitoringTitel,
                                                  _errorMsgFieldbusMonitoringText, null);
        }

        // Enable Observers on node data so that data can be shown
        EnableNodeTaggingObservers(true);
        ReadFieldDeviceTagsActive(false);
      }

      private void FieldbusMonitoringDialogClosed(object sender,
                                                  CustomDialogClosedEventArgs e) {
        // An Abort result is reported as a monitoring error; any other result is treated as
        // finished. Either way, the observers come back and the busy state is cleared.
        if (e.DialogResult == DialogResult.Abort) {
          _interactionManager.ShowFdtErrorMessage(_errorMsgFieldbusMonitoringTitel,
                                                  _errorMsgFieldbusMonitoringText, null);
        }

        // Enable Observers on node data so that data can be shown
        EnableNodeTaggingObservers(true);
        ReadFieldDeviceTagsActive(false);
      }

      /// <summary>
      /// While active, disables the import button and the source combobox and shows the spinner.
      /// The spinner's visibility is also what IsNodeTagImportActive reports. Subscribers of
      /// NodeTagImportActive get the same flag.
      /// </summary>
      private void ReadFieldDeviceTagsActive(bool active) {
        advancedButtonImportTags.Enabled = !active;
        enumComboboxNodeTagImportSource.Enabled = !active;
        apngPictureBoxNodeTagImportActive.Visible = active;

        // fire event for informing interessted parties about activity.
        if (NodeTagImportActive != null) {
          NodeTagImportActive(active);
        }
      }

      /// <summary>
      /// Switches only the active-count and warnings observers and the grid's data path validity.
      /// The known, additional and missing observers keep running during an import.
      /// </summary>
      private void EnableNodeTaggingObservers(bool enable) {
        _nodesActiveObserver.Enabled = enable;
        _taggingNodeWarningsActiveObserver.Enabled = enable;
        gridFieldDeviceTags.DataPathValid = enable;

        if (!enable) {
          // This ensures reading node data again when the observers are re-attached.
          ResetNodeGrid(gridFieldDeviceTags, _cachedKnownNodeRows, _knownNodeIndices);
        }
      }

      /// <summary>
      /// Clears the address-to-row map, then hides every visible row, invalidates its path and
      /// appends it to the cache. Rows that are already hidden are skipped, so no row gets cached
      /// twice. Rows stay in the grid and are never removed.
      /// </summary>
      private void ResetNodeGrid(CodiaGrid grid, List<Xceed.Grid.DataRow> nodes,
                                 Dictionary<byte, Xceed.Grid.DataRow> indices) {
        indices.Clear();

        // Cache all visible node rows before removing them for later reuse.
        for (int i = grid.InnerGridControl.DataRows.Count - 1; i >= 0; --i) {
          Xceed.Grid.DataRow row = grid.InnerGridControl.DataRows[i];

          if (row.Visible) {
            row.Visible = false;
            ((CodiaRow) row).DataPathValid = false;
            nodes.Add(row);
          }
        }
      }

      #endregion

      #endregion tagging import stuff

      #region Properties

      /// <summary>
      /// Determines wether the process tag import from field device is active or not. When not active the property returns false.
      /// </summary>
      public bool IsNodeTagImportActive {
        // Set only through ReadFieldDeviceTagsActive, so this reflects the busy state of an import
        // that is in progress.
        get { return apngPictureBoxNodeTagImportActive.Visible; }
      }

      /// <summary>
      /// Determines wether the node warnings shown in the grid are active or not. When not active the property returns false.
      /// </summary>
      public bool AreNodeWarningsActive {
        get { return _nodeWarningsActive; }
      }

      /// <summary>
      /// Determines the display mode of this control.
      /// <para>Setting this value to either <see cref="Mode.AdmFF">Mode.AdmFF</see> or <see cref="Mode.AdmProfibus">Mode.AdmProfibus</see> will put this control in the ADM initialization mode.</para>
      /// <para>Setting this value to either <see cref="Mode.Fdh1FF">Mode.Fdh1FF</see> or <see cref="Mode.Fdh1Profibus">Mode.Fdh1Profibus</see> will put this control in the gateway initialization mode.</para>
      /// <para>Setting this value to <see cref="Mode.ZenraFen">Mode.ZenraFen</see> will put this control in DGW initialization mode and make the import opent the bus.</para>
      /// </summary>
      [DefaultValue(DefaultMode)]
      public Mode DisplayMode {
        // The setter applies the mode immediately. This also works before OnInitialize, because
        // the columns are already created in the constructor.
        get { return _mode; }
        set { SetMode(value); }
      }

      #endregion

      /// <summary>
      /// This method ignores the active node warnings shown by this control.
      /// </summary>
      public void IgnoreActiveNodeWarnings() {
        // Does nothing unless the last observed warnings value was true.
        if (_nodeWarningsActive) {
          _ceoIgnoreActiveNodeWarnings.ExecuteCommand();
        }
      }

      /// <summary>
      /// Overwritten Dispose() method to ensure that all disposable members are properly disposed when disposing this control. 
      /// </summary>
      /// <param name="disposing">Indicates if disposing has been called from code (true) or from dismantling this control (false).</param>
      protected override void Dispose(bool disposing) {
        // Disposes the designer's component container only on an explicit dispose, then lets the
        // base class do its part.
        if (disposing && (components != null)) {
          components.Dispose();
        }

        base.Dispose(disposing);
      }

      #region Internal state setters

      /// <summary>
      /// Visible columns per mode: AdmFF shows LAS, state, ID and type; Fdh1FF shows LAS, ID and
      /// type; AdmProfibus shows state; Fdh1Profibus shows type; ZenraFen shows LAS. Address and
      /// tag are never hidden. The import section is visible only in AdmFF and ZenraFen.
      /// </summary>
      private void SetMode(Mode mode) {
        // Stored first, so the observer handlers and import handlers see the new mode. The
        // enable-communication message is not re-evaluated here.
        _mode = mode;

        switch (mode) {
          case Mode.AdmFF:
          case Mode.Fdh1FF:
            // Only Fdh1FF observes the master-enabled value. In AdmFF, _masterEnabled keeps its
            // last value, which HandleEnableCommunicationMessage ignores outside the Fdh1 modes.
            _internalMasterEnabledObserver.DataPathValid = (mode == Mode.Fdh1FF);

            parameterSectionFieldDeviceTagImport.Visible = (mode == Mode.AdmFF);
            // While columns are shown or hidden, the tag column takes the autosize role.
            // Afterwards the status column gets it back, and the tag column keeps at least the
            // default width. For example, a width of 120 becomes 175, while 300 stays 300.
            if (gridFieldDeviceTags.InnerGridControl.AutoSizeColumn != null) {
              gridFieldDeviceTags.InnerGridControl.AutoSizeColumn = _columnFieldDeviceTag;
            }
            _columnDeviceIsLas.Visible = true;
            _columnFieldDeviceState.Visible = (mode == Mode.AdmFF);
            _columnFieldDeviceId.Visible = true;
            _columnFieldDeviceType.Visible = true;
            if (gridFieldDeviceTags.InnerGridControl.AutoSizeColumn != null) {
              gridFieldDeviceTags.InnerGridControl.AutoSizeColumn = gridFieldDeviceTags.StatusColumn;
              _columnFieldDeviceTag.Width = Math.Max(DefaultTagColumnSize, _columnFieldDeviceTag.Width);
            }
            break;
          case Mode.AdmProfibus:
          case Mode.Fdh1Profibus:
            _internalMasterEnabledObserver.DataPathValid = (mode == Mode.Fdh1Profibus);

            parameterSectionFieldDeviceTagImport.Visible = false;
            // Profibus keeps the tag width from before this switch, instead of the default, as its
            // lower bound after autosizing.
            int columnTagWidth = _columnFieldDeviceTag.Width;
            if (gridFieldDeviceTags.InnerGridControl.AutoSizeColumn != null) {
              gridFieldDeviceTags.InnerGridControl.AutoSizeColumn = _columnFieldDeviceTag;
            }

            _columnDeviceIsLas.Visible = false;
            _columnFieldDeviceState.Visible = (mode == Mode.AdmProfibus);
            _columnFieldDeviceId.Visible = false;
            _columnFieldDeviceType.Visible = (mode == Mode.Fdh1Profibus);
            if (gridFieldDeviceTags.InnerGridControl.AutoSizeColumn != null) {
              gridFieldDeviceTags.InnerGridControl.AutoSizeColumn = gridFieldDeviceTags.StatusColumn;
              _columnFieldDeviceTag.Width = Math.Max(columnTagWidth, _columnFieldDeviceTag.Width);
            }
            break;

          // ZenraFen never touches the master-enabled observer, so its data path keeps whatever the
          // last mode set.
          case Mode.ZenraFen:
            parameterSectionFieldDeviceTagImport.Visible = true;
            if (gridFieldDeviceTags.InnerGridControl.AutoSizeColumn != null) {
              gridFieldDeviceTags.InnerGridControl.AutoSizeColumn = _columnFieldDeviceTag;
            }
            _columnDeviceIsLas.Visible = true;
            _columnFieldDeviceState.Visible = false;
            _columnFieldDeviceId.Visible = false;
            _columnFieldDeviceType.Visible = false;
            if (gridFieldDeviceTags.InnerGridControl.AutoSizeColumn != null) {
              gridFieldDeviceTags.InnerGridControl.AutoSizeColumn = gridFieldDeviceTags.StatusColumn;
              _columnFieldDeviceTag.Width = Math.Max(DefaultTagColumnSize, _columnFieldDeviceTag.Width);
            }
            break;

          default:
            // Reached only for numbers outside the declared values. _mode has already been stored
            // at that point.
            DbC.Fail(this, "Unknown mode.");
            break;
        }
      }
      #endregion

      #region Component Designer generated code

      /// <summary>
      /// The designer container that Dispose releases when the control is disposed explicitly.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionFieldDeviceTags;
      private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFieldDeviceTags;
      private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageAreaFieldDeviceTags;
      /// <summary>
      /// Spinner whose visibility marks an import in progress. OnInitialize loads its animation
      /// from a resource.
      /// </summary>
      private PrireLin.Components.GUI.NativeControls.APNGPictureBox apngPictureBoxNodeTagImportActive;
      private PrireLin.Components.GUI.NativeControls.AdvancedButton advancedButtonImportTags;
      private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelNodeTagImportRead;
      private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionFieldDeviceTagImport;
      private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelNodeTagImportSource;
      /// <summary>
      /// Bound to NodeTagImportSource. Its value is read as bit flags when an import starts, and
      /// its state changes drive whether the import button is enabled.
      /// </summary>
      private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumComboboxNodeTagImportSource;

      /// <summary>
      /// Required method for Designer support.
      /// </summary>
      private void InitializeComponent() {
        this.parameterSectionFieldDeviceTags = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
        this.gridFieldDeviceTags = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
        this.messageAreaFieldDeviceTags = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
        this.advancedPanelNodeTagImportRead = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
        this.apngPictureBoxNodeTagImportActive = new PrireLin.Components.GUI.NativeControls.APNGPictureBox();
        this.advancedButtonImportTags = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
        this.parameterSectionFieldDeviceTagImport = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
        this.advancedPanelNodeTagImportSource = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
        this.enumComboboxNodeTagImportSource = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
        ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDeviceTags)).BeginInit();
        this.parameterSectionFieldDeviceTags.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridFieldDeviceTags)).BeginInit();
        this.advancedPanelNodeTagImportRead.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.apngPictureBoxNodeTagImportActive)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDeviceTagImport)).BeginInit();
        this.parameterSectionFieldDeviceTagImport.SuspendLayout();
        this.advancedPanelNodeTagImportSource.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.enumComboboxNodeTagImportSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // parameterSectionFieldDeviceTags
        // 
        this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionFieldDeviceTags, true);
        this.parameterSectionFieldDeviceTags.AutoSize = true;
        this.parameterSectionFieldDeviceTags.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.parameterSectionFieldDeviceTags.Controls.Add(this.gridFieldDeviceTags);
        this.parameterSectionFieldDeviceTags.Controls.Add(this.messageAreaFieldDeviceTags);
        this.parameterSectionFieldDeviceTags.DataPathValid = true;
        this.parameterSectionFieldDeviceTags.Dock = System.Windows.Forms.DockStyle.Top;
        this.parameterSectionFieldDeviceTags.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
        this.parameterSectionFieldDeviceTags.HeaderCaption.Text = "Field Device Tags";
        this.parameterSectionFieldDeviceTags.Location = new System.Drawing.Point(0, 89);
        this.parameterSectionFieldDeviceTags.Name = "parameterSectionFieldDeviceTags";
        this.parameterSectionFieldDeviceTags.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
        this.parameterSectionFieldDeviceTags.RootPathProvider = this;
        this.parameterSectionFieldDeviceTags.Size = new System.Drawing.Size(680, 62);
        this.parameterSectionFieldDeviceTags.TabIndex = 1;
        this.parameterSectionFieldDeviceTags.FullDataPathChanged += new PrireLin.Frameworks.GUIBase.DataPathChangedEventHandler(this.ParameterSectionFieldDeviceTagsFullDataPathChanged);
        // 
        // gridFieldDeviceTags
        // 
        this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFieldDeviceTags, true);
        this.gridFieldDeviceTags.AutoSize = true;
        this.gridFieldDeviceTags.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.NodeTagging");
        this.gridFieldDeviceTags.Dock = System.Windows.Forms.DockStyle.Top;
        this.gridFieldDeviceTags.Location = new System.Drawing.Point(16, 29);
        this.gridFieldDeviceTags.Name = "gridFieldDeviceTags";
        this.gridFieldDeviceTags.RootPathProvider = this.parameterSectionFieldDeviceTags;
        this.gridFieldDeviceTags.Size = new System.Drawing.Size(648, 17);
        this.gridFieldDeviceTags.TabIndex = 1;
        // 
        // messageAreaFieldDeviceTags
        // 
        this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageAreaFieldDeviceTags, true);
        this.messageAreaFieldDeviceTags.AutoSize = true;
        this.messageAreaFieldDeviceTags.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.messageAreaFieldDeviceTags.DefaultMessageLayout = PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.TextAndImage;
        this.messageAreaFieldDeviceTags.Dock = System.Windows.Forms.DockStyle.Top;
        this.messageAreaFieldDeviceTags.Location = new System.Drawing.Point(16, 21);
        this.messageAreaFieldDeviceTags.Name = "messageAreaFieldDeviceTags";
        this.messageAreaFieldDeviceTags.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
        this.messageAreaFieldDeviceTags.Size = new System.Drawing.Size(648, 8);
        this.messageAreaFieldDeviceTags.TabIndex = 0;
        // 
        // advancedPanelNodeTagImportRead
        // 
        this.advancedPanelNodeTagImportRead.AutoSize = true;
        this.advancedPanelNodeTagImportRead.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.advancedPanelNodeTagImportRead.Controls.Add(this.apngPictureBoxNodeTagImportActive);
        this.advancedPanelNodeTagImportRead.Controls.Add(this.advancedButtonImportTags);
        this.advancedPanelNodeTagImportRead.Dock = System.Windows.Forms.DockStyle.Top;
        this.advancedPanelNodeTagImportRead.Location = new System.Drawing.Point(16, 50);
        this.advancedPanelNodeTagImportRead.Name = "advancedPanelNodeTagImportRead";
        this.advancedPanelNodeTagImportRead.Size = new System.Drawing.Size(648, 23);
        this.advancedPanelNodeTagImportRead.TabIndex = 1;
        // 
        // apngPictureBoxNodeTagImportActive
        // 
        this.apngPictureBoxNodeTagImportActive.Location = new System.Drawing.Point(160, 4);
        this.apngPictureBoxNodeTagImportActive.Name = "apngPictureBoxNodeTagImportActive";
        this.apngPictureBoxNodeTagImportActive.Size = new System.Drawing.Size(16, 16);
        this.apngPictureBoxNodeTagImportActive.Visible = false;
        // 
        // advancedButtonImportTags
        // 
        this.advancedButtonImportTags.AutoSize = true;
        this.advancedButtonImportTags.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.advancedButtonImportTags.Location = new System.Drawing.Point(0, 0);
        this.advancedButtonImportTags.MultiLine = false;
        this.advancedButtonImportTags.Name = "advancedButtonImportTags";
        this.advancedButtonImportTags.Size = new System.Drawing.Size(152, 23);
        this.advancedButtonImportTags.TabIndex = 0;
        this.advancedButtonImportTags.Text = "Import Field Device Tags";
        this.advancedButtonImportTags.Click += new System.EventHandler(this.AdvancedButtonImportTagsClick);
        // 
        // parameterSectionFieldDeviceTagImport
        // 
        this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionFieldDeviceTagImport, true);
        this.parameterSectionFieldDeviceTagImport.AutoSize = true;
        this.parameterSectionFieldDeviceTagImport.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.parameterSectionFieldDeviceTagImport.Controls.Add(this.advancedPanelNodeTagImportRead);
        this.parameterSectionFieldDeviceTagImport.Controls.Add(this.advancedPanelNodeTagImportSource);
        this.parameterSectionFieldDeviceTagImport.DataPathValid = true;
        this.parameterSectionFieldDeviceTagImport.Dock = System.Windows.Forms.DockStyle.Top;
        this.parameterSectionFieldDeviceTagImport.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
        this.parameterSectionFieldDeviceTagImport.HeaderCaption.Text = "Field Device Tag Import";
        this.parameterSectionFieldDeviceTagImport.Location = new System.Drawing.Point(0, 0);
        this.parameterSectionFieldDeviceTagImport.Name = "parameterSectionFieldDeviceTagImport";
        this.parameterSectionFieldDeviceTagImport.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
        this.parameterSectionFieldDeviceTagImport.RootPathProvider = this;
        this.parameterSectionFieldDeviceTagImport.Size = new System.Drawing.Size(680, 89);
        this.parameterSectionFieldDeviceTagImport.TabIndex = 0;
        // 
        // advancedPanelNodeTagImportSource
        // 
        this.advancedPanelNodeTagImportSource.AutoHide = true;
        this.advancedPanelNodeTagImportSource.AutoSize = true;
        this.advancedPanelNodeTagImportSource.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
        this.advancedPanelNodeTagImportSource.Controls.Add(this.enumComboboxNodeTagImportSource);
        this.advancedPanelNodeTagImportSource.Dock = System.Windows.Forms.DockStyle.Top;
        this.advancedPanelNodeTagImportSource.Location = new System.Drawing.Point(16, 21);
        this.advancedPanelNodeTagImportSource.Name = "advancedPanelNodeTagImportSource";
        this.advancedPanelNodeTagImportSource.Size = new System.Drawing.Size(648, 29);
        this.advancedPanelNodeTagImportSource.TabIndex = 0;
        // 
        // enumComboboxNodeTagImportSource
        // 
        this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumComboboxNodeTagImportSource, true);
        this.enumComboboxNodeTagImportSource.AutoSize = true;
        this.enumComboboxNodeTagImportSource.ComboboxOptions.Size = new System.Drawing.Size(490, 21);
        this.enumComboboxNodeTagImportSource.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.NodeTagging.NodeTagImportSource");
        this.enumComboboxNodeTagImportSource.DataPathValid = true;
        this.enumComboboxNodeTagImportSource.Dock = System.Windows.Forms.DockStyle.Top;
        this.enumComboboxNodeTagImportSource.Location = new System.Drawing.Point(0, 0);
        this.enumComboboxNodeTagImportSource.Name = "enumComboboxNodeTagImportSource";
        this.enumComboboxNodeTagImportSource.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
        this.enumComboboxNodeTagImportSource.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
        this.enumComboboxNodeTagImportSource.RootPathProvider = this.parameterSectionFieldDeviceTags;
        this.enumComboboxNodeTagImportSource.Size = new System.Drawing.Size(648, 29);
        this.enumComboboxNodeTagImportSource.TabIndex = 0;
        this.enumComboboxNodeTagImportSource.VirtualDeviceParameter = true;
        this.enumComboboxNodeTagImportSource.ParameterStateChanged += new PrireLin.Frameworks.GUIBase.ParameterStateChangedEventHandler(this.EnumComboboxNodeTagImportSourceParameterStateChanged);
        // 
        // FieldDeviceTagging
        // 
        this.Controls.Add(this.parameterSectionFieldDeviceTags);
        this.Controls.Add(this.parameterSectionFieldDeviceTagImport);
        this.Name = "FieldDeviceTagging";
        this.Size = new System.Drawing.Size(680, 155);
        ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDeviceTags)).EndInit();
        this.parameterSectionFieldDeviceTags.ResumeLayout(false);
        this.parameterSectionFieldDeviceTags.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridFieldDeviceTags)).EndInit();
        this.advancedPanelNodeTagImportRead.ResumeLayout(false);
        this.advancedPanelNodeTagImportRead.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.apngPictureBoxNodeTagImportActive)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.parameterSectionFieldDeviceTagImport)).EndInit();
        this.parameterSectionFieldDeviceTagImport.ResumeLayout(false);
        this.parameterSectionFieldDeviceTagImport.PerformLayout();
        this.advancedPanelNodeTagImportSource.ResumeLayout(false);
        this.advancedPanelNodeTagImportSource.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.enumComboboxNodeTagImportSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
      }

      #endregion
    }
}
