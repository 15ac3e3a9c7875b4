/*
 * Shows a grid of fieldbus nodes for the segment under the section's data path, with one row per
 * node index bound to "Node[i]". When the section's full data path becomes valid, the data
 * observer subscribes to that path's ActiveNodeCount under client reference 0. Each count update
 * hides rows whose index is at or above the count and adds or re-shows rows up to it. The observer
 * runs only while the control's full data path is valid and the session reports GUI data with no
 * error bits; otherwise it is disabled and the grid is emptied. The information and data managers
 * are attached in IManagedDataComponent.Initialize and detached in Release.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;
using System.Windows.Forms.Design;


namespace Briririx.Adm.Controls.Monitoring
{
  /// <summary>
  /// Zeigt die Liste der vorhandenen Devices anhand einer NodeID-Liste an.
  /// </summary>
  public class DeviceList : ManagedControlContainerBase, IManagedDataComponent
  {
    private System.ComponentModel.IContainer components;
    private CodiaGrid gridDeviceList;

    /// <summary>
    /// Column fields are created in BuildDeviceMeasurementsGrid and titled in OnInitialize. Only
    /// the LAS and ID columns get visibility controllers, which must be registered and unregistered
    /// with the control manager.
    /// </summary>
    private CodiaColumn _colNodeIsLas;
    private CodiaColumn _colNodeAddress;
    private CodiaColumn _colNodeTag;
    private CodiaColumn _colNodeId;
    private CodiaColumn _colNodeType;

    //Basic Settings
    IInformationManager _informationManager;
    IDataManager        _dataManager;
    /// <summary>
    /// Created once in the constructor. Its subscriptions are rebuilt on every valid section path
    /// change, and its Enabled flag is owned by UpdateObserverState.
    /// </summary>
    readonly Observer   _dataObserver;
    /// <summary>
    /// Bound to "^.Snapshot.Segment" in InitializeComponent. Its full data path is the base for the
    /// ActiveNodeCount subscription and the root for every row's "Node[i]" path.
    /// </summary>
    private ParameterSection sectionDeviceList;
    private StandardControlTemplate standardControlTemplateGrid;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceList"/> class.
    /// </summary>
    public DeviceList()
    {
      // Must come first: BuildDeviceMeasurementsGrid and the event hookup below dereference the
      // designer-created gridDeviceList and sectionDeviceList.
      InitializeComponent();

      // Columns must exist before OnInitialize, which sets their titles and registers their
      // controllers.
      BuildDeviceMeasurementsGrid();

      _dataObserver          = new Observer(this);
      _dataObserver.Update  += new ObserverUpdateEventHandler(DataObserverUpdate);

      // This is the only place the ActiveNodeCount subscription gets created, so without this
      // handler the grid would never fill.
      sectionDeviceList.FullDataPathChanged += new DataPathChangedEventHandler(SectionDeviceMeasurementsFullDataPathChanged);
    }

    /// <summary>
    /// Called when the control container should initialize.
    /// </summary>
    protected override void OnInitialize()
    {
      base.OnInitialize();

      IResourceManager resourceManager = base.ResourceManager;

      // Overwrites the "Nodes" caption set by the designer with the localized string.
      sectionDeviceList.HeaderCaption.Text = resourceManager.GetString(
        "Monitoring.Strings",
        "Section.DeviceList.Caption",
        "0129baa6-9065-422d-b5a4-c8cf489e4b6b",
        "Devices",
        "Parameter Section Title");


      _colNodeIsLas.Title = resourceManager.GetString(
        "Monitoring.Strings",
        "DeviceList.Columns.IsLAS.Caption",
        "2b7f087b-3b7a-4616-9e47-8f1c4a752d8a",
        "LAS",
        "Column caption for column NodeIsLAS in Device List Grid");

      _colNodeAddress.Title = resourceManager.GetString(
        "Monitoring.Strings",
        "DeviceList.Columns.NodeAddress.Caption",
        "faa0f6c2-4a73-4b4e-93b6-5086bfe67db2",
        "Address",
        "Column caption for column NodeAddress in Device List Grid");

      _colNodeTag.Title = resourceManager.GetString(
        "Monitoring.Strings",
        "DeviceList.Columns.NodeTag.Caption",
        "b6670cfd-7581-4473-9ae8-090708d31bb9",
        "Tag",
        "Column caption for column NodeTag in Device List Grid");

      _colNodeId.Title = resourceManager.GetString(
        "Monitoring.Strings",
        "DeviceList.Columns.NodeId.Caption",
        "84dedcf0-3c82-4649-b513-ef50f72c9f50",
        "ID",
        "Column caption for column NodeId in Device List Grid");

      _colNodeType.Title = resourceManager.GetString(
        "Monitoring.Strings",
        "DeviceList.Columns.NodeType.Caption",
        "00b666bb-211a-47ad-8b57-6c5ce0d1774c",
        "Type",
        "Column caption for column NodeType in Device List Grid");

      // Register controls with IControlManager. The manageable column controllers
      // must be managed explicitly.
      ControlManager.RegisterManageableControl(_colNodeIsLas.ColumnController);
      // Only these two columns carry controllers; OnRelease unregisters the same two.
      ControlManager.RegisterManageableControl(_colNodeId.ColumnController);
    }

    /// <summary>
    /// Called when the control container should release its resources.
    /// </summary>
    protected override void OnRelease()
    {
      // Unregistered before base.OnRelease, mirroring the registration done after
      // base.OnInitialize.
      ControlManager.UnregisterManageableControl(_colNodeIsLas.ColumnController);
      ControlManager.UnregisterManageableControl(_colNodeId.ColumnController);

      base.OnRelease();
    }

    /// <summary>
    /// Builds the device measurements grid.
    /// </summary>
    private void BuildDeviceMeasurementsGrid()
    {
      // Paired with EndInit at the end so the grid applies all column and controller settings at
      // once.
      gridDeviceList.BeginInit();

      // Build columns.
      _colNodeIsLas              = new CodiaColumn("DeviceIsLAS", ImageCellAdapter.ColumnDataType); 
      _colNodeIsLas.VerticalAlignment = Xceed.Grid.VerticalAlignment.Top;
      // The LAS column uses the image cell data type with a 30-pixel width and no sorting, showing
      // the boolean as an image.
      _colNodeIsLas.DataPath = new DataPath("FF_IS_LAS");
      _colNodeIsLas.DataPathValid    = true;
      _colNodeIsLas.Width            = 30;
      _colNodeIsLas.CanBeSorted      = false;

      _colNodeAddress            = new CodiaColumn("Address",      TextCellAdapter.ColumnDataType);
      _colNodeAddress.DataPath   = new DataPath("Address");
      _colNodeAddress.DataPathValid    = true;
      _colNodeAddress.Width            = 35;
      // Sorting by address orders rows by node address regardless of the order in which node
      // indices were added.
      _colNodeAddress.SortDirection    = Xceed.Grid.SortDirection.Ascending;

      _colNodeTag                = new CodiaColumn("TAG",        TextCellAdapter.ColumnDataType);
      _colNodeTag.DataPath       = new DataPath("VisibleNodeTag");
      _colNodeTag.DataPathValid        = true;
      _colNodeTag.Width                = 175;

      _colNodeId                 = new CodiaColumn("ID",        TextCellAdapter.ColumnDataType);
      _colNodeId.DataPath        = new DataPath("DeviceID");
      _colNodeId.DataPathValid         = true;
      _colNodeId.Width                 = 175;

      _colNodeType               = new CodiaColumn("Type",      TextCellAdapter.ColumnDataType);
      _colNodeType.DataPath      = new DataPath("DeviceType");
      _colNodeType.DataPathValid       = true;
      _colNodeType.Width               = 175;

      gridDeviceList.AddColumns(_colNodeIsLas,
                                _colNodeAddress,
                                _colNodeTag,
                                _colNodeId,
                                _colNodeType);

      // The Tag column absorbs the extra width by expanding to its contents.
      gridDeviceList.InnerGridControl.AutoSizeColumn            = _colNodeTag;
      gridDeviceList.InnerGridControl.AutoSizeColumnMode        = ColumnAutoSizeMode.ExpandContents;

      // Build grid
      gridDeviceList.DataPathValid = true;

      // The LAS column's visibility depends on two flags combined with And. It shows only when
      // both FieldbusTypeIsFF and SupportsAdmRevision5 hold. The "^" paths resolve against this
      // control as root provider.
      _colNodeIsLas.ColumnController = new GridElementVisibilityController(
                                           _colNodeIsLas,
                                           true,
                                           false);
      ((GridElementVisibilityController)_colNodeIsLas.ColumnController).RootPathProvider = this;
      ((GridElementVisibilityController)_colNodeIsLas.ColumnController).DataPath = new DataPath(
                                           "^.Snapshot.System.FieldbusTypeIsFF");

      ((GridElementVisibilityController)_colNodeIsLas.ColumnController).AdditionalDataPaths = new DataPath[]{ new DataPath("^.Snapshot.System.SupportsAdmRevision5") };
      ((GridElementVisibilityController)_colNodeIsLas.ColumnController).DataPathValid = true;
      ((GridElementVisibilityController)_colNodeIsLas.ColumnController).ConjunctionType = ConjunctionType.And;

      // The ID column depends on FieldbusTypeIsFF alone, with no additional paths or conjunction.
      _colNodeId.ColumnController = new GridElementVisibilityController(
                                           _colNodeId,
                                           true,
                                           false);
      ((GridElementVisibilityController)_colNodeId.ColumnController).RootPathProvider = this;
      ((GridElementVisibilityController)_colNodeId.ColumnController).DataPath = new DataPath(
                                           "^.Snapshot.System.FieldbusTypeIsFF");

      ((GridElementVisibilityController)_colNodeId.ColumnController).DataPathValid = true;
      

      gridDeviceList.EndInit();
    }

    /// <summary>
    /// Adds a new node row or shows a hidden one.
    /// </summary>
    /// <param name="nodeIndex">Index of the node.</param>
    private void AddNewRow(int nodeIndex)
    {
      // Re-use empty rows.
      foreach (DataRow row in gridDeviceList.InnerGridControl.DataRows)
      {
        // Tag holds the node index as an int, which AddNewRow sets on every row it creates. A
        // matching row, usually one hidden by DataObserverUpdate, gets its data path re-enabled so
        // it resumes showing node data.
        if ((int)row.Tag == nodeIndex)
        {
          ((CodiaRow)row).DataPathValid = true;
          row.Visible = true;
          return;
        }
      }

      // Create new row.
      CodiaRow nodeRow = gridDeviceList.AddNewRow();
      nodeRow.Tag = nodeIndex;
      // Example: index 3 gives "Node[3]", resolved below the section's segment path.
      nodeRow.DataPath = new DataPath(String.Format("Node[{0}]", nodeIndex));
      nodeRow.DataPathValid = true;

      // Set adapters depending on the column.
      ((ExtendedDataCell)nodeRow[_colNodeType]).CellAdapter = new TextCellAdapter(new StringAdapter(), false);
      ((ExtendedDataCell)nodeRow[_colNodeId]).CellAdapter = new TextCellAdapter(new StringAdapter(), false);
      ((ExtendedDataCell)nodeRow[_colNodeTag]).CellAdapter = new TextCellAdapter(new StringAdapter(), false);
      ((ExtendedDataCell)nodeRow[_colNodeAddress]).CellAdapter = new TextCellAdapter(new IntegerAdapter(), false);
      ((ExtendedDataCell)nodeRow[_colNodeIsLas]).CellAdapter = new ImageCellAdapter(new BooleanAdapter());

      // Commits the new row after its tag, path and adapters are set.
      nodeRow.EndEdit();
    }

    #region IManageableControl Members

    #region IManagedDataComponent Members

    void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
    {
      // Stored before UpdateObserverState, which checks _informationManager for null and reads its
      // session state.
      _informationManager = informationManager;
      _informationManager.SessionStateChanged += new SessionStateChangedEventHandler(InformationManagerSessionStateChanged);
      UpdateObserverState();

      _dataManager        = dataManager;
      // Registers the observer with the data manager; _dataObserver.Release undoes this in
      // Release.
      _dataManager.AddObserver(_dataObserver);
    }

    void IManagedDataComponent.Release(ReleaseReason reason)
    {
      // Removing a fresh delegate works because delegate equality compares target and method.
      _informationManager.SessionStateChanged -= new SessionStateChangedEventHandler(InformationManagerSessionStateChanged);
      _informationManager = null;

      _dataObserver.Release();

      _dataManager = null;
    }

    #endregion

    #endregion

    /// <summary>
    /// Handles the SessionStateChanged event of the IInformationManager component.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="SessionStateChangedEventArgs"/> instance containing the event data.</param>
    private void InformationManagerSessionStateChanged(object sender, SessionStateChangedEventArgs e)
    {
      UpdateObserverState();
    }

    /// <summary>
    /// Handles the FullDataPathChanged event of the device list section.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DataPathChangedEventArgs"/> instance containing the event data.</param>
    private void SectionDeviceMeasurementsFullDataPathChanged(object sender, DataPathChangedEventArgs e)
    {
      // When the path is invalid, the old subscription stays, but UpdateObserverState below
      // disables the observer and clears the grid.
      if (e.DataPathValid)
      {
        // Disabled while rows and subscriptions are cleared. Enabling again is left to
        // UpdateObserverState.
        _dataObserver.Enabled = false;

        gridDeviceList.ClearRows();
        _dataObserver.Clear();

        // Reference 0 is the only one DataObserverUpdate acts on.
        _dataObserver.AddSubscription(0, e.DataPath.Append(new DataPath("ActiveNodeCount")));
      }

      UpdateObserverState();
    }

    /// <summary>
    /// Updates the state of the observer.
    /// </summary>
    private void UpdateObserverState()
    {
      // Requires the DataForGUI bit set and no bit of DataErrorMask set. For example, a state
      // containing DataForGUI plus any error bit still disables the observer.
      if (base.FullDataPathValid && 
          _informationManager != null &&
         (_informationManager.SessionState & SessionState.DataForGUI)   != SessionState.None && 
         (_informationManager.SessionState & SessionState.DataErrorMask) == SessionState.None)
      {
        _dataObserver.Enabled = true;
      }
      else
      {
        _dataObserver.Enabled = false;
        // After clearing, the next count update rebuilds rows from index 0, because no visible
        // rows remain.
        gridDeviceList.ClearRows();
      }
    }

    /// <summary>
    /// Handles the Update event of the DataObserver component.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ObserverUpdateEventArgs"/> instance containing the event data.</param>
    private void DataObserverUpdate(object sender, ObserverUpdateEventArgs e)
    {
      // Contract check; this handler is wired only to _dataObserver.
      DbC.Require(this, sender == _dataObserver, "Got an update from wrong observer!");

      foreach (DataContainer item in e.Updates)
      {
        // Updates for other client references are ignored.
        if (item.ClientReference == 0)
        {
          gridDeviceList.BeginInit();

          // The count value must be a U32Value; any other value type makes this cast throw.
          UInt32 deviceCount = ((U32Value)item.Value).Value;

          // Starting at -1 makes the loop below begin at index 0 when no rows are visible.
          int oldMaximumIndex = -1;
          foreach (DataRow row in gridDeviceList.InnerGridControl.DataRows)
          {
            if (row.Visible)
            {
              // Example: visible rows 0–4 and a count of 3 hide rows 3 and 4 and leave
              // oldMaximumIndex at 2, so nothing is added. A count of 6 instead leaves it at 4 and
              // adds index 5.
              if ((int)row.Tag >= deviceCount)
              {
                row.Visible = false;
                ((CodiaRow)row).DataPathValid = false;
              }
              else
              {
                oldMaximumIndex = Math.Max(oldMaximumIndex, (int)row.Tag);
              }
            }
          }

          // AddNewRow re-shows a hidden row with the same index before creating one, so rows
          // hidden by earlier smaller counts are reused.
          for (int nodeIndex = oldMaximumIndex + 1; nodeIndex < deviceCount; ++nodeIndex)
          {
            AddNewRow(nodeIndex);
          }

          gridDeviceList.EndInit();
        }
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Disposes only designer-tracked components. Grid, section and template are children in
      // Controls and are disposed by the base.
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            this.sectionDeviceList = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.standardControlTemplateGrid = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.gridDeviceList = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceList)).BeginInit();
            this.sectionDeviceList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateGrid)).BeginInit();
            this.standardControlTemplateGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionDeviceList
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionDeviceList, true);
            this.sectionDeviceList.AutoSize = true;
            this.sectionDeviceList.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionDeviceList.Controls.Add(this.standardControlTemplateGrid);
            this.sectionDeviceList.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.Snapshot.Segment");
            this.sectionDeviceList.DataPathValid = true;
            this.sectionDeviceList.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceList.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceList.HeaderCaption.Text = "Nodes";
            this.sectionDeviceList.Location = new System.Drawing.Point(0, 0);
            this.sectionDeviceList.Name = "sectionDeviceList";
            this.sectionDeviceList.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
            this.sectionDeviceList.RootPathProvider = this;
            this.sectionDeviceList.Size = new System.Drawing.Size(600, 62);
            this.sectionDeviceList.TabIndex = 0;
            // 
            // standardControlTemplateGrid
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.standardControlTemplateGrid, true);
            this.standardControlTemplateGrid.AutoSize = true;
            this.standardControlTemplateGrid.Controls.Add(this.gridDeviceList);
            this.standardControlTemplateGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.standardControlTemplateGrid.LabelSettings.Visible = false;
            this.standardControlTemplateGrid.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.standardControlTemplateGrid.Location = new System.Drawing.Point(0, 21);
            this.standardControlTemplateGrid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.standardControlTemplateGrid.Name = "standardControlTemplateGrid";
            this.standardControlTemplateGrid.ObserveSubControlsDataState = true;
            this.standardControlTemplateGrid.ResourceManagerProvider = this;
            this.standardControlTemplateGrid.Size = new System.Drawing.Size(584, 17);
            this.standardControlTemplateGrid.TabIndex = 3;
            // 
            // gridDeviceList
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridDeviceList, true);
            this.gridDeviceList.AutoSize = true;
            this.gridDeviceList.DataPathValid = true;
            this.gridDeviceList.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDeviceList.Location = new System.Drawing.Point(24, 0);
            this.gridDeviceList.Name = "gridDeviceList";
            this.gridDeviceList.RootPathProvider = this.sectionDeviceList;
            this.gridDeviceList.Size = new System.Drawing.Size(560, 17);
            this.gridDeviceList.TabIndex = 1;
            // 
            // DeviceList
            // 
            this.Controls.Add(this.sectionDeviceList);
            this.Name = "DeviceList";
            this.Size = new System.Drawing.Size(600, 82);
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceList)).EndInit();
            this.sectionDeviceList.ResumeLayout(false);
            this.sectionDeviceList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.standardControlTemplateGrid)).EndInit();
            this.standardControlTemplateGrid.ResumeLayout(false);
            this.standardControlTemplateGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    #endregion
    }
}
