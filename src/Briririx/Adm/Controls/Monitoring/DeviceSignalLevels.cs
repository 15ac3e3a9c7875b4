/*
 * Shows a grid with one row per node under the section's data path and adds or hides rows as the
 * node count reported by the data manager changes. The constructor builds the columns and an
 * observer. Initialize hooks session-state changes and registers the observer with the data
 * manager. When the section's full data path changes, the observer is resubscribed to that path's
 * TotalNodeCount under client reference 0. Each count update hides rows at or above the count and
 * adds any missing rows below it. UpdateObserverState enables the observer only when the data path
 * is valid, Initialize has run and the session-state masks allow it; otherwise it disables the
 * observer and empties the grid.
 */
using System;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using Xceed.Grid;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.Controls.Monitoring
{
    /// <summary>
    /// A control that gives detailed information on signal levels and communication performance of
    /// all devices in the networks.
    /// </summary>
    public class DeviceSignalLevels : ManagedControlContainerBase, IManagedDataComponent
    {
        #region Private Fields

        /// <summary>
        /// Session state bits of which at least one must be set for the observer to be enabled.
        /// </summary>
        private const int ObservableSessionStatesMask = 0xF0000;

        /// <summary>
        /// Session state bits of which none may be set for the observer to be enabled.
        /// </summary>
        private const int BlockingSessionStatesMask = 0xF000;

        private CodiaGrid gridDeviceMeasurements;
        private EnumCombobox comboboxNodeTagSelection;
        private ParameterSection sectionDeviceMeasurements;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelResetLLAppearancesAndFFTokenMisses;
        private CommandButton commandButtonReset;
        private StandardControlTemplate stdcontroltemplateGrid;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The columns are created in BuildDeviceSignalLevelsGrid rather than in
        /// InitializeComponent. Their data paths are used together with each row's Node[index] data
        /// path, which AddNewRow sets.
        /// </summary>
        private CodiaColumn colNodeIsLAS;
        private CodiaColumn colNodeIsUnknownOrMissing;
        private CodiaColumn colNodeAddress;
        private CodiaColumn colNodeTag;
        private CodiaColumn colNodeSignal;
        private CodiaColumn colNodeSignalBar;
        private CodiaColumn colNodeQuality;

        /// <summary>
        /// Null before Initialize and after Release. UpdateObserverState treats null as a reason to
        /// keep the observer disabled.
        /// </summary>
        private IInformationManager informationManager;
        /// <summary>
        /// Created once in the constructor and reused across data path changes. Its only
        /// subscription is the node count under client reference 0.
        /// </summary>
        private readonly Observer dataObserver;
        private IDataManager dataManager;

        #endregion Private Fields

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.sectionDeviceMeasurements = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.panelResetLLAppearancesAndFFTokenMisses = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandButtonReset = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.gridDeviceMeasurements = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.comboboxNodeTagSelection = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.stdcontroltemplateGrid = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceMeasurements)).BeginInit();
            this.sectionDeviceMeasurements.SuspendLayout();
            this.panelResetLLAppearancesAndFFTokenMisses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxNodeTagSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stdcontroltemplateGrid)).BeginInit();
            this.stdcontroltemplateGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionDeviceMeasurements
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionDeviceMeasurements, true);
            this.sectionDeviceMeasurements.AutoSize = true;
            this.sectionDeviceMeasurements.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionDeviceMeasurements.Controls.Add(this.panelResetLLAppearancesAndFFTokenMisses);
            this.sectionDeviceMeasurements.Controls.Add(this.stdcontroltemplateGrid);
            this.sectionDeviceMeasurements.Controls.Add(this.comboboxNodeTagSelection);
            this.sectionDeviceMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Segment");
            this.sectionDeviceMeasurements.DataPathValid = true;
            this.sectionDeviceMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceMeasurements.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceMeasurements.HeaderCaption.Text = "Nodes";
            this.sectionDeviceMeasurements.Location = new System.Drawing.Point(0, 0);
            this.sectionDeviceMeasurements.Name = "sectionDeviceMeasurements";
            this.sectionDeviceMeasurements.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
            this.sectionDeviceMeasurements.RootPathProvider = this;
            this.sectionDeviceMeasurements.Size = new System.Drawing.Size(600, 114);
            this.sectionDeviceMeasurements.TabIndex = 0;
            // 
            // panelResetLLAppearancesAndFFTokenMisses
            // 
            this.panelResetLLAppearancesAndFFTokenMisses.AutoSize = true;
            this.panelResetLLAppearancesAndFFTokenMisses.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelResetLLAppearancesAndFFTokenMisses.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelResetLLAppearancesAndFFTokenMisses.Controls.Add(this.commandButtonReset);
            this.panelResetLLAppearancesAndFFTokenMisses.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelResetLLAppearancesAndFFTokenMisses.Location = new System.Drawing.Point(24, 75);
            this.panelResetLLAppearancesAndFFTokenMisses.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.panelResetLLAppearancesAndFFTokenMisses.Name = "panelResetLLAppearancesAndFFTokenMisses";
            this.panelResetLLAppearancesAndFFTokenMisses.Size = new System.Drawing.Size(560, 23);
            this.panelResetLLAppearancesAndFFTokenMisses.TabIndex = 2;
            // 
            // commandButtonReset
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandButtonReset, true);
            this.commandButtonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.commandButtonReset.AutoSize = true;
            this.commandButtonReset.ButtonOptions.Size = new System.Drawing.Size(136, 23);
            this.commandButtonReset.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.ResetNodeMinMax");
            this.commandButtonReset.DataPathValid = true;
            this.commandButtonReset.LabelSettings.Visible = false;
            this.commandButtonReset.Location = new System.Drawing.Point(424, 0);
            this.commandButtonReset.Name = "commandButtonReset";
            this.commandButtonReset.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Never;
            this.commandButtonReset.Size = new System.Drawing.Size(136, 23);
            this.commandButtonReset.TabIndex = 0;
            // 
            // gridDeviceMeasurements
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridDeviceMeasurements, true);
            this.gridDeviceMeasurements.AutoSize = true;
            this.gridDeviceMeasurements.DataPathValid = true;
            this.gridDeviceMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDeviceMeasurements.Location = new System.Drawing.Point(24, 0);
            this.gridDeviceMeasurements.Name = "gridDeviceMeasurements";
            this.gridDeviceMeasurements.RootPathProvider = this.sectionDeviceMeasurements;
            this.gridDeviceMeasurements.Size = new System.Drawing.Size(560, 17);
            this.gridDeviceMeasurements.TabIndex = 1;
            // 
            // comboboxNodeTagSelection
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxNodeTagSelection, true);
            this.comboboxNodeTagSelection.AutoSize = true;
            this.comboboxNodeTagSelection.ComboboxOptions.Size = new System.Drawing.Size(328, 21);
            this.comboboxNodeTagSelection.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("NodeTagSelection");
            this.comboboxNodeTagSelection.DataPathValid = true;
            this.comboboxNodeTagSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxNodeTagSelection.LabelSettings.Width = 200;
            this.comboboxNodeTagSelection.Location = new System.Drawing.Point(24, 21);
            this.comboboxNodeTagSelection.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
            this.comboboxNodeTagSelection.Name = "comboboxNodeTagSelection";
            this.comboboxNodeTagSelection.RootPathProvider = this.sectionDeviceMeasurements;
            this.comboboxNodeTagSelection.Size = new System.Drawing.Size(560, 21);
            this.comboboxNodeTagSelection.TabIndex = 0;
            this.comboboxNodeTagSelection.ValueChanged += new System.EventHandler(this.ComboboxNodeTagSelection_ValueChanged);
            // 
            // stdcontroltemplateGrid
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stdcontroltemplateGrid, true);
            this.stdcontroltemplateGrid.AutoSize = true;
            this.stdcontroltemplateGrid.Controls.Add(this.gridDeviceMeasurements);
            this.stdcontroltemplateGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.stdcontroltemplateGrid.LabelSettings.Visible = false;
            this.stdcontroltemplateGrid.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.stdcontroltemplateGrid.Location = new System.Drawing.Point(0, 50);
            this.stdcontroltemplateGrid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stdcontroltemplateGrid.Name = "stdcontroltemplateGrid";
            this.stdcontroltemplateGrid.ObserveSubControlsDataState = true;
            this.stdcontroltemplateGrid.ResourceManagerProvider = this;
            this.stdcontroltemplateGrid.Size = new System.Drawing.Size(584, 17);
            this.stdcontroltemplateGrid.TabIndex = 3;
            // 
            // DeviceSignalLevels
            // 
            this.Controls.Add(this.sectionDeviceMeasurements);
            this.Name = "DeviceSignalLevels";
            this.Size = new System.Drawing.Size(600, 168);
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceMeasurements)).EndInit();
            this.sectionDeviceMeasurements.ResumeLayout(false);
            this.sectionDeviceMeasurements.PerformLayout();
            this.panelResetLLAppearancesAndFFTokenMisses.ResumeLayout(false);
            this.panelResetLLAppearancesAndFFTokenMisses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxNodeTagSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stdcontroltemplateGrid)).EndInit();
            this.stdcontroltemplateGrid.ResumeLayout(false);
            this.stdcontroltemplateGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSignalLevels"/> class.
        /// </summary>
        public DeviceSignalLevels()
        {
            // The order matters: the grid must exist before its columns are built, and the
            // observer must exist before the section's path-change handler can run.
            InitializeComponent();
            BuildDeviceSignalLevelsGrid();
            dataObserver = new Observer(this);
            dataObserver.Update += DataObserver_Update;

            sectionDeviceMeasurements.FullDataPathChanged += SectionDeviceMeasurements_FullDataPathChanged;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether options for selection node tags is visible.
        /// </summary>
        public PrireLin.Components.GUI.NativeControls.BooleanSetting NodeTagSelectionVisible
        {
            get { return comboboxNodeTagSelection.VisiblePreset; }
            set { comboboxNodeTagSelection.VisiblePreset = value; }
        }

        #endregion Public Properties

        #region ManagedControlContainerBase Overrides

        /// <summary>
        /// Called when this <see cref="ManagedControlContainerBase"/> is loaded.
        /// </summary>
        protected override void OnInitialize()
        {
            // Replaces the designer caption "Nodes" and sets each column title from the resource
            // manager.
            base.OnInitialize();

            IResourceManager rm = ResourceManager;
            sectionDeviceMeasurements.HeaderCaption.Text = rm.GetString(
                @"Monitoring.Strings",
                @"Section.DeviceSignalLevels.Caption",
                "9fdaa861-7a36-43b9-837b-a51b7d7da945",
                @"Device Signal Levels",
                @"Parameter Section Title");

            colNodeIsLAS.Title = rm.GetString(
                @"Monitoring.Strings",
                @"DeviceSignalLevelsGrid.Columns.IsLAS.Caption",
                "0597ab15-5a28-4f7d-ae6f-d581620d2986",
                @"LAS",
                @"Column caption for column NodeIsLAS in Device Measurements Grid");

            colNodeAddress.Title = rm.GetString(
                @"Monitoring.Strings",
                @"DeviceSignalLevelsGrid.Columns.NodeAddress.Caption",
                "3648524a-e010-4ea4-a1eb-e604f687a75c",
                @"Address",
                @"Column caption for column NodeAddress in Device Measurements Grid");

            // The unknown/missing image column has no heading text.
            colNodeIsUnknownOrMissing.Title = "";

            colNodeTag.Title = rm.GetString(
                @"Monitoring.Strings",
                @"DeviceSignalLevelsGrid.Columns.NodeTag.Caption",
                "3ca61086-6548-45a8-b6b7-1e0292c343c9",
                @"Device Tag",
                @"Column caption for column NodeTag in Device Measurements Grid");

            colNodeSignal.Title = rm.GetString(
                @"Monitoring.Strings",
                @"DeviceSignalLevelsGrid.Columns.NodeSignal.Caption",
                "08f64b7d-f94b-4525-aca2-4c67a476e5f7",
                @"Signal Level",
                @"Column caption for column NodeSignal in Device Measurements Grid");

            colNodeQuality.Title = rm.GetString(
                @"Monitoring.Strings",
                @"DeviceSignalLevelsGrid.Columns.Quality.Caption",
                "2bafa5c4-c7a8-4a02-ad98-a9d9a3ffbf5a",
                @"Quality",
                @"Column caption for column Quality in Device Measurements Grid");

            colNodeSignalBar.Title = rm.GetString(
                @"Monitoring.Strings",
                @"DeviceSignalLevelsGrid.Columns.Bar.Caption",
                "8f3b3f6f-8a32-41a8-aa50-5a75e8bdc3e1",
                @"Signal Level",
                @"Column caption for column Signal Bar in Device Measurements Grid");

            // Registers the LAS column's visibility controller from BuildDeviceSignalLevelsGrid.
            // OnRelease unregisters it, so the two calls must stay paired.
            ControlManager.RegisterManageableControl(colNodeIsLAS.ColumnController);
        }

        /// <summary>
        /// Releases the unmanaged and managed resources used by <see cref="DeviceSignalLevels"/>.
        /// </summary>
        protected override void OnRelease()
        {
            ControlManager.UnregisterManageableControl(colNodeIsLAS.ColumnController);
            base.OnRelease();
        }

        #endregion ManagedControlContainerBase Overrides

        #region Build User Interface

        /// <summary>
        /// Creates the user interface for the device signal levels grid.
        /// </summary>
        private void BuildDeviceSignalLevelsGrid()
        {
            // Batches the column setup until the EndInit call at the end of this method.
            gridDeviceMeasurements.BeginInit();

            colNodeIsLAS = new CodiaColumn("DeviceIsLAS", ImageCellAdapter.ColumnDataType);
            colNodeIsLAS.VerticalAlignment = VerticalAlignment.Center;
            colNodeIsLAS.CanBeSorted = false;
            colNodeIsLAS.DataPath = new DataPath("FF_IS_LAS");
            colNodeIsLAS.DataPathValid = true;
            colNodeIsLAS.Width = 30;

            colNodeIsUnknownOrMissing = new CodiaColumn("UnknownNode", ImageCellAdapter.ColumnDataType);
            colNodeIsUnknownOrMissing.VerticalAlignment = VerticalAlignment.Center;
            colNodeIsUnknownOrMissing.CanBeSorted = false;
            colNodeIsUnknownOrMissing.DataPath = new DataPath("UNKNOWN_MISSING_NODE");
            colNodeIsUnknownOrMissing.DataPathValid = true;
            colNodeIsUnknownOrMissing.Width = 30;
            colNodeIsUnknownOrMissing.CellRightBorder = 0;

            colNodeAddress = new CodiaColumn("Address", TextCellAdapter.ColumnDataType);
            colNodeAddress.VerticalAlignment = VerticalAlignment.Center;
            colNodeAddress.DataPath = new DataPath("Address");
            colNodeAddress.DataPathValid = true;
            colNodeAddress.Width = 40;
            // Rows are initially ordered by node address, ascending.
            colNodeAddress.SortDirection = SortDirection.Ascending;

            colNodeTag = new CodiaColumn("TAG", TextCellAdapter.ColumnDataType);
            colNodeTag.DataPath = new DataPath("VisibleNodeTag");
            colNodeTag.DataPathValid = true;
            colNodeTag.WordWrap = false;
            colNodeTag.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

            colNodeSignal = new CodiaColumn("NODE_SIGNAL_LEVEL", TextCellAdapter.ColumnDataType);
            colNodeSignal.VerticalAlignment = VerticalAlignment.Center;
            colNodeSignal.DataPath = new DataPath("NODE_SIGNAL_LEVEL.Actual");
            colNodeSignal.DataPathValid = true;
            colNodeSignal.Width = 70;

            // Binds the bar to the whole NODE_SIGNAL_LEVEL value, not just its Actual member as
            // the text column does.
            colNodeSignalBar = new CodiaColumn("Bar", ValueRangesBarCellAdapter.ColumnDataType);
            colNodeSignalBar.DataPath = new DataPath("NODE_SIGNAL_LEVEL");
            colNodeSignalBar.DataPathValid = true;
            colNodeSignalBar.ReadOnly = true;
            colNodeSignalBar.Width = 300;
            colNodeSignalBar.CellRightBorder = 0;

            colNodeQuality = new CodiaColumn(@"Quality.Summarized", ImageCellAdapter.ColumnDataType);
            colNodeQuality.VerticalAlignment = VerticalAlignment.Center;
            colNodeQuality.CanBeSorted = false;
            colNodeQuality.DataPath = new DataPath(@"NODE_SIGNAL_LEVEL.Quality.CurrentQuality");
            colNodeQuality.DataPathValid = true;
            colNodeQuality.Width = 30;

            gridDeviceMeasurements.AddColumns(colNodeIsLAS, colNodeIsUnknownOrMissing, colNodeAddress, colNodeTag, colNodeSignal, colNodeSignalBar, colNodeQuality);
            // The tag column takes the width left over by the fixed-width columns. Long tags are
            // cut off with an ellipsis instead of wrapping.
            gridDeviceMeasurements.InnerGridControl.AutoSizeColumn = colNodeTag;
            gridDeviceMeasurements.InnerGridControl.AutoSizeColumnMode = ColumnAutoSizeMode.Fill;
            gridDeviceMeasurements.DataPathValid = true;

            // The LAS column's visibility depends on two flags, FieldbusTypeIsFF and
            // SupportsAdmRevision5, combined with And. Both paths are resolved under this control.
            GridElementVisibilityController controller = new GridElementVisibilityController(colNodeIsLAS, true, false)
                                                             {
                                                                 RootPathProvider = this,
                                                                 DataPath = new DataPath("Snapshot.System.FieldbusTypeIsFF"),
                                                                 AdditionalDataPaths = new [] { new DataPath("Snapshot.System.SupportsAdmRevision5") },
                                                                 DataPathValid = true,
                                                                 ConjunctionType = ConjunctionType.And,
                                                             };
            colNodeIsLAS.ColumnController = controller;

            gridDeviceMeasurements.EndInit();
        }

        /// <summary>
        /// Add a new row to the Device Signal Levels Grid.
        /// </summary>
        /// <param name="nodeIndex">The index of the row to be added.</param>
        private void AddNewRow(int nodeIndex)
        {
            // Rows are never removed when the node count drops; they are only hidden and
            // invalidated. A node index that returns reuses its old row, matched by Tag, instead
            // of creating a duplicate.
            foreach (DataRow row in gridDeviceMeasurements.InnerGridControl.DataRows)
            {
                if ((int)row.Tag == nodeIndex)
                {
                    (row as CodiaRow).DataPathValid = true;
                    row.Visible = true;
                    return;
                }
            }

            CodiaRow newRow = gridDeviceMeasurements.AddNewRow();
            newRow.Tag = nodeIndex;
            // For example, nodeIndex 3 binds the row to "Node[3]".
            newRow.DataPath = new DataPath(String.Format("Node[{0}]", nodeIndex));
            newRow.DataPathValid = true;

            // Each cell gets its own adapter, which sets how the bound value is shown: as text, or
            // as an image from a boolean or enumeration.
            newRow[colNodeAddress].CellAdapter = new TextCellAdapter(new IntegerAdapter(), false);
            newRow[colNodeTag].CellAdapter = new TextCellAdapter(new StringAdapter(), false);
            newRow[colNodeSignal].CellAdapter = new TextCellAdapter(new DoubleAdapter(), true);
            newRow[colNodeIsLAS].CellAdapter = new ImageCellAdapter(new BooleanAdapter());
            newRow[colNodeIsUnknownOrMissing].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());

            // Every row's bar uses the same fixed scale, from 0 to 1500.
            Double low = 0;
            Double high = 1500;

            newRow[colNodeSignalBar].CellAdapter = new ValueRangesBarCellAdapter(low, high, 6);

            newRow[colNodeQuality].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
            // Links the quality cell to the bar cell of the same row as its back-colour master.
            newRow[colNodeQuality].BackColorMasterCell = newRow[colNodeSignalBar];
            newRow.EndEdit();
        }

        #endregion Build User Interface

        #region DataManager Initialization

        /// <summary>
        /// Initializes the <see cref="IManagedDataComponent"/> implementing object with the
        /// <see cref="IDataManager"/>, <see cref="IInteractionManager"/> and
        /// <see cref="IInformationManager"/> the <see cref="IManagedDataComponent"/> can access.
        /// </summary>
        /// <param name="dataManager">The <see cref="IDataManager"/> the <see cref="IManagedDataComponent"/> can
        /// access.</param>
        /// <param name="interactionManager">The <see cref="IInteractionManager"/> the
        /// <see cref="IManagedDataComponent"/> can access.</param>
        /// <param name="informationManager">The current session's <see cref="IInformationManager"/>.</param>
        /// <param name="resourceManager">The current session's <see cref="IResourceManager"/>.</param>
        void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            // Subscribes to session changes before evaluating the state, so later changes also
            // re-evaluate it. The observer may be enabled here before it is added to the data
            // manager on the next lines.
            this.informationManager = informationManager;
            this.informationManager.SessionStateChanged += InformationManager_SessionStateChanged;
            UpdateObserverState();

            this.dataManager = dataManager;
            this.dataManager.AddObserver(dataObserver);
        }

        /// <summary>
        /// Releases the <see cref="DeviceSignalLevels"/> implementing object from the
        /// <see cref="IDataManager"/>, the <see cref="IInteractionManager"/> and the
        /// <see cref="IInformationManager"/> the <see cref="IManagedDataComponent"/> can access.
        /// </summary>
        /// <param name="reason">The reason release is called.</param>
        void IManagedDataComponent.Release(ReleaseReason reason)
        {
            // Reverses Initialize. After this, informationManager is null, so any later
            // UpdateObserverState call disables the observer and clears the grid.
            informationManager.SessionStateChanged -= InformationManager_SessionStateChanged;
            informationManager = null;

            dataObserver.Release();
            dataManager = null;
        }

        #endregion DataManager Initialization

        #region Event Handlers

        /// <summary>
        /// Handles SessionStateChanged events of the information manager by updating the observer state.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void InformationManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
        {
            UpdateObserverState();
        }

        /// <summary>
        /// Handles FullDataPathChanged events of the section by subscribing to the node count of the new data path.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void SectionDeviceMeasurements_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
        {
            // On a new valid path, the old rows and subscriptions are dropped while the observer
            // is disabled. The count is then subscribed at the new path plus "TotalNodeCount" with
            // client reference 0, which DataObserver_Update matches. On an invalid path the
            // existing subscription stays, and UpdateObserverState decides whether the observer
            // runs.
            if (e.DataPathValid)
            {
                dataObserver.Enabled = false;
                gridDeviceMeasurements.ClearRows();
                dataObserver.Clear();
                dataObserver.AddSubscription(0, e.DataPath.Append(new DataPath("TotalNodeCount")));
            }

            UpdateObserverState();
        }

        /// <summary>
        /// Update the data of the shown device
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments</param>
        private void DataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            // Precondition: only this control's own observer may deliver updates here.
            DbC.Require(this, sender == dataObserver, @"Got an update from wrong observer!");

            foreach (DataContainer container in e.Updates)
            {
                // Only the node-count subscription, reference 0, is handled; any other container
                // in the batch is ignored.
                if (container.ClientReference == 0)
                {
                    gridDeviceMeasurements.BeginInit();
                    // Assumes the count arrives as a U32Value. Any other value type makes the cast
                    // yield null, and reading Value throws.
                    uint numNodes = (container.Value as U32Value).Value;

                    // Stays at -1 when no rows are visible, so the loop below starts adding rows
                    // from node 0.
                    int lastIndex = -1;

                    foreach (DataRow row in gridDeviceMeasurements.InnerGridControl.DataRows)
                    {
                        if (row.Visible)
                        {
                            // Example: rows 0 to 4 are visible and numNodes is 3. Rows 3 and 4 are
                            // hidden, lastIndex becomes 2, and nothing is added. If numNodes later
                            // becomes 6, rows 3 to 5 are added or reshown.
                            if ((int)row.Tag >= numNodes)
                            {
                                row.Visible = false;
                                (row as CodiaRow).DataPathValid = false;
                            }
                            else
                            {
                                lastIndex = Math.Max(lastIndex, (int)row.Tag);
                            }
                        }
                    }

                    // Relies on the visible rows always covering 0 to lastIndex with no gaps. This
                    // holds because rows are added in ascending order, hidden from the top, and
                    // cleared all at once.
                    for (int i = lastIndex + 1; i < numNodes; i++)
                    {
                        AddNewRow(i);
                    }

                    gridDeviceMeasurements.EndInit();
                }
            }
        }

        /// <summary>
        /// Change the description of the column. This should be
        /// done by databinding, but for this there is no adaptor yet.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void ComboboxNodeTagSelection_ValueChanged(object sender, System.EventArgs e)
        {
            // Keeps the tag column heading equal to the text currently selected in the combobox.
            colNodeTag.Title = comboboxNodeTagSelection.StringValue;
        }

        #endregion Event Handlers

        #region Helpers

        /// <summary>
        /// Enables the data observer when the data path is valid and the session allows observing;
        /// otherwise disables it and clears the grid.
        /// </summary>
        private void UpdateObserverState()
        {
            // The session state must have at least one bit of 0xF0000 set and none of 0xF000. For
            // example, 0x10000 enables the observer, while 0x11000 disables it because bit 0x1000
            // is set.
            if (FullDataPathValid
                && informationManager != null
                && ((int)informationManager.SessionState & ObservableSessionStatesMask) != 0
                && ((int)informationManager.SessionState & BlockingSessionStatesMask) == 0)
            {
                dataObserver.Enabled = true;
            }
            else
            {
                dataObserver.Enabled = false;
                // Clearing the rows means no stale values stay visible while the observer is off.
                // The next count update after it is re-enabled rebuilds the rows from node 0.
                gridDeviceMeasurements.ClearRows();
            }
        }

        #endregion Helpers
    }
}
