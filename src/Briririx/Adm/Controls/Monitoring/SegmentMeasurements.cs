/*
 * Shows segment and power-supply measurements in a grid with five fixed columns, inside a header
 * section that also holds a reset button, and reports which row's detail view is open. The
 * constructor lays out the controls and creates the columns. OnInitialize then loads captions,
 * column titles, the detail button image and tooltip, fills the caption table and builds the rows.
 * Setting DisplayMode afterwards rebuilds the rows for that mode. Clicking a detail button
 * unchecks all other detail buttons and publishes the checked row's data path through
 * DetailViewDataPath and DetailViewDataPathChanged. CloseDetailView unchecks every button and
 * clears that path.
 */
#region .NET
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
#endregion
#region Customer

// imports for localization in the User Control
using BrinoLin.Infrastructure.Localization;

#endregion
namespace Briririx.Adm.Controls.Monitoring
{
    /// <summary>
    /// Displays the segment measurements in a grid.
    /// </summary>
    public class SegmentMeasurements : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
    {
        /// <summary>
        /// Designer-built controls, nested as section &gt; template &gt; grid and section &gt;
        /// panel &gt; reset button; InitializeComponent creates and arranges them.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegment;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonSegmentReset;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridSegmentMeasurements;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelSegmentActions;
        private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate stdcontroltemplateGrid;

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the child controls are
            // left to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the nesting of the controls. The section gets this control as its
        /// RootPathProvider, and the button and grid get the section, so providers form a chain
        /// from grid up to this control. The "Segment" header text set here is later replaced by
        /// BuildGridRows with a resource caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.parameterSectionSegment = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.panelSegmentActions = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandButtonSegmentReset = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.gridSegmentMeasurements = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.stdcontroltemplateGrid = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegment)).BeginInit();
            this.parameterSectionSegment.SuspendLayout();
            this.panelSegmentActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonSegmentReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSegmentMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stdcontroltemplateGrid)).BeginInit();
            this.stdcontroltemplateGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterSectionSegment
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionSegment, true);
            this.parameterSectionSegment.AutoSize = true;
            this.parameterSectionSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionSegment.Controls.Add(this.panelSegmentActions);
            this.parameterSectionSegment.Controls.Add(this.stdcontroltemplateGrid);
            this.parameterSectionSegment.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot");
            this.parameterSectionSegment.DataPathValid = true;
            this.parameterSectionSegment.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionSegment.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionSegment.HeaderCaption.Text = "Segment";
            this.parameterSectionSegment.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionSegment.Name = "parameterSectionSegment";
            this.parameterSectionSegment.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
            this.parameterSectionSegment.RootPathProvider = this;
            this.parameterSectionSegment.Size = new System.Drawing.Size(600, 85);
            this.parameterSectionSegment.TabIndex = 0;
            // 
            // panelSegmentActions
            // 
            this.panelSegmentActions.AutoSize = true;
            this.panelSegmentActions.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelSegmentActions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSegmentActions.Controls.Add(this.commandButtonSegmentReset);
            this.panelSegmentActions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSegmentActions.Location = new System.Drawing.Point(24, 46);
            this.panelSegmentActions.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.panelSegmentActions.Name = "panelSegmentActions";
            this.panelSegmentActions.Size = new System.Drawing.Size(560, 23);
            this.panelSegmentActions.TabIndex = 2;
            // 
            // commandButtonSegmentReset
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandButtonSegmentReset, true);
            this.commandButtonSegmentReset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.commandButtonSegmentReset.AutoSize = true;
            this.commandButtonSegmentReset.ButtonOptions.Size = new System.Drawing.Size(136, 23);
            this.commandButtonSegmentReset.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResetMinMax");
            this.commandButtonSegmentReset.DataPathValid = true;
            this.commandButtonSegmentReset.LabelSettings.ShowColon = false;
            this.commandButtonSegmentReset.LabelSettings.Visible = false;
            this.commandButtonSegmentReset.Location = new System.Drawing.Point(424, 0);
            this.commandButtonSegmentReset.Name = "commandButtonSegmentReset";
            this.commandButtonSegmentReset.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.ShowDisabled;
            this.commandButtonSegmentReset.RootPathProvider = this.parameterSectionSegment;
            this.commandButtonSegmentReset.Size = new System.Drawing.Size(136, 23);
            this.commandButtonSegmentReset.TabIndex = 0;
            // 
            // gridSegmentMeasurements
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridSegmentMeasurements, true);
            this.gridSegmentMeasurements.AutoSize = true;
            this.gridSegmentMeasurements.DataPathValid = true;
            this.gridSegmentMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridSegmentMeasurements.Location = new System.Drawing.Point(24, 0);
            this.gridSegmentMeasurements.Name = "gridSegmentMeasurements";
            this.gridSegmentMeasurements.RootPathProvider = this.parameterSectionSegment;
            this.gridSegmentMeasurements.Size = new System.Drawing.Size(560, 17);
            this.gridSegmentMeasurements.TabIndex = 0;
            // 
            // stdcontroltemplateGrid
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stdcontroltemplateGrid, true);
            this.stdcontroltemplateGrid.AutoSize = true;
            this.stdcontroltemplateGrid.Controls.Add(this.gridSegmentMeasurements);
            this.stdcontroltemplateGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.stdcontroltemplateGrid.LabelSettings.Visible = false;
            this.stdcontroltemplateGrid.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.stdcontroltemplateGrid.Location = new System.Drawing.Point(0, 21);
            this.stdcontroltemplateGrid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stdcontroltemplateGrid.Name = "stdcontroltemplateGrid";
            this.stdcontroltemplateGrid.ObserveSubControlsDataState = true;
            this.stdcontroltemplateGrid.ResourceManagerProvider = this;
            this.stdcontroltemplateGrid.Size = new System.Drawing.Size(584, 17);
            this.stdcontroltemplateGrid.TabIndex = 3;
            // 
            // SegmentMeasurements
            // 
            this.Controls.Add(this.parameterSectionSegment);
            this.Name = "SegmentMeasurements";
            this.Size = new System.Drawing.Size(600, 200);
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegment)).EndInit();
            this.parameterSectionSegment.ResumeLayout(false);
            this.parameterSectionSegment.PerformLayout();
            this.panelSegmentActions.ResumeLayout(false);
            this.panelSegmentActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonSegmentReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSegmentMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stdcontroltemplateGrid)).EndInit();
            this.stdcontroltemplateGrid.ResumeLayout(false);
            this.stdcontroltemplateGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Several members are aliases that share a value with a base member: Monitoring,
        /// Stationary_Outdoor_RackMount and Default equal Standard, Embedded equals ZenraFen, and
        /// MotherboardConfiguration equals PowerSuppliesOnly. Code that switches on the mode cannot
        /// tell an alias from its base member, so an alias always gets the same rows.
        /// </summary>
        public enum Mode
        {
            Standard,
            Mobile,
            PowerSuppliesOnly,
            ZenraFen,
            Monitoring = Standard,
            Embedded = ZenraFen,
            /// <summary>A stationary ADM (outdoor or rack mount): as Standard.</summary>
            Stationary_Outdoor_RackMount = Standard,
            Default = Standard,
            /// <summary>The motherboard's supply voltages on the commissioning system page: as PowerSuppliesOnly.</summary>
            MotherboardConfiguration = PowerSuppliesOnly
        }

        #region locals

        /// <summary>
        /// Read by BuildGridRows on every rebuild to choose the row set; changed only through
        /// DisplayMode.
        /// </summary>
        private Mode _mode = Mode.Standard;

        //we need 2 captions, as the PowerSuppliesOnly mode is only supported by mobile
        private string _parameterSectionStandardCaption;
        /// <summary>
        /// Filled in OnInitialize; BuildGridRows puts one of the two captions into the section
        /// header, depending on the mode.
        /// </summary>
        private string _parameterSectionPowerSuppliesOnlyCaption;

        /// <summary>
        /// Created once in PrepareSegmentGrid, which the constructor calls, and given their titles
        /// in OnInitialize; the row builders index cells by these column objects.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.LabelColumn _colSegmentLabel;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colSegmentActual;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colSegmentSummarizedQuality;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colSegmentBar;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colSegmentNodeView;

        /// <summary>
        /// Loaded in OnInitialize before the rows are built, so every detail button created by the
        /// row builders gets this image and tooltip.
        /// </summary>
        private System.Drawing.Image _detailViewButtonImage;
        private string _detailViewButtonTooltip;

        /// <summary>
        /// Maps each row's data path to its localized label. It is filled only in OnInitialize, and
        /// BuildGridRows uses a non-empty table as its sign that initialization has happened. A key
        /// that is missing from the table gives the row a null label.
        /// </summary>
        private Hashtable _resourcesHash = new Hashtable();

        #endregion

        /// <summary>
        /// Raised whenever the detail view path changes, both from a button click and from
        /// CloseDetailView; handlers read the new value from DetailViewDataPath.
        /// </summary>
        public event EventHandler DetailViewDataPathChanged;

        #region properties

        /// <summary>
        /// Setting an alias of the current mode does nothing, because it compares equal. For
        /// example, switching from Standard to Monitoring keeps the existing rows.
        /// </summary>
        [System.ComponentModel.DefaultValue(Mode.Standard)]
        public Mode DisplayMode
        {
            get
            {
                return _mode;
            }
            set
            {
                // Rebuilds only on a real change. Before OnInitialize the rebuild returns at once,
                // and OnInitialize builds the rows for the stored mode later.
                if (_mode != value)
                {
                    _mode = value;
                    BuildGridRows();
                }
            }
        }

        private PrireLin.Frameworks.GUIBase.DataPath _detailViewDataPath;

        /// <summary>
        /// Null while no detail button is checked; otherwise the data path of the checked row. Only
        /// the click handler and CloseDetailView change it.
        /// </summary>
        public PrireLin.Frameworks.GUIBase.DataPath DetailViewDataPath
        {
            get
            {
                return _detailViewDataPath;
            }
        }
        #endregion

        /// <summary>
        /// Vertical position of the grid relative to this control, found by adding up the Top
        /// values of the grid and each of its ancestors below this control. With the designer
        /// locations that is grid 0 + template 21 + section 0 = 21.
        /// </summary>
        public int GridTopOffset
        {
            get
            {
                int offset = 0;

                //iterate up the control hierarchy until we reach this control
                Control parent = this.gridSegmentMeasurements;

                // Stops at this control, whose own Top is not added. If the grid is not inside
                // this control, the loop ends at null after adding every ancestor's Top.
                while (parent != this && parent != null)
                {
                    offset+=parent.Top;

                    //as we didn't reach this control yet, move one hierarchy step up
                    parent = parent.Parent;
                }

                //return the computed offset
                return offset;
            }
        }

        /// <summary>
        /// Only the columns are set up here; the rows depend on the resources loaded in
        /// OnInitialize.
        /// </summary>
        public SegmentMeasurements()
            : base()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            // Must run after InitializeComponent, which creates the grid that gets the columns.
            PrepareSegmentGrid();
        }

        /// <summary>
        /// The base call comes first, then ResourceManager supplies every string and the image. The
        /// column titles and the detail image are set before the caption table is filled, and the
        /// rows are built only after that, so that every row has its label and button image.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            //for more convenient accessibility, create a local IResourceManager variable
            IResourceManager resourceManager = this.ResourceManager;

            //load the captions for the grid rows from resources
            this._parameterSectionStandardCaption =
                resourceManager.GetString("Monitoring.Strings", "Section.Segment.Caption",
                "2d32db88-148e-4ecd-9caa-1cefd53af88c",
                "Segment Measurement", "Parameter Section Title");

            this._parameterSectionPowerSuppliesOnlyCaption =
                resourceManager.GetString("Monitoring.Strings", "Section.PowerSuppliesOnly.Caption",
                "fb2aba56-f118-494c-856e-29ea42954bc4",
                "Motherboard Bulk Supply Input Voltages", "Parameter Section Title");

            //and also from the column headers
            this._colSegmentActual.Title =
                resourceManager.GetString("Monitoring.Strings", "SegmentMeasurementsGrid.Columns.CurrentValue.Caption",
                "aff5fc7b-9695-4341-94a3-9bd37a58f23b",
                "Current Value", "Monitoring Segment Column");

            this._colSegmentBar.Title = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Columns.GraphicBar.Caption",
                "2f6a689d-a435-4079-b401-d0a72d2f3f2b",
                "Value Range", "Monitoring Segment Column");

            // The label column and the button column have no header text.
            this._colSegmentLabel.Title = string.Empty;

            this._colSegmentSummarizedQuality.Title = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Columns.SummarizedValue.Caption",
                "4656809f-a8cb-4b83-8cb2-708b89a4a67b",
                "Quality", "Quality of all values since last reset");

            // The node view column holds only buttons, so its header stays empty.
            this._colSegmentNodeView.Title = string.Empty;

            //load the detail view button icon and tooltip
            _detailViewButtonImage = resourceManager.GetImage("Adm2Controls.Images", "SegmentMeasurements.ShowDetails",
                "9beb98b0-a1c4-4dc3-9cd0-9bccad018d2b");
            // This tooltip and the image above are copied into each detail button when its row is
            // built, so a later change to these fields affects only rows built after it.
            _detailViewButtonTooltip = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Columns.ShowDetails.ButtonTooltips",
                "cbef874d-3c45-4c3b-9ff5-a15b3abc6373", "Detailed view",
                "Tooltip for grid detail buttons which show the detailed node measurements for a segment value");

            //fill the resources hash with the grid row contents
            this._resourcesHash["System.D_U_PWR_PRI"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.PWR_PRI.Caption",
                "61af0363-eb6c-4873-813b-7784fcade5ea",
                "Primary Power Supply Voltage",
                "Monitoring Segment Row");
            // Each key is exactly the data path that BuildGridRows passes to BuildRow, and the
            // row's label is looked up by that key.
            this._resourcesHash["System.D_U_PWR_SEC"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.PWR_SEC.Caption",
                "8358ad62-e537-4ff1-bd84-c57f2a469f98",
                "Secondary Power Supply Voltage",
                "Monitoring Segment Row");
            this._resourcesHash["Segment.H1_U"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.H1_U.Caption",
                "2e654220-ca0b-4196-b81e-b34c1ef5c75d",
                "Voltage",
                "Monitoring Segment Row");
            this._resourcesHash["Segment.H1_NOISE_LEVEL"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.H1_NOISE_LEVEL.Caption",
                "a1f04ab8-b436-4712-b7fc-a31edfef825a",
                "Noise Level",
                "Monitoring Segment Row");
            this._resourcesHash["Segment.H1_JITTER_LEVEL"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.H1_JITTER_LEVEL.Caption",
                "80790462-e0de-4dfc-ad5f-c9dd4896dd4e",
                "Jitter Level",
                "Monitoring Segment Row");
            this._resourcesHash["Segment.H1_I"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.H1_I.Caption",
                "e3b839ec-9199-4d21-8213-0c218d9744b9",
                "Current",
                "Monitoring Segment Row");
            this._resourcesHash["Segment.H1_DC_UNBALANCE"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.H1_DC_UNBALANCE.Caption",
                "3c957fb8-5e67-4f3e-b2eb-06254a60a535",
                "DC Unbalance",
                "Monitoring Segment Row");
            this._resourcesHash["Segment.H1_SIGNAL_LEVEL_MIN"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.H1_SIGNAL_LEVEL_MIN.Caption",
                "9a3a9b2e-ec48-493f-8e08-959ec3e8d444",
                "Signal Level Minimum",
                "Monitoring Segment Row");
            this._resourcesHash["Segment.H1_SIGNAL_LEVEL_MAX"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.H1_SIGNAL_LEVEL_MAX.Caption",
                "681983ce-224d-4b22-b1ff-174fe66fc2cd",
                "Signal Level Maximum",
                "Monitoring Segment Row");
            // This key is used by BuildNodeCouplerErrorsRow instead of BuildRow.
            this._resourcesHash["Segment.NodeCouplerErrors"] = resourceManager.GetString("Monitoring.Strings",
                "SegmentMeasurementsGrid.Rows.NodeCouplerErrors.Caption",
                "bd96fada-d8d2-4796-8eca-763f002798b7",
                "Coupler Alarms",
                "Monitoring Segment Row");

            //and finally create the rows
            BuildGridRows();
        }

        /// <summary>
        /// Defines the grid's columns and behaviour once, between BeginInit and EndInit. The order
        /// in AddColumns is the display order: label, value, bar, quality, button.
        /// </summary>
        private void PrepareSegmentGrid()
        {
            //suppress display updates while configuring the data grid for better performance
            gridSegmentMeasurements.BeginInit();

            // Configure ist columns
            // - Label
            _colSegmentLabel = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.LabelColumn("Label", 130);
            this._colSegmentLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            
            // - Value
            _colSegmentActual = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Actual", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            _colSegmentActual.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            // Each row's value cell binds to "Actual" under the row's own data path.
            _colSegmentActual.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Actual");
            _colSegmentActual.DataPathValid = true;
            _colSegmentActual.Width = 70;
            
            // - Graphical bar
            _colSegmentBar = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Bar", typeof(object));
            // The bar column gets no data path and a fixed width; it is the column that autosizes,
            // and its adapter is set per row.
            _colSegmentBar.DataPathValid = true;
            _colSegmentBar.ReadOnly = true;
            _colSegmentBar.CellRightBorder = 0;
            _colSegmentBar.CanBeSorted = false;

            // - Summarized quality of values since last reset
            _colSegmentSummarizedQuality = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Quality.Summarized", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter.ColumnDataType);
            // The quality cells bind to the "Quality.CurrentQuality" path under each row's data
            // path.
            _colSegmentSummarizedQuality.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Quality.CurrentQuality");
            _colSegmentSummarizedQuality.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            _colSegmentSummarizedQuality.DataPathValid = true;
            _colSegmentSummarizedQuality.CanBeSorted = false;
            _colSegmentSummarizedQuality.Width = 30;

            // - Button to view detailed node measurements
            _colSegmentNodeView = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("NodeView", PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter.ColumnDataType);
            _colSegmentNodeView.CanBeSorted = false;
            _colSegmentNodeView.Width = 30;

            gridSegmentMeasurements.AddColumns(
                _colSegmentLabel,
                _colSegmentActual,
                _colSegmentBar,
                _colSegmentSummarizedQuality,
                _colSegmentNodeView
                );

            // The bar column takes whatever width is left over, because every other column is
            // fixed and resizing is turned off.
            gridSegmentMeasurements.InnerGridControl.AutoSizeColumn = _colSegmentBar;

            //Turn off focus rectangle as it does not fit with the rest
            //of the design.
            gridSegmentMeasurements.InnerGridControl.ShowFocusRectangle = false;

            //the columns are fix, don't allow sorting or resizing
            gridSegmentMeasurements.HeaderRow.AllowColumnResize = false;
            gridSegmentMeasurements.HeaderRow.AllowSort = false;

            // The grid's data paths resolve through the section set as its RootPathProvider in
            // InitializeComponent.
            gridSegmentMeasurements.DataPathValid = true;

            //don't show state column
            gridSegmentMeasurements.StatusColumnVisible = false;

            //resume display updates
            gridSegmentMeasurements.EndInit();
        }

        /// <summary>
        /// Clears the grid and rebuilds its rows for the current mode. Standard, ZenraFen and their
        /// aliases give 10 rows; Mobile gives 7, dropping both power rows and the current row;
        /// PowerSuppliesOnly gives only the 2 power rows. The section caption is switched to match.
        /// </summary>
        private void BuildGridRows()
        {
            // Before OnInitialize the caption table is empty, so this call returns without
            // changes, and OnInitialize calls this method again once the table is filled.
            if (this._resourcesHash.Count == 0)
            {
                //rows are built after we get the core information, we cannot build the rows now
                return;
            }

            //suppress display updates while configuring the data grid for better performance
            gridSegmentMeasurements.BeginInit();

            //clear the grid
            gridSegmentMeasurements.ClearRows();

            //build the rows

            //decide, wether we build the standard mode or mobile mode
            if (_mode != Mode.PowerSuppliesOnly)
            {
                //only show the upper 2 parameter line for motherboard bulk supply voltage
                //for non-mobile types
                if (_mode != Mode.Mobile)
                {
                    // The bar limits run from 10 to 40. The primary row has no row controller, so
                    // it keeps the visibility AddNewRow gave it, while the secondary row is hidden
                    // until its controller shows it.
                    BuildRow("System.D_U_PWR_PRI", 10, 40, false, false);
                    BuildRow("System.D_U_PWR_SEC", 10, 40, false, true);
                }

                BuildRow("Segment.H1_U", 0, 40, false, true);

                //only show the current value for non-mobile types
                if (_mode != Mode.Mobile)
                {
                    // The current bar spans 0 to 600, and the row appears only through its
                    // controller.
                    BuildRow("Segment.H1_I", 0, 600, false, true);
                }

                // The range is symmetric, from -100 to 100. The noise row that follows gets a
                // detail button except in ZenraFen mode (and its alias Embedded); neither the
                // noise row nor the jitter row gets a row controller.
                BuildRow("Segment.H1_DC_UNBALANCE", -100, 100, false, true);

                //don't show the noise level detail button on DgwFFs (as it doesn't have coupler measurements)
                BuildRow("Segment.H1_NOISE_LEVEL", 0, 120, (_mode != Mode.ZenraFen), false);

                //do not use a bar diagram for jitter level, as the upper limit changes by value
                //-> use the range of 0 to 3.8, as that's the maximum for the current levels
                BuildRow("Segment.H1_JITTER_LEVEL", 0, 3.8d, true, false);

                // Like the jitter row, both signal-level rows get a detail button, no controller,
                // and a bar from 0 to 1500.
                BuildRow("Segment.H1_SIGNAL_LEVEL_MIN", 0, 1500, true, false);
                BuildRow("Segment.H1_SIGNAL_LEVEL_MAX", 0, 1500, true, false);

                // The coupler-errors row is built differently: it has a message instead of a value
                // and bar, and visibility comes from two data paths.
                BuildNodeCouplerErrorsRow("Segment.NodeCouplerErrors");

                //set the grid caption
                this.parameterSectionSegment.HeaderCaption.Text = this._parameterSectionStandardCaption;
            }
            else
            {
                //only show the upper 2 parameter line for motherboard bulk supply voltage
                BuildRow("System.D_U_PWR_PRI", 10, 40, false, false);
                // Mobile is not excluded here, so a Mobile system set to PowerSuppliesOnly also
                // gets these two rows.
                BuildRow("System.D_U_PWR_SEC", 10, 40, false, true);

                //set the grid caption
                this.parameterSectionSegment.HeaderCaption.Text = this._parameterSectionPowerSuppliesOnlyCaption;
            }

            //resume display updates
            gridSegmentMeasurements.EndInit();
        }

        /// <summary>
        /// Adds one measurement row bound to dataPath, with a formatted double value, a range bar
        /// from barLowLimit to barHighLimit, a quality image, and either a detail button or an
        /// empty cell. With createRowController the row is hidden and a controller on
        /// "&lt;dataPath&gt;.Actual" decides when it shows.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow BuildRow(string dataPath, double barLowLimit, double barHighLimit, bool createDetailViewButton, bool createRowController)
        {
            // The row is open for editing until EndEdit at the end; every cell must be configured
            // before that call.
            PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow newRow = gridSegmentMeasurements.AddNewRow();

            // Set data path
            newRow.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(dataPath);
            newRow.DataPathValid = true;

            // Set row label
            newRow.Label = (string)this._resourcesHash[dataPath];

            // Configure cells

            // - Label & Value
            newRow[_colSegmentActual].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), true);

            // - Graphical bar
            newRow[_colSegmentBar].CellAdapter = new ValueRangesBarCellAdapter(barLowLimit, barHighLimit, 6);

            // - Summarized quality of values since last reset
            newRow[_colSegmentSummarizedQuality].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.EnumerationAdapter());
            // The quality cell is given the same row's bar cell as its BackColorMasterCell, in the
            // same way as in the coupler-errors row.
            newRow[_colSegmentSummarizedQuality].BackColorMasterCell = newRow[_colSegmentBar];

            // Rows without a button get an EmptyCellAdapter instead. The click handler and
            // CloseDetailView skip those cells, because their values are not ButtonCellData.
            if (createDetailViewButton)
            {
                // - Node view button
                newRow[_colSegmentNodeView].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter(true, new EventHandler(DetailViewButton_Click));
                // The ButtonCellData is read from the cell, changed, and assigned back to the
                // cell, which is the same pattern the click handler uses for the checked state.
                PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData buttonCellData = (PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)newRow[_colSegmentNodeView].Value;
                buttonCellData.Image = this._detailViewButtonImage;
                buttonCellData.Tooltip = this._detailViewButtonTooltip;
                newRow[_colSegmentNodeView].Value = buttonCellData;
            }
            else
            {
                // Rows without a detail button still fill the cell, so every row has an adapter in
                // the node view column.
                newRow[_colSegmentNodeView].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.EmptyCellAdapter();
            }

            // Row Controllers
            
            if (createRowController)
            {
                //don't show this row as a data item
                //(rows marked with visible = false will not stay visible even if their associated
                //controller data path is visible - so let the controller handle visualization)
                newRow.Visible = false;

                // For example, "Segment.H1_U" gives a controller on "Segment.H1_U.Actual", so the
                // row shows only when that value's path says so.
                this.CreateRowController(newRow, dataPath + ".Actual");
            }

            //we're done with the row
            newRow.EndEdit();

            // The built row is returned after EndEdit, already added to the grid.
            return newRow;
        }

        /// <summary>
        /// Builds the coupler-errors row. The value cell is empty, the bar cell shows a localized
        /// message, and a detail button is always present. The row shows only when both the
        /// topology/diagnostic flag path and the message path make it visible.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow BuildNodeCouplerErrorsRow(string dataPath)
        {
            PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow newRow = gridSegmentMeasurements.AddNewRow();

            // Set data path
            newRow.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(dataPath);
            newRow.DataPathValid = true;

            // Set row label
            newRow.Label = (string)this._resourcesHash[dataPath];

            // Configure cells

            // - Label & Value
            newRow[_colSegmentActual].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.EmptyCellAdapter();

            // - Summarized quality of values since last reset
            newRow[_colSegmentSummarizedQuality].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.EnumerationAdapter());
            newRow[_colSegmentSummarizedQuality].BackColorMasterCell = newRow[_colSegmentBar];

            // - Detailed message of node coupler errors
            PrireLin.Frameworks.GUIBase.DataTypeAdapters.LocalizedStringAdapter node_coupler_errors_message_adapter =
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.LocalizedStringAdapter();
            // "Message" is resolved under the row's own data path, which is the same path the
            // controller watches as an additional data path.
            node_coupler_errors_message_adapter.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Message");

            // The message text replaces the bar and is left-aligned, so it can use the width of
            // the autosizing column.
            newRow[_colSegmentBar].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(node_coupler_errors_message_adapter, false);
            newRow[_colSegmentBar].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

            // - Node view button
            newRow[_colSegmentNodeView].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter(true, new EventHandler(this.DetailViewButton_Click));
            PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData buttonCellData =
                (PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)newRow[_colSegmentNodeView].Value;
            buttonCellData.Image = this._detailViewButtonImage;
            buttonCellData.Tooltip = this._detailViewButtonTooltip;
            newRow[_colSegmentNodeView].Value = buttonCellData;

            // display this row only if the coupler errors message is visible and there's something to say
            this.CreateRowController(newRow, "Segment.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport");
            // Set after CreateRowController, because that call replaces RowController with a new
            // object.
            newRow.RowController.AdditionalDataPaths = new PrireLin.Frameworks.GUIBase.DataPath[] {
                new PrireLin.Frameworks.GUIBase.DataPath("Segment.NodeCouplerErrors.Message")
            };
            // With And, both the flag path and the message path must allow the row before it is
            // shown.
            newRow.RowController.ConjunctionType = PrireLin.Frameworks.GUIBase.ConjunctionType.And;

            //we're done with the row
            newRow.EndEdit();

            return newRow;
        }

        /// <summary>
        /// Replaces any existing controller on the row with one that resolves dataPath through the
        /// grid and keeps the row hidden by default until that data path makes it visible.
        /// </summary>
        private void CreateRowController(PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow newRow, string dataPath)
        {
        
            newRow.RowController = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.GridElementVisibilityController();

            // The full path, for example "Segment.H1_I.Actual", is resolved through the grid's
            // provider chain and not relative to the row.
            newRow.RowController.RootPathProvider = gridSegmentMeasurements;
            newRow.RowController.DataPath = new PrireLin.Frameworks.GUIBase.DataPath(dataPath);
            newRow.RowController.DataPathValid = true;
            
            //don't show it automatically
            newRow.RowController.DefaultVisibility = false;
        }

        /// <summary>
        /// Event handler for detail view buttons
        /// </summary>
        private void DetailViewButton_Click(object sender, EventArgs e)
        {
            //chach all rows for detail buttons and initiate the detail view for the row for which the button has "checked" state
            PrireLin.Frameworks.GUIBase.DataPath dataPath = null;

            // Visits every data row. Buttons in other rows are unchecked, so that at most one
            // detail view stays open; the clicked cell supplies the new path only if its button is
            // now checked.
            foreach (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow currentRow in this.gridSegmentMeasurements.InnerGridControl.DataRows)
            {
                Xceed.Grid.Cell currentCell = currentRow[_colSegmentNodeView];

                if (currentCell.Value is PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)
                {
                    PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData buttonCellData =
                        (PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)currentCell.Value;
                    

                    //make sure we only have one detail view, so uncheck all other buttons
                    if (currentCell != sender)
                    {
                        // Only changed buttons are assigned back, so cells that are already
                        // unchecked are left alone.
                        if (buttonCellData.Checked)
                        {
                            buttonCellData.Checked = false;
                            currentCell.Value = buttonCellData;
                        }
                    }
                    else
                    {
                        // If the click unchecked the clicked button, dataPath stays null and the
                        // code below closes the detail view.
                        if (buttonCellData.Checked)
                        {
                            //initiate detail view via data path
                            dataPath = (currentCell.ParentRow as
                                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow).DataPath;
                        }
                    }
                }
            }

            // The event fires only on a change. For example, clicking a checked button again
            // clears the path from the row's path to null and raises the event once.
            if (dataPath != this._detailViewDataPath)
            {
                //let the parameter section handle the display of the detailed section
                this._detailViewDataPath = dataPath;
                // Handlers are called synchronously on the UI thread that handled the click.
                if (this.DetailViewDataPathChanged != null)
                {
                    this.DetailViewDataPathChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Unchecks every detail button and clears DetailViewDataPath. Repeated calls raise
        /// DetailViewDataPathChanged only the first time, because the event is raised only while a
        /// path is still set.
        /// </summary>
        public void CloseDetailView()
        {
            //cache all rows for detail buttons and check them
            foreach (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow currentRow in this.gridSegmentMeasurements.InnerGridControl.DataRows)
            {
                Xceed.Grid.Cell currentCell = currentRow[_colSegmentNodeView];

                if (currentCell.Value is PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)
                {
                    PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData buttonCellData =
                        (PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)currentCell.Value;

                    if (buttonCellData.Checked)
                    {
                        // An editing cell leaves edit mode before its value is replaced, so the
                        // edit does not hold on to the old checked state.
                        if (currentCell.IsBeingEdited)
                        {
                            currentCell.LeaveEdit(false);
                        }
                        buttonCellData.Checked = false;
                        currentCell.Value = buttonCellData;
                    }
                }
            }

            //signal the parameter section to close the detail view
            //(via setting the current data path to null, as we can't access this._groupingSectionSegmentDetails)
            if (this._detailViewDataPath != null)
            {
                // Cleared before raising, so that handlers read null from DetailViewDataPath.
                this._detailViewDataPath = null;
                if (this.DetailViewDataPathChanged != null)
                {
                    this.DetailViewDataPathChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
