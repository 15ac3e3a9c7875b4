/*
 * Shows a block's I/O parameters as four top-docked sections: block information, measurements,
 * output values and on/off controller values. The constructor lays out the designer controls, then
 * fills the three grids through BuildGrid from fixed row tables; each call rebuilds the shared
 * column fields, so they end up holding the columns of the last grid built. A single observer
 * watches the board-type value under this control's full data path, and UpdateBoardObserver
 * rebuilds that subscription. The data manager's Initialize and every data-path change run
 * UpdateBoardObserver, Initialize then registers the observer with the manager, and Release
 * releases it. OnInitialize then sets the localized section captions and grid column titles.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin;
using PrireLin.Frameworks;

namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
  public partial class TBIOOverview : ManagedControlContainerBase, IManagedDataComponent
  {
    #region GridProperty

    /// <summary>
    /// Selects the value cell's adapter in BuildGrid: Integer uses IntegerAdapter and Float uses
    /// DoubleAdapter.
    /// </summary>
    private enum GridPropertyType
    {
      Float,
      Integer
    }

    /// <summary>
    /// Describes one grid row: the value path, an optional status-image name, the value type, and
    /// whether a visibility controller decides if the row is shown.
    /// </summary>
    private class GridProperty
    {
      /// <summary>
      /// Becomes the row's DataPath; the value, label and status columns bind to children of it.
      /// </summary>
      public readonly string DataPath;
      /// <summary>
      /// Null means the row's image cell is left unbound, even in a grid that shows the image
      /// column.
      /// </summary>
      public readonly string StatusPath;
      public readonly GridPropertyType DataObjectType;
      /// <summary>
      /// True makes the row start hidden and attaches a visibility controller that shows it once
      /// its value is available.
      /// </summary>
      public readonly bool RowController;

      /// <summary>
      /// Short form for rows that have no status image and are always visible.
      /// </summary>
      public GridProperty(string dataPath, GridPropertyType dataObjectType)
        : this(dataPath, null, dataObjectType, false)
      {
      }

      /// <summary>
      /// Stores the arguments as given, with no checks; a null dataPath reaches the DataPath
      /// constructor unchanged in BuildGrid.
      /// </summary>
      public GridProperty(string dataPath, string statusPath,
        GridPropertyType dataObjectType, bool rowController)
      {
        DataPath = dataPath;
        StatusPath = statusPath;
        DataObjectType = dataObjectType;
        RowController = rowController;
      }
    }

    #endregion GridProperty

    /// <summary>
    /// Created in the constructor, subscribed and enabled by UpdateBoardObserver, and raises Update
    /// into BoardObserver_Update.
    /// </summary>
    private Observer boardObserver;

    /// <summary>
    /// These four column fields are replaced on every BuildGrid call, so after the constructor they
    /// hold the on/off grid's columns; lookups in other grids work only by matching field names.
    /// </summary>
    private CodiaColumn colLabel;
    private CodiaColumn colValueStatus;
    private CodiaColumn colStatus;
    private CodiaColumn colOverall;
    private ParameterSection sectionOnOffControllers;
    private CodiaGrid gridOnOffControllers;
    private ParameterSection sectionOutputValues;
    private CodiaGrid gridOutput;
    private ParameterSection sectionMeasurement;
    private CodiaGrid gridMeasurement;
    private ParameterSection sectionInfo;
    private BlockErrorControl blockError;
    private UniversalLabel labelDevRev;
    private StringTextbox textboxBlockTag;
    private NormalNotActualControl normalNotActualControl;
    /// <summary>
    /// Each grid sits in its own template container whose label is hidden, so the section header is
    /// the only caption.
    /// </summary>
    private StandardControlTemplate gridOnOffControllersContainer;
    private StandardControlTemplate gridOutputContainer;
    private StandardControlTemplate gridMeasurementContainer;
    private System.ComponentModel.Container components;

    /// <summary>
    /// InitializeComponent must run first because BuildGrid fills grid controls it creates. The
    /// grids are built in the order measurement, output, on/off.
    /// </summary>
    public TBIOOverview()
      : base()
    {
      InitializeComponent();

      // The observer has no subscription until UpdateBoardObserver runs from Initialize or a path
      // change.
      boardObserver = new Observer(this);
      boardObserver.Update += BoardObserver_Update;

      // Init the measurement grid
      GridProperty[] measurementProperties = new GridProperty[]
      {
        new GridProperty("FREQ_INPUT_1", "FreqInput1OverallStatusImage", GridPropertyType.Float, true),
        new GridProperty("FREQ_INPUT_2", "FreqInput2OverallStatusImage", GridPropertyType.Float, true),
        new GridProperty("BINARY_INPUT_1", "BinaryInput1OverallStatusImage", GridPropertyType.Integer, true),
        new GridProperty("BINARY_INPUT_2", "BinaryInput2OverallStatusImage", GridPropertyType.Integer, true),
        new GridProperty("BINARY_INPUT_3", "BinaryInput3OverallStatusImage", GridPropertyType.Integer, false),
        new GridProperty("BINARY_INPUT_4", "BinaryInput4OverallStatusImage", GridPropertyType.Integer, false),
        new GridProperty("BINARY_INPUT_5", "BinaryInput5OverallStatusImage", GridPropertyType.Integer, false),
        new GridProperty("BINARY_INPUT_6", "BinaryInput6OverallStatusImage", GridPropertyType.Integer, false),
        new GridProperty("BINARY_INPUT_7", "BinaryInput7OverallStatusImage", GridPropertyType.Integer, true),
        new GridProperty("BINARY_INPUT_8", "BinaryInput8OverallStatusImage", GridPropertyType.Integer, true),
        new GridProperty("TEMP_INPUT_1", "TempInput1OverallStatusImage", GridPropertyType.Float, true),
        new GridProperty("TEMP_INPUT_2", "TempInput2OverallStatusImage", GridPropertyType.Float, true),
        new GridProperty("TEMP_INPUT_INT", "TempInputIntOverallStatusImage", GridPropertyType.Float, false),
        new GridProperty("HUMIDITY_INPUT_INT", "HumidityInputIntOverallStatusImage", GridPropertyType.Float, false),
      };

      // Only the measurement grid shows the status-image column; the output and on/off grids pass
      // false.
      BuildGrid(gridMeasurement, measurementProperties, true);

      // Init the output grid
      GridProperty[] outputProperties = new GridProperty[]
      {
        new GridProperty("RELAY_OUTPUT_1", GridPropertyType.Integer),
        new GridProperty("RELAY_OUTPUT_2", GridPropertyType.Integer),
        new GridProperty("BUZZER_OUTPUT", GridPropertyType.Integer),
        new GridProperty("COMMON_ALARM_OUTPUT", GridPropertyType.Integer),
      };

      // Output rows have no status name and no visibility controller, so all four stay visible.
      BuildGrid(gridOutput, outputProperties, false);

      // Init the on/off grid
      GridProperty[] onOffProperties = new GridProperty[]
      {
        new GridProperty("ON_OFF_CONT_1", GridPropertyType.Integer),
        new GridProperty("ON_OFF_CONT_2", GridPropertyType.Integer),
        new GridProperty("ON_OFF_CONT_3", GridPropertyType.Integer),
        new GridProperty("ON_OFF_CONT_4", GridPropertyType.Integer)
      };

      // On/off rows are built like the output rows; as the last grid built, they own the column
      // fields from here on.
      BuildGrid(gridOnOffControllers, onOffProperties, false);
    }

    /// <summary>
    /// Disposes the designer components container only when called from Dispose() and the container
    /// exists, then lets the base class release the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Designer layout: every control is put into BeginInit and suspended layout, configured, then
    /// finished in the same order. The sections are added in reverse of their on-screen order,
    /// because WinForms docks the last added control first, so sectionInfo ends up at the top. The
    /// three grid sections share the root path "IOParameters" and the info controls resolve against
    /// sectionInfo; the revision label and tag textbox start hidden.
    /// </summary>
    private void InitializeComponent()
    {
      sectionOnOffControllers = new ParameterSection();
      gridOnOffControllers = new CodiaGrid();
      sectionOutputValues = new ParameterSection();
      gridOutput = new CodiaGrid();
      sectionMeasurement = new ParameterSection();
      gridMeasurement = new CodiaGrid();
      sectionInfo = new ParameterSection();
      normalNotActualControl = new NormalNotActualControl();
      blockError = new BlockErrorControl();
      labelDevRev = new UniversalLabel();
      textboxBlockTag = new StringTextbox();
      gridMeasurementContainer = new StandardControlTemplate();
      gridOutputContainer = new StandardControlTemplate();
      gridOnOffControllersContainer = new StandardControlTemplate();
      ((System.ComponentModel.ISupportInitialize)(sectionOnOffControllers)).BeginInit();
      sectionOnOffControllers.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOnOffControllers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(sectionOutputValues)).BeginInit();
      sectionOutputValues.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOutput)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(sectionMeasurement)).BeginInit();
      sectionMeasurement.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridMeasurement)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(sectionInfo)).BeginInit();
      sectionInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(normalNotActualControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(blockError)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(labelDevRev)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(textboxBlockTag)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(gridMeasurementContainer)).BeginInit();
      gridMeasurementContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOutputContainer)).BeginInit();
      gridOutputContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOnOffControllersContainer)).BeginInit();
      gridOnOffControllersContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      SuspendLayout();
      //
      // sectionOnOffControllers
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(sectionOnOffControllers, true);
      sectionOnOffControllers.AutoSize = true;
      sectionOnOffControllers.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      sectionOnOffControllers.Controls.Add(gridOnOffControllersContainer);
      sectionOnOffControllers.DataPath = new DataPath("IOParameters");
      sectionOnOffControllers.DataPathValid = true;
      sectionOnOffControllers.Dock = DockStyle.Top;
      sectionOnOffControllers.HeaderCaption.FontStyle = FontStyle.Bold;
      sectionOnOffControllers.Location = new Point(0, 212);
      sectionOnOffControllers.Name = "sectionOnOffControllers";
      sectionOnOffControllers.PaddingInner = new Padding(0, 8, 16, 16);
      sectionOnOffControllers.RootPathProvider = this;
      sectionOnOffControllers.Size = new Size(984, 51);
      sectionOnOffControllers.TabIndex = 3;
      //
      // gridOnOffControllers
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(gridOnOffControllers, true);
      gridOnOffControllers.AutoSize = true;
      gridOnOffControllers.DataPathValid = true;
      gridOnOffControllers.Dock = DockStyle.Top;
      gridOnOffControllers.Location = new Point(24, 0);
      gridOnOffControllers.Name = "gridOnOffControllers";
      gridOnOffControllers.RootPathProvider = sectionOnOffControllers;
      gridOnOffControllers.Size = new Size(944, 17);
      gridOnOffControllers.TabIndex = 0;
      //
      // sectionOutputValues
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(sectionOutputValues, true);
      sectionOutputValues.AutoSize = true;
      sectionOutputValues.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      sectionOutputValues.Controls.Add(gridOutputContainer);
      sectionOutputValues.DataPath = new DataPath("IOParameters");
      sectionOutputValues.DataPathValid = true;
      sectionOutputValues.Dock = DockStyle.Top;
      sectionOutputValues.HeaderCaption.FontStyle = FontStyle.Bold;
      sectionOutputValues.Location = new Point(0, 161);
      sectionOutputValues.Name = "sectionOutputValues";
      sectionOutputValues.PaddingInner = new Padding(0, 8, 16, 16);
      sectionOutputValues.RootPathProvider = this;
      sectionOutputValues.Size = new Size(984, 51);
      sectionOutputValues.TabIndex = 2;
      //
      // gridOutput
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(gridOutput, true);
      gridOutput.AutoSize = true;
      gridOutput.DataPathValid = true;
      gridOutput.Dock = DockStyle.Top;
      gridOutput.Location = new Point(24, 0);
      gridOutput.Name = "gridOutput";
      gridOutput.RootPathProvider = sectionOutputValues;
      gridOutput.Size = new Size(944, 17);
      gridOutput.TabIndex = 0;
      //
      // sectionMeasurement
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(sectionMeasurement, true);
      sectionMeasurement.AutoSize = true;
      sectionMeasurement.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      sectionMeasurement.Controls.Add(gridMeasurementContainer);
      sectionMeasurement.DataPath = new DataPath("IOParameters");
      sectionMeasurement.DataPathValid = true;
      sectionMeasurement.Dock = DockStyle.Top;
      sectionMeasurement.HeaderCaption.FontStyle = FontStyle.Bold;
      sectionMeasurement.Location = new Point(0, 110);
      sectionMeasurement.Name = "sectionMeasurement";
      sectionMeasurement.PaddingInner = new Padding(0, 8, 16, 16);
      sectionMeasurement.RootPathProvider = this;
      sectionMeasurement.Size = new Size(984, 51);
      sectionMeasurement.TabIndex = 1;
      //
      // gridMeasurement
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(gridMeasurement, true);
      gridMeasurement.AutoSize = true;
      gridMeasurement.DataPathValid = true;
      gridMeasurement.Dock = DockStyle.Top;
      gridMeasurement.Location = new Point(24, 0);
      gridMeasurement.Name = "gridMeasurement";
      gridMeasurement.RootPathProvider = sectionMeasurement;
      gridMeasurement.Size = new Size(944, 17);
      gridMeasurement.TabIndex = 0;
      //
      // sectionInfo
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(sectionInfo, true);
      sectionInfo.AutoSize = true;
      sectionInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      sectionInfo.Controls.Add(normalNotActualControl);
      sectionInfo.Controls.Add(blockError);
      sectionInfo.Controls.Add(labelDevRev);
      sectionInfo.Controls.Add(textboxBlockTag);
      sectionInfo.DataPathValid = true;
      sectionInfo.Dock = DockStyle.Top;
      sectionInfo.HeaderCaption.FontStyle = FontStyle.Bold;
      sectionInfo.Location = new Point(0, 0);
      sectionInfo.Name = "sectionInfo";
      sectionInfo.PaddingInner = new Padding(24, 8, 16, 16);
      sectionInfo.RootPathProvider = this;
      sectionInfo.Size = new Size(984, 110);
      sectionInfo.TabIndex = 0;
      //
      // normalNotActualControl
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(normalNotActualControl, true);
      normalNotActualControl.AutoSize = true;
      normalNotActualControl.DataPath = new DataPath("RB_MODE_BLK.NormalNotActual");
      normalNotActualControl.DataPathValid = true;
      normalNotActualControl.Dock = DockStyle.Top;
      normalNotActualControl.Location = new Point(24, 86);
      normalNotActualControl.Margin = new Padding(0, 0, 0, 8);
      normalNotActualControl.Name = "normalNotActualControl";
      normalNotActualControl.RootPathProvider = sectionInfo;
      normalNotActualControl.Size = new Size(944, 0);
      normalNotActualControl.TabIndex = 3;
      //
      // blockError
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(blockError, true);
      blockError.AutoSize = true;
      blockError.DataPath = new DataPath("BlockOverallStatus");
      blockError.DataPathValid = true;
      blockError.Dock = DockStyle.Top;
      blockError.Location = new Point(24, 62);
      blockError.Margin = new Padding(0, 0, 0, 8);
      blockError.Name = "blockError";
      blockError.RootPathProvider = sectionInfo;
      blockError.Size = new Size(944, 16);
      blockError.TabIndex = 2;
      //
      // labelDevRev
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(labelDevRev, true);
      labelDevRev.AutoSize = true;
      labelDevRev.DataPath = new DataPath("ST_REV");
      labelDevRev.DataPathValid = true;
      labelDevRev.DataType = UniversalLabel.DataObjectType.Integer;
      labelDevRev.Dock = DockStyle.Top;
      labelDevRev.LabelOptions.Size = new Size(762, 13);
      labelDevRev.LabelOptions.TextAlign = ExtendedHorizontalAlignment.Left;
      labelDevRev.Location = new Point(24, 38);
      labelDevRev.Margin = new Padding(0, 0, 0, 8);
      labelDevRev.Name = "labelDevRev";
      labelDevRev.RootPathProvider = sectionInfo;
      labelDevRev.Size = new Size(944, 16);
      labelDevRev.TabIndex = 1;
      labelDevRev.Visible = false;
      //
      // textboxBlockTag
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(textboxBlockTag, true);
      textboxBlockTag.AutoSize = true;
      textboxBlockTag.DataPath = new DataPath("BLOCK_TAG");
      textboxBlockTag.DataPathValid = true;
      textboxBlockTag.Dock = DockStyle.Top;
      textboxBlockTag.Location = new Point(24, 10);
      textboxBlockTag.Margin = new Padding(0, 0, 0, 8);
      textboxBlockTag.Name = "textboxBlockTag";
      textboxBlockTag.RootPathProvider = sectionInfo;
      textboxBlockTag.Size = new Size(944, 20);
      textboxBlockTag.TabIndex = 0;
      textboxBlockTag.TextboxOptions.Size = new Size(762, 20);
      textboxBlockTag.Visible = false;
      //
      // gridMeasurementContainer
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(gridMeasurementContainer, true);
      gridMeasurementContainer.AutoSize = true;
      gridMeasurementContainer.Controls.Add(gridMeasurement);
      gridMeasurementContainer.Dock = DockStyle.Top;
      gridMeasurementContainer.LabelSettings.Visible = false;
      gridMeasurementContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      gridMeasurementContainer.Location = new Point(0, 10);
      gridMeasurementContainer.Margin = new Padding(0, 0, 0, 8);
      gridMeasurementContainer.Name = "gridMeasurementContainer";
      gridMeasurementContainer.ResourceManagerProvider = this;
      gridMeasurementContainer.Size = new Size(968, 17);
      gridMeasurementContainer.TabIndex = 3;
      //
      // gridOutputContainer
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(gridOutputContainer, true);
      gridOutputContainer.AutoSize = true;
      gridOutputContainer.Controls.Add(gridOutput);
      gridOutputContainer.Dock = DockStyle.Top;
      gridOutputContainer.LabelSettings.Visible = false;
      gridOutputContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      gridOutputContainer.Location = new Point(0, 10);
      gridOutputContainer.Margin = new Padding(0, 0, 0, 8);
      gridOutputContainer.Name = "gridOutputContainer";
      gridOutputContainer.ResourceManagerProvider = this;
      gridOutputContainer.Size = new Size(968, 17);
      gridOutputContainer.TabIndex = 3;
      //
      // gridOnOffControllersContainer
      //
      tooltipProxy.SetAdvancedTooltipProxyDetected(gridOnOffControllersContainer, true);
      gridOnOffControllersContainer.AutoSize = true;
      gridOnOffControllersContainer.Controls.Add(gridOnOffControllers);
      gridOnOffControllersContainer.Dock = DockStyle.Top;
      gridOnOffControllersContainer.LabelSettings.Visible = false;
      gridOnOffControllersContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      gridOnOffControllersContainer.Location = new Point(0, 10);
      gridOnOffControllersContainer.Margin = new Padding(0, 0, 0, 8);
      gridOnOffControllersContainer.Name = "gridOnOffControllersContainer";
      gridOnOffControllersContainer.ResourceManagerProvider = this;
      gridOnOffControllersContainer.Size = new Size(968, 17);
      gridOnOffControllersContainer.TabIndex = 3;
      //
      // TBIOOverview
      //
      Controls.Add(sectionOnOffControllers);
      Controls.Add(sectionOutputValues);
      Controls.Add(sectionMeasurement);
      Controls.Add(sectionInfo);
      Name = "TBIOOverview";
      Size = new Size(984, 375);
      ((System.ComponentModel.ISupportInitialize)(sectionOnOffControllers)).EndInit();
      sectionOnOffControllers.ResumeLayout(false);
      sectionOnOffControllers.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOnOffControllers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(sectionOutputValues)).EndInit();
      sectionOutputValues.ResumeLayout(false);
      sectionOutputValues.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOutput)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(sectionMeasurement)).EndInit();
      sectionMeasurement.ResumeLayout(false);
      sectionMeasurement.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(gridMeasurement)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(sectionInfo)).EndInit();
      sectionInfo.ResumeLayout(false);
      sectionInfo.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(normalNotActualControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(blockError)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(labelDevRev)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(textboxBlockTag)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(gridMeasurementContainer)).EndInit();
      gridMeasurementContainer.ResumeLayout(false);
      gridMeasurementContainer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOutputContainer)).EndInit();
      gridOutputContainer.ResumeLayout(false);
      gridOutputContainer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(gridOnOffControllersContainer)).EndInit();
      gridOnOffControllersContainer.ResumeLayout(false);
      gridOnOffControllersContainer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    #region IManagedDataComponent Member
    /// <summary>
    /// Set in Initialize and cleared in Release; UpdateBoardObserver does not read it.
    /// </summary>
    private IDataManager dataManager;

    /// <summary>
    /// The release reason is not used; every reason releases the observer the same way.
    /// </summary>
    void IManagedDataComponent.Release(ReleaseReason reason)
    {
      // The observer is released before the manager reference is dropped.
      boardObserver.Release();
      dataManager = null;
    }

    /// <summary>
    /// Only the data manager is kept; the interaction, information and resource managers passed
    /// here are not used.
    /// </summary>
    void IManagedDataComponent.Initialize(IDataManager dataManager,
      IInteractionManager interactionManager, IInformationManager informationManager,
      BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
    {
      // The board subscription is rebuilt before the observer is registered with the data manager.
      // The manager then receives an observer that already has its current path.
      UpdateBoardObserver();

      this.dataManager = dataManager;
      // Registration happens after the manager reference is stored, so Release can always clear
      // that same reference.
      this.dataManager.AddObserver(boardObserver);
    }

    #endregion IManagedDataComponent Member

    // On a path change, update our observer subscriptions
    protected override void OnDataPathChanged(DataPath newPath, bool newPathValid)
    {
      // A new data path changes the full board-type path, so the subscription has to be rebuilt.
      UpdateBoardObserver();
    }

    /// <summary>
    /// The base initialization runs first, so ResourceManager is available before the captions and
    /// column titles are looked up.
    /// </summary>
    protected override void OnInitialize()
    {
      base.OnInitialize();

      // Read once into a local and used for every caption and column title below.
      BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = ResourceManager;

      sectionInfo.HeaderCaption.Text = resourceManager.GetString(
      "Briririx.ZenraFen.Controls.Strings", "Section.Information", "8d470b37-47ea-4612-9a52-3dee08accac2",
      "Information", "TB_IO Section Information");

      // The three grid section headers are set the same way as the information header, each with
      // its own key.
      sectionMeasurement.HeaderCaption.Text = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "Section.Measurement", "bb5b0d74-199d-4133-9356-435be78d5e2e",
        "Measurement", "TB_IO Section Measurement");

      sectionOutputValues.HeaderCaption.Text = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "Section.OutputValues", "119d6a6f-81bb-4a97-8c8d-c43abbfdffa4",
        "Output Values", "TB_IO Section Output Values");

      sectionOnOffControllers.HeaderCaption.Text = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "Section.OnOffControllerValues", "60aae8c8-6754-4472-945e-25a624c0b426",
        "On/Off Controller Values", "TB_IO Section On/Off Controller Values");

      // These lookups go through the column fields, which hold only the columns from the last
      // BuildGrid call. They still work for every grid because each BuildGrid creates columns with
      // the same field names: "label", "value", "status" and "overall".
      gridMeasurement.InnerGridControl.Columns[colLabel.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnLabel", "20597f63-27c2-48a1-9c6e-2658c494f24d",
        "Tag/Name", "Column Header in Measurement Grid");

      // Only the measurement grid gets an "overall" title, because it is the only grid built with
      // the image column.
      gridMeasurement.InnerGridControl.Columns[colOverall.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnOverall", "3ad3061d-7c29-4b7c-b664-56507de58d1a",
        "Status", "Column Header in Measurement Grid");

      // The "status" column is titled from the ColumnValue key, while the "value" column below
      // uses ColumnValueStatus; both default to "Value".
      gridMeasurement.InnerGridControl.Columns[colStatus.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnValue", "45f96576-35d3-4130-90b3-4e33c04a3bc1",
        "Value", "Column Header in Measurement Grid");

      gridMeasurement.InnerGridControl.Columns[colValueStatus.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnValueStatus", "87453f28-b7d8-4e1f-a3bc-ccfa5fd98827",
        "Value", "Column Header in Measurement Grid");

      // The output and on/off grids get titles only for their three columns: label, value and
      // status.
      gridOnOffControllers.InnerGridControl.Columns[colLabel.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnLabel", "88ca6a7d-45e4-43ab-a3de-8a5f53d7daaa",
        "Tag/Name", "Column Header in On/Off Grid");

      gridOnOffControllers.InnerGridControl.Columns[colStatus.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnValue", "8276b871-2360-4866-8f42-9eb446e42bf2",
        "Value", "Column Header in On/Off Grid");

      gridOnOffControllers.InnerGridControl.Columns[colValueStatus.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnValueStatus", "b5fb739c-1e0c-46f0-8ddf-2cb53d063993",
        "Value", "Column Header in On/Off Grid");

      gridOutput.InnerGridControl.Columns[colLabel.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnLabel", "0a530c0e-f2b2-4b91-9964-62b77dc3418e",
        "Tag/Name", "Column Header in Output Grid");

      gridOutput.InnerGridControl.Columns[colStatus.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnValue", "993b4153-aa3e-4b93-8fa6-e9ead5cd7242",
        "Value", "Column Header in Output Grid");

      gridOutput.InnerGridControl.Columns[colValueStatus.FieldName].Title = resourceManager.GetString(
        "Briririx.ZenraFen.Controls.Strings", "TBIO.OverviewGrid.ColumnValueStatus", "ddce8568-aed1-4c95-a9f4-2b15dfd66766",
        "Value", "Column Header in Output Grid");
    }

    /// <summary>
    /// Fills a grid with one row per entry in rows and fixes the column layout. It must run after
    /// InitializeComponent, because the grids have to exist first.
    /// </summary>
    private void BuildGrid(CodiaGrid grid, GridProperty[] rows, bool showStatusColumn)
    {
      // We need to cook the columns for this grid now, as the column fields are
      // shared across all grids in this class.

      // Label column
      colLabel = new CodiaColumn("label", TextCellAdapter.ColumnDataType);
      // The column objects are new on each call, so no column instance is shared between two
      // grids.
      colLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
      // Each label cell shows the "ValueTag" child of its row's path, for example "FREQ_INPUT_1"
      // plus "ValueTag".
      colLabel.DataPath = new DataPath("ValueTag");
      colLabel.DataPathValid = true;
      colLabel.WordWrap = false;
      colLabel.Trimming = StringTrimming.EllipsisCharacter;

      // Value status column
      colValueStatus = new CodiaColumn("value", TextCellAdapter.ColumnDataType);
      colValueStatus.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
      colValueStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
      // The value column binds to the "Value" child of each row path. The visibility controller
      // reuses this same path further down.
      colValueStatus.DataPath = new DataPath("Value");
      colValueStatus.DataPathValid = true;
      colValueStatus.Trimming = StringTrimming.EllipsisCharacter;
      colValueStatus.WordWrap = false;

      // Status column
      colStatus = new CodiaColumn("status", TextCellAdapter.ColumnDataType);
      // The status column binds to the "Status" child of each row path and shows it as text
      // through an EnumerationAdapter.
      colStatus.DataPath = new DataPath("Status");
      colStatus.DataPathValid = true;
      // Fixed width; the status column is widened to 220 when the image column is left out.
      colStatus.Width = 200;
      colStatus.Trimming = StringTrimming.EllipsisCharacter;
      colStatus.WordWrap = false;

      // Image column
      colOverall = new CodiaColumn("overall", ImageCellAdapter.ColumnDataType);
      colOverall.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
      colOverall.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
      colOverall.DataPathValid = true;
      // The image column has no column-level path; each status row sets its own cell path instead.
      colOverall.Width = 20;

      // BeginInit is paired with the EndInit at the end of this method; every column and row
      // change falls between them.
      grid.BeginInit();

      // cook the grid
      if (showStatusColumn)
      {
        // The column order is label, value, status text and then the image column. The image
        // column is added only to grids that show status.
        grid.AddColumns(colLabel, colValueStatus, colStatus, colOverall);
      }
      else
      {
        // Without the image column, the status column takes over the image column's width, 200 +
        // 20 = 220, so the total grid width stays the same.
        colStatus.Width += colOverall.Width;
        grid.AddColumns(colLabel, colValueStatus, colStatus);
      }

      // Add grid rows from our rows data.
      foreach (GridProperty prop in rows)
      {
        // A new row takes the columns just added, so the row indexers below find cells for every
        // column the grid holds.
        CodiaRow row = grid.AddNewRow();

        // Each call builds a new DataPath object, so rows share no path instance.
        row.DataPath = new DataPath(prop.DataPath);
        row.DataPathValid = true;
        // A row with a visibility controller starts hidden and is shown only by that controller.
        // All other rows are always visible, and no code here hides them.
        row.Visible = !prop.RowController;

        // The first cell is a "simple" label, no reason to promote it
        row[colLabel].CellAdapter = new TextCellAdapter(
          new LocalizedStringAdapter(), false);

        // The second cell is a text-box.
        if (prop.DataObjectType == GridPropertyType.Integer)
        {
          // Value cells pass true as the second argument, where the label and status cells pass
          // false; the comments on those cells call them simple labels, and the value cell a text
          // box.
          row[colValueStatus].CellAdapter =
            new TextCellAdapter(new IntegerAdapter(), true);
        }
        else if (prop.DataObjectType == GridPropertyType.Float)
        {
          // Float rows, such as the frequency, temperature and humidity inputs, go through a
          // DoubleAdapter.
          row[colValueStatus].CellAdapter =
            new TextCellAdapter(new DoubleAdapter(), true);
        }
        else
        {
          // Reached only if a new GridPropertyType value is added without its own adapter branch.
          BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "Unknown property type");
        }

        // The third cell is also a simple label
        row[colStatus].CellAdapter = new TextCellAdapter(
          new EnumerationAdapter(), false);

        // In the case that status column is being shown, and this particular
        // value has a status, bind the image cell to that status.
        if (showStatusColumn && prop.StatusPath != null)
        {
          // The image cell gets its own path, "^." followed by the status name, rather than the
          // row's value path. Only rows that have a status name get an image adapter; the other
          // rows leave the image cell unbound.
          row[colOverall].DataPath = new DataPath("^." + prop.StatusPath);
          // The image cell converts the status value with an EnumerationAdapter, like the text
          // status column.
          row[colOverall].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
        }

        // If we are taking charge on the visibility, initialize a row
        // visibility controller
        if (prop.RowController)
        {
          // Each controlled row gets its own controller instance; no controller is shared between
          // rows.
          row.RowController = new GridElementVisibilityController();
          // Its root is the measurement grid; in the row tables here only measurement rows set
          // RowController, so this root matches the grid that owns them.
          row.RowController.RootPathProvider = gridMeasurement;
          // The controller watches the row's "Value" child path, for example "FREQ_INPUT_1" plus
          // "Value". Its DefaultVisibility is false, so the row stays hidden until that value is
          // available.
          row.RowController.DataPath = row.DataPath.Append(colValueStatus.DataPath);
          row.RowController.DataPathValid = true;
          row.RowController.DefaultVisibility = false;
          // Set on every controller; the shown code does not change it anywhere later.
          row.RowController.FilterInsecureObjects = true;
        }

        // this must be called, as otherwise Grid doesn't know we're done
        // adding cells.
        row.EndEdit();
      }

      // just to be sure
      grid.StatusColumnVisible = false;

      // let our label column take all remaining space, so that everything else
      // is right-aligned with the edge.
      grid.InnerGridControl.AutoSizeColumn = colLabel;
      // With AllExceptOne and the label column as the auto-size column, the fixed widths stay as
      // set and the label column absorbs the remaining width.
      grid.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.AllExceptOne;

      // Ends the initialization opened by BeginInit above, after all columns and rows are in
      // place.
      grid.EndInit();
    }

    /// <summary>
    /// Called from Initialize and OnDataPathChanged. It rebuilds the subscription against the
    /// current FullDataPath, so a changed path takes effect on the next call.
    /// </summary>
    private void UpdateBoardObserver()
    {
      // Disabling the observer first means no update can fire while the subscription list is
      // cleared and rebuilt.
      boardObserver.Enabled = false;
      boardObserver.Clear();
      // The only subscription is the board type under this control's full path, re-added with each
      // rebuild. Its first argument is 1000.
      boardObserver.AddSubscription(1000, this.FullDataPath.Append(new DataPath("IOParameters.IO_BOARD_INFO.BOARD_TYPE")));
      // The observer is re-enabled only when the full path is valid, so an invalid path leaves it
      // subscribed but inactive.
      boardObserver.Enabled = this.FullDataPathValid;
    }
  }
}
