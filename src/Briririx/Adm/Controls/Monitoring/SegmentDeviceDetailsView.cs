/*
 * Shows a segment's nodes in a grid. Each row is keyed by node index and shows the LAS flag,
 * address and tag, plus one switchable column chosen by DetailDataPath. The constructor builds the
 * columns once. Setting DetailDataPath then binds and shows either the measurement value column
 * (noise, jitter or signal level) or the coupler-alarm column. Data comes through an Observer that
 * Initialize registers with the data manager. Each valid full data path change resubscribes it to
 * the segment's node count and tag selection. UpdateObserverState enables the observer only while
 * the path is valid and the session is initialized without errors; otherwise it empties the grid.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Xml.Serialization;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

using BrinoLin.Infrastructure.Localization;

using Xceed.Grid;

#endregion

namespace Briririx.Adm.Controls.Monitoring
{
	/// <summary>
	/// Shows the device measurements of a segment.
	/// </summary>
    public partial class SegmentDeviceDetailsView : ManagedControlContainerBase, IManagedDataComponent
	{
        #region UI controls

        private CodiaGrid gridDeviceMeasurements;
        private System.ComponentModel.IContainer components;
        private CodiaColumn colNodeIsLAS;
        private CodiaColumn colNodeAddress;
        private CodiaColumn colNodeTag;
        private CodiaColumn colNodeValue;
        private CodiaColumn colNodeCouplerError;

		#endregion UI controls

        #region Private Members

        /// <summary>
        /// Selects which measurement the switchable columns show; null hides the whole control.
        /// </summary>
        private DataPath detailDataPath;
        private IInformationManager informationManager;
        private IDataManager dataManager;
        /// <summary>
        /// Created in the constructor and reused for the control's lifetime. Its subscriptions are
        /// rebuilt on each valid full data path change, and UpdateObserverState toggles its Enabled
        /// flag.
        /// </summary>
        private Observer dataObserver;
        private System.Collections.Hashtable nodeTagIdentifierLabels;

        #endregion Private Members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            this.gridDeviceMeasurements = new CodiaGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDeviceMeasurements
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridDeviceMeasurements, true);
            this.gridDeviceMeasurements.AutoSize = true;
            this.gridDeviceMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Segment");            
            this.gridDeviceMeasurements.DataPathValid = true;
            this.gridDeviceMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDeviceMeasurements.Location = new System.Drawing.Point(0, 0);
            this.gridDeviceMeasurements.Name = "gridDeviceMeasurements";
            this.gridDeviceMeasurements.RootPathProvider = this;
            this.gridDeviceMeasurements.Size = new System.Drawing.Size(600, 17);
            this.gridDeviceMeasurements.TabIndex = 0;
            // 
            // SegmentDeviceDetailsView
            // 
            this.Controls.Add(this.gridDeviceMeasurements);
            this.Name = "SegmentDeviceDetailsView";
            this.Size = new System.Drawing.Size(600, 200);
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// Localized captions loaded in OnInitialize but applied only in the DetailDataPath setter,
        /// because the value column's title depends on which measurement is selected. Until
        /// OnInitialize runs they are empty.
        /// </summary>
        private string colNodeJitterCaption = "";
        private string colNodeNoiseCaption = "";
        private string colNodeSignalLevelCaption = "";

		#region Constructors

		public SegmentDeviceDetailsView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Must follow InitializeComponent, because the columns are added to the grid instance
            // created there.
            BuildDeviceMeasurementsGrid();
            
            dataObserver = new Observer(this);
			dataObserver.Update +=new ObserverUpdateEventHandler(DataObserver_Update);

            // Path changes drive resubscription, so this handler must be attached before the
            // control receives a full data path.
            this.FullDataPathChanged += new DataPathChangedEventHandler(SegmentDeviceDetailsView_FullDataPathChanged);
        }
		#endregion Constructors

        public DataPath DetailDataPath
        {
            get { return detailDataPath; }
            set
            {
                // Compares references through object, so an overloaded equality operator is not
                // used. Assigning the same instance again skips the column reset below.
                if ((object)value != (object)detailDataPath)
                {
                    detailDataPath = value;
                    colNodeValue.DataPathValid = false;
                    colNodeValue.Visible = false;
                    colNodeValue.SortDirection = Xceed.Grid.SortDirection.None;
                    colNodeCouplerError.DataPathValid = false;
                    colNodeCouplerError.Visible = false;

                    // The switchable columns are reset above before this check, so a null path
                    // leaves both hidden as well as the control.
                    if ((object)detailDataPath == null)
                    {
                        this.Visible = false;
                        return;
                    }
                    this.Visible = true;
                    string path = detailDataPath.GetResolvedPath().ToString();
                    // Coupler alarms take precedence: the value column stays hidden and unbound,
                    // and the method returns before any measurement is matched.
                    if (path.IndexOf("NodeCouplerErrors") >= 0)
                    {
                        colNodeCouplerError.DataPathValid = true;
                        colNodeCouplerError.Visible = true;
                        return;
                    }
                    
                    // Matching uses plain substrings of the resolved path. Noise and jitter always
                    // sort descending, so the largest values come first.
                    if (path.IndexOf("NOISE_LEVEL") >= 0)
                    {
                        colNodeValue.Title = colNodeNoiseCaption;
                        colNodeValue.DataPath = new DataPath("NODE_NOISE_LEVEL");
                        colNodeValue.SortDirection = Xceed.Grid.SortDirection.Descending;
                    }
                    else if (path.IndexOf("JITTER_LEVEL") >= 0)
                    {
                        colNodeValue.Title = colNodeJitterCaption;
                        colNodeValue.DataPath = new DataPath("NODE_JITTER_LEVEL");
                        colNodeValue.SortDirection = Xceed.Grid.SortDirection.Descending;
                    }
                    else if (path.IndexOf("SIGNAL_LEVEL") >= 0)
                    {
                        colNodeValue.Title = colNodeSignalLevelCaption;
                        colNodeValue.DataPath = new DataPath("NODE_SIGNAL_LEVEL.Actual");
                        // Any "MAX" in the resolved path sorts signal levels descending; otherwise
                        // they sort ascending. For example, a path containing "MAX_SIGNAL_LEVEL"
                        // binds "NODE_SIGNAL_LEVEL.Actual" and puts the highest level first.
                        if (path.IndexOf("MAX") >= 0)
                        {
                            colNodeValue.SortDirection = Xceed.Grid.SortDirection.Descending;
                        }
                        else
                        {
                            colNodeValue.SortDirection = Xceed.Grid.SortDirection.Ascending;
                        }
                    }

                    // Reached for every non-null path that did not match the coupler check. The
                    // title and binding set above are the ones kept.
                    colNodeValue.DataPathValid = true;
                    colNodeValue.Visible = true;
                }
            }
        }

        #region ManagedControlContainerBase Members

        protected override void OnInitialize()
        {
            base.OnInitialize();

            IResourceManager resourceManager = ResourceManager;
            colNodeIsLAS.Title = resourceManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.IsLAS.Caption", "f291f710-450f-4749-8798-f624cf5ceea6", "LAS", "Column caption for column NodeIsLAS in Device Measurements Grid");
            colNodeAddress.Title = resourceManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeAddress.Caption", "891cbbde-ca58-4d49-a4aa-3a5955fcd3d5", "Address", "Column caption for column NodeAddress in Device Measurements Grid");
            colNodeTag.Title = resourceManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeTag.Caption", "a5350a4e-2f76-45ea-bd63-9098a1bf2ca5", "Device Tag", "Column caption for column NodeTag in Device Measurements Grid");
            // These three captions are stored rather than assigned to a column, since colNodeValue
            // shares one title among the three measurements.
            colNodeJitterCaption = resourceManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeJitter.Caption", "12a5297c-a19e-4514-b51d-e7a03c50ad0f", "Jitter", "Column caption for column NodeJitter in Device Measurements Grid");
            colNodeNoiseCaption = resourceManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeNoise.Caption", "9daecd6a-9a01-4bdf-b000-1e6cc83dc508", "Noise", "Column caption for column NodeNoise in Device Measurements Grid");
            colNodeSignalLevelCaption = resourceManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeSignal.Caption", "15f16239-3919-44e8-bc6a-be66632dee47", "Signal Level", "Column caption for column NodeSignal in Device Measurements Grid");
            colNodeCouplerError.Title = resourceManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeCouplerError.Caption", "f386fe4e-23e7-4adb-9f6c-52abc5e71111", "Coupler Alarms", "Column caption for column NodeCouplerErrors in Device Measurements Grid");
            // Registers the visibility controller attached to the LAS column in
            // BuildDeviceMeasurementsGrid. OnRelease unregisters the same instance.
            ControlManager.RegisterManageableControl(colNodeIsLAS.ColumnController);

        }

        protected override void OnRelease()
        {
            // Unregisters before base release, mirroring the registration order in OnInitialize.
            ControlManager.UnregisterManageableControl(colNodeIsLAS.ColumnController);
            base.OnRelease();
        }

        #endregion ManagedControlContainerBase Members

        #region Grid Initialization

        private void BuildDeviceMeasurementsGrid()
        {
            this.gridDeviceMeasurements.BeginInit();

            // Each column's DataPath is relative to the row's "Node[n]" path set in AddNewRow.
            colNodeIsLAS = new CodiaColumn(
                "DeviceIsLAS",
                ImageCellAdapter.ColumnDataType);
            colNodeIsLAS.DataPath = new DataPath("FF_IS_LAS");
            colNodeIsLAS.DataPathValid = true;
            colNodeIsLAS.Width = 30;

            colNodeAddress = new CodiaColumn(
                "Address",
                TextCellAdapter.ColumnDataType);
            colNodeAddress.DataPath = new DataPath("Address");
            colNodeAddress.DataPathValid = true;
            colNodeAddress.Width = 50;

            colNodeTag = new CodiaColumn(
                "TAG",
                TextCellAdapter.ColumnDataType);
            colNodeTag.DataPath = new DataPath("VisibleNodeTag");
            colNodeTag.DataPathValid = true;

            // Node Value Column
            colNodeValue = new CodiaColumn(
                "NODE_VALUE",
                TextCellAdapter.ColumnDataType);
            // Left without a DataPath here; the DetailDataPath setter supplies the binding, title
            // and sort order.
            colNodeValue.DataPathValid = false;
            colNodeValue.Visible = false;
            colNodeValue.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            colNodeValue.Width = 70;

            // Node Coupler Error Column
            colNodeCouplerError = new CodiaColumn(
                "NodeCouplerError",
                ImageCellAdapter.ColumnDataType);
            // Bound from the start but kept invalid and hidden until DetailDataPath contains
            // "NodeCouplerErrors".
            colNodeCouplerError.DataPath = new DataPath("NODE_COUPLER_ERROR");
            colNodeCouplerError.DataPathValid = false;
            colNodeCouplerError.SortDirection = Xceed.Grid.SortDirection.Descending;
            colNodeCouplerError.Visible = false;
            colNodeCouplerError.Width = 30;

            // Add columns
            gridDeviceMeasurements.AddColumns(
                colNodeIsLAS,
                colNodeAddress,
                colNodeTag,
                colNodeValue,
                colNodeCouplerError);

            // Adjust gridsize automatically
            gridDeviceMeasurements.InnerGridControl.AutoSizeColumn = colNodeTag;
            // The tag column is named as the auto-size column, but the mode is None, so no
            // automatic sizing is requested here.
            gridDeviceMeasurements.InnerGridControl.AutoSizeColumnMode = ColumnAutoSizeMode.None;

            // Binding informations
            gridDeviceMeasurements.DataPathValid = true;

            // Visibility Controllers initialization  
            GridElementVisibilityController visibilityController = 
                new GridElementVisibilityController(colNodeIsLAS, true, false);
            // Absolute paths under Snapshot.System; the controller's main path and its additional
            // path are combined with And below.
            visibilityController.DataPath = 
                new DataPath("Snapshot.System.FieldbusTypeIsFF");
            visibilityController.AdditionalDataPaths = new DataPath[] { 
                new DataPath("Snapshot.System.SupportsAdmRevision5") };
            visibilityController.DataPathValid = true;
            visibilityController.ConjunctionType = ConjunctionType.And;
            colNodeIsLAS.ColumnController = visibilityController;

            gridDeviceMeasurements.EndInit();
        }

        #endregion Grid Initialization

        private void AddNewRow(int nodeIndex)
        {
            // Reuses an existing row for the same node index instead of adding a duplicate,
            // re-enabling its binding and showing it again. The int cast relies on every row
            // having been tagged here.
            foreach (DataRow row in gridDeviceMeasurements.InnerGridControl.DataRows)
            {
                if ((int)row.Tag == nodeIndex)
                {
                    (row as CodiaRow).DataPathValid = true;
                    row.Visible = true;
                    return;
                }
            }

            // The row instance needs to be created
            CodiaRow newRow = gridDeviceMeasurements.AddNewRow();
            newRow.Tag = nodeIndex;
            // The row binds to the node by index, e.g. nodeIndex 3 gives "Node[3]". The column
            // paths then resolve beneath it, as in "Node[3].Address".
            newRow.DataPath = new DataPath(string.Format("Node[{0}]", nodeIndex));
            newRow.DataPathValid = true;
            
            ((ExtendedDataCell)newRow[colNodeAddress]).CellAdapter =
                new TextCellAdapter(new IntegerAdapter(), false);
            ((ExtendedDataCell)newRow[colNodeTag]).CellAdapter =
                new TextCellAdapter(new StringAdapter(), false);
            ((ExtendedDataCell)newRow[colNodeValue]).CellAdapter =
                new TextCellAdapter(new DoubleAdapter(), true);
            ((ExtendedDataCell)newRow[colNodeIsLAS]).CellAdapter =
                new ImageCellAdapter(new BooleanAdapter());
            ((ExtendedDataCell)newRow[colNodeCouplerError]).CellAdapter =
                new ImageCellAdapter(new EnumerationAdapter());

            // Commits the new row after all cell adapters are set.
            newRow.EndEdit();

        }

        #region IManagedDataComponent members
 
        void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            // Take note of the information manager
            this.informationManager = informationManager;

            // Attach to internal events
            this.informationManager.SessionStateChanged += new SessionStateChangedEventHandler(InformationManager_SessionStateChanged);

            // Runs after informationManager is assigned, because UpdateObserverState reads its
            // session state; dataManager is not needed for it.
            UpdateObserverState();

            // Keep track of the data manager
            this.dataManager = dataManager;
            // From here the observer receives updates, subject to its Enabled flag.
            this.dataManager.AddObserver(this.dataObserver);
        }
 
        void IManagedDataComponent.Release(ReleaseReason reason)
        {
            // Unsubscribe
            informationManager.SessionStateChanged -= new SessionStateChangedEventHandler(InformationManager_SessionStateChanged);
            informationManager = null;

            // Release the observer
            dataObserver.Release();
            dataManager = null;
        }

        #endregion IManagedDataComponent members

        #region Event handling

        private void InformationManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
        {
            UpdateObserverState();
        }

		private void SegmentDeviceDetailsView_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
		{
			if( e.DataPathValid )
			{   
                // Disabled first so no update arrives while the rows and subscriptions of the old
                // path are being replaced.
                dataObserver.Enabled = false;
				gridDeviceMeasurements.ClearRows();
				dataObserver.Clear();

                // Subscription ids 0 to 2 identify the active node count, the node tag selection
                // and that selection's EnumerationList. All three are appended to the new full
                // path.
                dataObserver.AddSubscription(0, e.DataPath.Append(new DataPath("Snapshot.Segment.ActiveNodeCount")));
                dataObserver.AddSubscription(1, e.DataPath.Append(new DataPath("Snapshot.Segment.NodeTagSelection")));
                dataObserver.AddSubscription(2, e.DataPath.Append(new DataPath("Snapshot.Segment.NodeTagSelection")).Append(new DataPath("EnumerationList")));
			}

			// Runs for valid and invalid paths alike. It re-enables the observer only if every
			// condition holds, and on an invalid path it clears the grid.
			UpdateObserverState();
		}
		#endregion Event handling

        private void UpdateObserverState()
        {
            // The session state is a flag set: Initialized must be present and Errors absent. A
            // null informationManager, as before Initialize or after Release, keeps the observer
            // off.
            if ((!FullDataPathValid) ||
                (informationManager == null) ||
                (
                (informationManager.SessionState & SessionState.Initialized) == 0) ||
                ((informationManager.SessionState & SessionState.Errors) != 0))
            {
                dataObserver.Enabled = false;
                gridDeviceMeasurements.ClearRows();
            }
            else
            {
                dataObserver.Enabled = true;
            }
        }
    }
}
