using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>
    /// A grid of data objects: each row names a path below the grid's, each column (or cell) a path
    /// below the row's, and each cell's adapter shows the data found there. When the GUI starts the
    /// grid subscribes the data of every cell with an adapter (and of cells given one later)
    /// through the data manager.
    /// </summary>
    public class CodiaGrid : UserControl, ISupportInitialize, IDataPathProvider, IManagedDataComponent, IManageableControl
    {
        private readonly ExtendedGridControl _innerGridControl = new ExtendedGridControl();
        private readonly DataPathProvider _dataPathProvider;
        private readonly CodiaRow _rowTemplate = new CodiaRow();
        private readonly List<DataTypeAdapterBaseBase> _connectedAdapters = new List<DataTypeAdapterBaseBase>();
        private readonly CodiaColumn _statusColumn;
        private readonly global::Xceed.Grid.ColumnManagerRow _headerRow = new global::Xceed.Grid.ColumnManagerRow();
        private IDataManager _dataManager;
        private IResourceManager _resourceManager;

        public CodiaGrid()
        {
            _dataPathProvider = new DataPathProvider(this, OwnFullDataPathChanged);
            _innerGridControl.Dock = DockStyle.Fill;
            _innerGridControl.DataRowTemplate = _rowTemplate;
            _innerGridControl.FixedHeaderRows.Add(_headerRow);
            Controls.Add(_innerGridControl);
            _statusColumn = new CodiaColumn("Status", typeof(System.Drawing.Image));
            _statusColumn.Title = string.Empty;
            _statusColumn.Width = 20;
            _statusColumn.ReadOnly = true;
            AddColumns(_statusColumn);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExtendedGridControl InnerGridControl
        {
            get { return _innerGridControl; }
        }

        /// <summary>The row of the column titles above the grid's rows.</summary>
        [Browsable(false)]
        public global::Xceed.Grid.ColumnManagerRow HeaderRow
        {
            get { return _headerRow; }
        }

        /// <summary>Raised when the grid's data path, its validity or its root changes.</summary>
        public event DataPathChangedEventHandler FullDataPathChanged
        {
            add { _dataPathProvider.FullDataPathChanged += value; }
            remove { _dataPathProvider.FullDataPathChanged -= value; }
        }

        public DataPath DataPath
        {
            get { return _dataPathProvider.DataPath; }
            set { _dataPathProvider.DataPath = value; }
        }

        public bool DataPathValid
        {
            get { return _dataPathProvider.DataPathValid; }
            set { _dataPathProvider.DataPathValid = value; }
        }

        public IDataPathProvider RootPathProvider
        {
            get { return _dataPathProvider.RootPathProvider; }
            set { _dataPathProvider.RootPathProvider = value; }
        }

        public DataPath FullDataPath
        {
            get { return _dataPathProvider.FullDataPath; }
        }

        /// <summary>The column for each row's data state (the first one).</summary>
        public CodiaColumn StatusColumn
        {
            get { return _statusColumn; }
        }

        /// <summary>Whether the column for each row's data state is shown.</summary>
        public bool StatusColumnVisible
        {
            get { return _statusColumn.Visible; }
            set { _statusColumn.Visible = value; }
        }

        public void AddColumns(params global::Xceed.Grid.Column[] columns)
        {
            foreach (global::Xceed.Grid.Column column in columns)
            {
                _innerGridControl.Columns.Add(column);
                CodiaCell templateCell = new CodiaCell();
                templateCell.Initialize(column.FieldName);
                _rowTemplate.Cells.Add(templateCell);
            }
        }

        /// <summary>The size that shows the inner grid's rows and columns (an auto-sized grid takes it).</summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            System.Drawing.Size inner = _innerGridControl.GetPreferredSize(proposedSize);
            return new System.Drawing.Size(inner.Width + Padding.Horizontal, inner.Height + Padding.Vertical);
        }

        /// <summary>Makes the column as wide as its widest title or cell text.</summary>
        public void PerformColumnAutoSize(global::Xceed.Grid.Column column)
        {
            column.Width = _innerGridControl.GetFittedWidth(column);
        }

        /// <summary>A new row with a cell for each column, added to the grid.</summary>
        public CodiaRow AddNewRow()
        {
            CodiaRow row = (CodiaRow)_innerGridControl.DataRows.AddNew();
            row.Grid = this;
            row.BeginEdit();
            return row;
        }

        public void ClearRows()
        {
            foreach (global::Xceed.Grid.DataRow row in _innerGridControl.DataRows)
            {
                foreach (global::Xceed.Grid.Cell cell in row.Cells)
                {
                    ReleaseCell(cell as CodiaCell);
                }
            }
            _innerGridControl.DataRows.Clear();
        }

        public IResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        public IInteractionManager InteractionManager { get; private set; }

        /// <summary>The control that sums up the data states of the grid's cells with others', or null.</summary>
        public IDataStateProvider StateSummarizer { get; set; }

        public IInformationManager InformationManager { get; private set; }

        /// <summary>
        /// The state of the data the grid's cells show: Initialized until a value arrived,
        /// Refreshing while some cells' values have arrived and others not yet, then the worst
        /// state of the cells (UpdatedOk, UpdatedError).
        /// </summary>
        [Browsable(false)]
        public DataState DataState
        {
            get
            {
                int arrived = 0;
                DataState worst = DataState.UpdatedOk;
                foreach (DataTypeAdapterBaseBase adapter in _connectedAdapters)
                {
                    if (adapter.DataState == DataState.Initialized)
                    {
                        continue;
                    }
                    arrived++;
                    if (adapter.DataState > worst)
                    {
                        worst = adapter.DataState;
                    }
                }
                if (arrived == 0)
                {
                    return DataState.Initialized;
                }
                return arrived < _connectedAdapters.Count ? DataState.Refreshing : worst;
            }
        }

        protected IDataManager DataManager
        {
            get { return _dataManager; }
        }

        /// <summary>The GUI's control manager (null before the GUI starts).</summary>
        protected IControlManager ControlManager
        {
            get { return _dataManager as IControlManager; }
        }

        /// <summary>Runs when the GUI starts, once the managers are set and before the cells are subscribed.</summary>
        protected virtual void OnInitialize()
        {
        }

        public void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            _dataManager = dataManager;
            _resourceManager = resourceManager;
            InteractionManager = interactionManager;
            InformationManager = informationManager;
            OnInitialize();
            IControlManager controlManager = dataManager as IControlManager;
            if (controlManager != null)
            {
                foreach (global::Xceed.Grid.Column column in _innerGridControl.Columns)
                {
                    GridElementVisibilityController columnController = column is CodiaColumn ? ((CodiaColumn)column).ColumnController as GridElementVisibilityController : null;
                    if (columnController != null)
                    {
                        columnController.Connect(controlManager);
                    }
                }
            }
            foreach (global::Xceed.Grid.DataRow row in _innerGridControl.DataRows)
            {
                foreach (global::Xceed.Grid.Cell cell in row.Cells)
                {
                    CodiaCell codiaCell = cell as CodiaCell;
                    if (codiaCell != null)
                    {
                        ConnectCell(codiaCell);
                    }
                }
                CodiaRow codiaRow = row as CodiaRow;
                if (controlManager != null && codiaRow != null && codiaRow.RowController != null)
                {
                    codiaRow.RowController.Connect(controlManager);
                }
            }
        }

        public void Release(ReleaseReason reason)
        {
            foreach (DataTypeAdapterBaseBase adapter in _connectedAdapters)
            {
                adapter.Release();
            }
            _connectedAdapters.Clear();
            foreach (global::Xceed.Grid.DataRow row in _innerGridControl.DataRows)
            {
                CodiaRow codiaRow = row as CodiaRow;
                if (codiaRow != null && codiaRow.RowController != null)
                {
                    codiaRow.RowController.Release();
                }
            }
            _dataManager = null;
        }

        /// <summary>
        /// The grid's path or its root's changed (e.g. the device a data path panel shows): a
        /// started grid binds its cells anew, to their new full paths.
        /// </summary>
        private void OwnFullDataPathChanged(object sender, DataPathChangedEventArgs e)
        {
            if (_dataManager == null)
            {
                return;
            }
            foreach (DataTypeAdapterBaseBase adapter in _connectedAdapters)
            {
                adapter.Release();
            }
            _connectedAdapters.Clear();
            foreach (global::Xceed.Grid.DataRow row in _innerGridControl.DataRows)
            {
                foreach (global::Xceed.Grid.Cell cell in row.Cells)
                {
                    if (cell is CodiaCell)
                    {
                        ConnectCell((CodiaCell)cell);
                    }
                }
            }
        }

        /// <summary>Subscribes the data of the cell's adapter, once the grid is started.</summary>
        internal void ConnectCell(CodiaCell cell)
        {
            CodiaCellAdapterBase adapter = cell.CellAdapter as CodiaCellAdapterBase;
            if (_dataManager == null || adapter == null)
            {
                return;
            }
            foreach (DataTypeAdapterBaseBase dataTypeAdapter in adapter.DataTypeAdapters)
            {
                if (!_connectedAdapters.Contains(dataTypeAdapter))
                {
                    _connectedAdapters.Add(dataTypeAdapter);
                    dataTypeAdapter.Initialize(_dataManager, _resourceManager);
                }
            }
        }

        private void ReleaseCell(CodiaCell cell)
        {
            CodiaCellAdapterBase adapter = cell != null ? cell.CellAdapter as CodiaCellAdapterBase : null;
            if (adapter == null)
            {
                return;
            }
            foreach (DataTypeAdapterBaseBase dataTypeAdapter in adapter.DataTypeAdapters)
            {
                if (_connectedAdapters.Remove(dataTypeAdapter))
                {
                    dataTypeAdapter.Release();
                }
            }
        }

        public void BeginInit()
        {
            _dataPathProvider.BeginInit();
            _innerGridControl.BeginInit();
        }

        public void EndInit()
        {
            _innerGridControl.EndInit();
            _dataPathProvider.EndInit();
        }
    }
}
