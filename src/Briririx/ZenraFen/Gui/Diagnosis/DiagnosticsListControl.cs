/*
 * Builds a WinForms diagnostics list: a grid with block-name, description and icon columns, whose
 * rows each watch device data paths and stay hidden until a visibility controller shows them.
 * OnInitialize creates every row up front. These are field-diagnostic and block-error rows for the
 * resource block, block-error and mode-mismatch rows for the function blocks, mode and status rows
 * for the ADM transducer blocks, and lead-break, short-circuit and sensor-failure rows for the IO
 * transducer block, each tagged with an EFilter value. Each row's controller raises a compare
 * event whose handler decides visibility, and the mode-mismatch handler also applies Filter
 * through CheckFilter. Whenever a row's visibility changes, the All OK row is shown only if no
 * other row is visible. Block-name cells are link cells that the grid resolves to navigation tree
 * nodes through GetNavigationTreeNode.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Components.GUI.Xceed;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;

using Briririx.ZenraFen.Controls;
using Briririx.ZenraFen.Controls.DeviceNavigation;

namespace Briririx.ZenraFen.Gui.Diagnosis
{
    [ToolboxBitmap(typeof(System.Windows.Forms.Button)), ToolboxItem(true)]
    public partial class DiagnosticsListControl : ManagedStandardControlContainerBase
    {
        #region EFilter enumeration

        /// <summary>
        /// Row categories stored in each diagnostic row's Tag; CheckFilter compares that Tag with
        /// the Filter property.
        /// </summary>
        public enum EFilter
        {
            /// <summary>
            /// Zero value and the field's initial value, so a new control applies no category
            /// filter and CheckFilter returns true for every row.
            /// </summary>
            None = 0,
            RESB,
            FB,
            ADM,
            IOTB
        }

        #endregion

        #region VisualComponents declaration

        /// <summary>
        /// Created in InitializeComponent and filled with columns and rows in OnInitialize.
        /// </summary>
        private LinkGrid                    grid;
        /// <summary>
        /// Columns are added in the order BlockTag, Description, Icon; GetNavigationTreeNode reads
        /// Cells[0], so the block tag column must stay first.
        /// </summary>
        private CodiaColumn                 colBlockTag;
        private CodiaColumn                 colIcon;
        private CodiaColumn                 colDescription;
        /// <summary>
        /// Shown only while every other data row is hidden; row_VisibleChanged maintains it, and it
        /// has neither a Tag nor a row controller.
        /// </summary>
        private CodiaRow                    rowAllOk;
        /// <summary>
        /// Searched by GetNavigationTreeNode; it must be set, and be a VirtualXceedTreeview, before
        /// a link cell is resolved.
        /// </summary>
        private ZenraFenNavigationTreeviewOnline _treeView;
        /// <summary>
        /// Read by CheckFilter at each evaluation, so a new value reaches a row only when its
        /// controller next evaluates.
        /// </summary>
        private EFilter                     _filter = EFilter.None;

        #endregion

        #region IDisposable, IComponent, IContainerControl variables

        private System.ComponentModel.Container components = null;

        #endregion

        #region Properties

        /// <summary>
        /// CheckFilter consults this value, and the mode-mismatch rows' compare handler calls
        /// CheckFilter.
        /// </summary>
        public EFilter Filter
        {
            get { return (_filter); }
            set { _filter = value; }
        }

        /// <summary>
        /// The setter only stores the reference; no node lookup happens until GetNavigationTreeNode
        /// runs.
        /// </summary>
        public ZenraFenNavigationTreeviewOnline TreeView
        {
            get { return (_treeView); }
            set { _treeView = value; }
        }

        #endregion

        #region Constructors and destructors

        public DiagnosticsListControl()
            : base()
        {
            // The license key is assigned before InitializeComponent, which is where the grid is
            // instantiated.
            Xceed.Grid.Licenser.LicenseKey = PrireLin.Components.GUI.Xceed.Licenses.GetLicense(typeof(Xceed.Grid.Licenser));

            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base control release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Default settings

        /// <summary>
        /// Starts from the base settings and switches only Visible off, so the caption label is
        /// hidden while its other options keep their base defaults.
        /// </summary>
        protected override CaptionLabelOptions DefaultLabelSettings
        {
            get
            {
                CaptionLabelOptions labelOptions = base.DefaultLabelSettings;
                labelOptions.Visible = false;
                return labelOptions;
            }
        }

        /// <summary>
        /// Top alignment matches the grid, which is docked to the top of the panel and sizes
        /// itself.
        /// </summary>
        protected override PrireLin.Components.GUI.NativeControls.VerticalAlignment DefaultLineAlignment
        {
            get { return PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top; }
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Creates the grid, docks it at the top with AutoSize, makes this control its
        /// RootPathProvider and adds it to panelControl; columns and rows are created later in
        /// OnInitialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new Briririx.ZenraFen.Controls.LinkGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.grid, true);
            this.grid.AutoSize = true;
            this.grid.DataPathValid = true;
            this.grid.Dock = System.Windows.Forms.DockStyle.Top;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RootPathProvider = this;
            this.grid.Size = new System.Drawing.Size(640, 17);
            this.grid.TabIndex = 0;
            // 
            // DiagnosticsListControl
            // 
            this.panelControl.Controls.Add(this.grid);
            this.Name = "DiagnosticsListControl";
            this.Size = new System.Drawing.Size(640, 72);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Overrides

        /// <summary>
        /// Builds the columns and every row once. Each row gets its DataPath before its helper
        /// runs, because the helpers derive the controller paths from row.DataPath.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            #region Create columns

            colBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("BlockTag", TextCellAdapter.ColumnDataType);
            // Block tag cells bind to BlockName under each row's data path, except in
            // CreateADMRow, which sets its own path on that cell.
            colBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BlockName");
            colBlockTag.DataPathValid = true;
            colBlockTag.Width = 230;
            colBlockTag.Trimming = StringTrimming.EllipsisCharacter;
            colBlockTag.WordWrap = false;
            colBlockTag.Title = ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "BlockTagColumnTitle", "e38e6418-67f5-4300-b354-177c9d5794de", "Block Name", "Title of block tag column");
            colBlockTag.ReadOnly = true;

            // Typed as Object so a cell can hold either a fixed localized string or a value
            // formatted by a text cell adapter.
            colDescription = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Description", typeof(System.Object));
            colDescription.DataPathValid = true;
            colDescription.CanBeSorted = false;
            colDescription.Title = ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "DescriptionColumnTitle", "838490a1-d01b-43bd-9e0d-5f9d7dce707b", "Error Description", "Title of description column");
            colDescription.ReadOnly = true;
            colDescription.BackColor = SystemColors.Control;

            // Narrow, untitled image column; the row helpers bind each of its cells either to a
            // status value through an ImageCellAdapter or to a fixed image.
            colIcon = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Icon", ImageCellAdapter.ColumnDataType);
            colIcon.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            colIcon.DataPathValid = true;
            colIcon.Width = 20;
            colIcon.CanBeSorted = false;
            colIcon.Title = "";
            colIcon.ReadOnly = true; ;
            colIcon.BackColor = SystemColors.Control;

            #endregion

            // The grid calls GetNavigationTreeNode to map a link cell to a tree node; cells become
            // links through SetLinkLabelCell in each row setup.
            grid.SetNavigationTreeNodeDelegate(new LinkGrid.NavigationTreeNodeDelegate(GetNavigationTreeNode));

            // Pairs with EndInit at the end of this method, after all rows and the auto-size
            // column are configured.
            grid.BeginInit();
            grid.AddColumns(colBlockTag, colDescription, colIcon);
            
            #region Add "All OK" row
            // Added first and hidden; its fixed text and OK icon appear through row_VisibleChanged
            // when no diagnostic row is visible.
            rowAllOk = grid.AddNewRow();
            rowAllOk.Visible = false;
            rowAllOk[colBlockTag].Value = ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "AllOkRowBlockTag", "401c8fff-dfd4-4348-83d6-4d9fffcea352", "-/-", "Block Tag text shown in \"No Errors Found\" row");
            rowAllOk[colDescription].Value = ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "NoErrorsFoundMessage", "8a803c64-702d-4229-8a01-081156d26d3c", "No errors found!", "Text of description cell when no errors are found");
            rowAllOk[colIcon].Value = ResourceManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.Ok", "b1aeb5dd-0d79-49e2-94ed-b47a061d923b", "Icon to show in \"Everything is ok\" ZENRAFEN diagnosis list");
            #endregion

            #region Add RESB Field Diagnostic row

            // The resource block field-diagnostic row is built inline. Its controller watches
            // FDDiagnosticState together with the block's MODE_BLK.TARGET and reports to
            // fieldDiagRowController_CompareSubscriptionData.
            CodiaRow row = grid.AddNewRow();
            
            // Subscribed like every helper-built row, so the All OK row follows this row's
            // visibility.
            row.VisibleChanged += new EventHandler(row_VisibleChanged);
            row.Tag = EFilter.RESB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResourceBlock");

            grid.SetLinkLabelCell(row[colBlockTag]);

            row[colIcon].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FDDiagnosticState");
            ((ExtendedDataCell)row[colIcon]).CellAdapter = new ImageCellAdapter(new EnumerationAdapter());

            row[colDescription].Value = ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "FieldDiagAlarmActiveMessage", "7c0df3ba-c1d3-47e4-8fd4-a3aac46ea1a8", "Field Diagnostic alarm active", "Text of description cell: field diagnostic alarm is active");

            GridElementVisibilityController fieldDiagRowController = new GridElementVisibilityController();
            fieldDiagRowController.CompareSubscriptionData += new CompareSubscriptionValueEventHandler(fieldDiagRowController_CompareSubscriptionData);
            // The And conjunction joins this target-mode path with the controller's main path when
            // it evaluates.
            fieldDiagRowController.AdditionalDataPaths = new PrireLin.Frameworks.GUIBase.DataPath[] { row.DataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET")) };
            fieldDiagRowController.ConjunctionType = PrireLin.Frameworks.GUIBase.ConjunctionType.And;
            // Hidden before the controller is attached, and DefaultVisibility is false, so the row
            // stays hidden until its handler reports it valid.
            row.Visible = false;
            row.RowController = fieldDiagRowController;
            row.RowController.RootPathProvider = grid;
            // The controller watches the row path "ResourceBlock" combined with
            // "FDDiagnosticState", the same value the icon cell displays.
            row.RowController.DataPath = row.DataPath.Append(row[colIcon].DataPath);
            row.RowController.DataPathValid = true;
            row.RowController.DefaultVisibility = false;
            row.RowController.FilterInsecureObjects = true;

            row.DataPathValid = true;
            // EndEdit comes after DataPathValid, so the row is committed with its paths and
            // controller already in place.
            row.EndEdit();

            #endregion

            #region Add RESB and FB OS, NV, SN error/mode row

            // The resource block's error row pairs with MODE_BLK.TARGET, while the function-block
            // rows below use RB_MODE_BLK.TARGET.
            row = grid.AddNewRow();
            
            row.Tag = EFilter.RESB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResourceBlock");

            CreateBlockErrorRow(row, "MODE_BLK.TARGET");

            // MDI indexes 0 to 3, then DI, MAI and MDO, give seven function-block error rows.
            for (int i = 0; i < 4; ++i)
            {
                row = grid.AddNewRow();

                row.Tag = EFilter.FB;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockMDI[" + i + "]");

                CreateBlockErrorRow(row, "RB_MODE_BLK.TARGET");
            }

            row = grid.AddNewRow();
            
            row.Tag = EFilter.FB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockDI");

            CreateBlockErrorRow(row, "RB_MODE_BLK.TARGET");

            row = grid.AddNewRow();
            
            row.Tag = EFilter.FB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockMAI");

            CreateBlockErrorRow(row, "RB_MODE_BLK.TARGET");

            row = grid.AddNewRow();
            
            row.Tag = EFilter.FB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockMDO");

            CreateBlockErrorRow(row, "RB_MODE_BLK.TARGET");

            #endregion

            #region Add FB normal/actual mode mismatch rows

            // The same seven function blocks again, this time as mode-mismatch rows driven by
            // RB_MODE_BLK.
            for (int i = 0; i < 4; ++i)
            {
                row = grid.AddNewRow();

                row.Tag = EFilter.FB;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockMDI[" + i + "]");

                CreateBlockModeRow(row, "RB_MODE_BLK");
            }

            row = grid.AddNewRow();

            row.Tag = EFilter.FB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockDI");

            CreateBlockModeRow(row, "RB_MODE_BLK");

            row = grid.AddNewRow();
            
            row.Tag = EFilter.FB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockMAI");

            CreateBlockModeRow(row, "RB_MODE_BLK");

            row = grid.AddNewRow();
            
            row.Tag = EFilter.FB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.FunctionBlockMDO");

            CreateBlockModeRow(row, "RB_MODE_BLK");
            
            #endregion

            #region Add ADM normal/actual mode mismatch rows

            // ADM indexes 0 to 15, plus the IO transducer block after the loop, each get one
            // mode-mismatch row.
            for (int i = 0; i < 16; ++i)
            {
                row = grid.AddNewRow();

                row.Tag = EFilter.ADM;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.TransducerBlockAdm[" + i + "]");

                CreateBlockModeRow(row, "RB_MODE_BLK");
            }

            row = grid.AddNewRow();

            row.Tag = EFilter.IOTB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.TransducerBlockIO");

            CreateBlockModeRow(row, "RB_MODE_BLK");
            #endregion

            #region Add analog and binary error rows

            // Each ADM block gets five rows: one for the system status and one for each of
            // segments 1 to 4, so 80 rows for 16 blocks. For i = 3 and j = 2 the row watches
            // "System.XD_STATUS.SEGMENT_2_STATUS" under "$.TransducerBlockAdm[3]".
            for (int i = 0; i < 16; ++i)
            {
                row = grid.AddNewRow();
                row.Tag = EFilter.ADM;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.TransducerBlockAdm[" + i + "]");

                CreateADMRow(row, "", "System.XD_STATUS.SYSTEM_STATUS", "RB_MODE_BLK.TARGET", ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "SystemStatusMessage", "afe0cd19-463d-41fd-9270-44a93056d5bb", "System Status", "Prefix of ADM system status error message (System Status: <status>)"));

                for (int j = 1; j <= 4; ++j)
                {
                    row = grid.AddNewRow();

                    row.Tag = EFilter.ADM;

                    row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("$.TransducerBlockAdm[" + i + "]");

                    // j is passed alongside the "Segment {0} Status" fallback text, and
                    // CreateADMRow then appends ": {0}" to the resulting prefix for the status
                    // value.
                    CreateADMRow(row, "", "System.XD_STATUS.SEGMENT_" + j + "_STATUS", "RB_MODE_BLK.TARGET", ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "SegmentStatusMessage", "d6ed3bc8-9de1-4726-96b0-b24161e59c6b", "Segment {0} Status", "Prefix of ADM segment status error message (Segment X Status: <status>)", j));
                }
            }

            // Binary inputs 1 to 8 each get a lead-break row (_LB) and a short-circuit row (_SC),
            // 16 rows in all. These rows use "TransducerBlockIO" without the "$." prefix that the
            // mode row uses.
            for (int i = 1; i <= 8; ++i)
            {
                row = grid.AddNewRow();

                row.Tag = EFilter.IOTB;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");

                CreateIORow(row, "BINARY_ERRORS.BINARY_INPUT_" + i + "_LB", ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "BinaryInputLBMessage", "b5c104ba-d3a2-419a-b1a8-0219133179df", "Binary Input {0} lead break", "Binary input leadbreak message", i));
                
                row = grid.AddNewRow();

                row.Tag = EFilter.IOTB;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");

                CreateIORow(row, "BINARY_ERRORS.BINARY_INPUT_" + i + "_SC", ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "BinaryInputSCMessage", "8420a808-44be-43e4-9e16-c83a5358151e", "Binary Input {0} short circuit", "Binary input short circuit message", i));
            }

            // Temperature inputs 1 and 2, each watched through ANALOG_ERRORS.TEMP_INPUT_1 or _2.
            for (int i = 1; i <= 2; ++i)
            {
                row = grid.AddNewRow();

                row.Tag = EFilter.IOTB;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");

                CreateIORow(row, "ANALOG_ERRORS.TEMP_INPUT_" + i, ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "TemperatureInputErrorMessage", "c68a785b-8d21-4595-bebf-e8da54b2fe44", "Temperature Input {0} failure", "Temperature input error message", i));
            }

            // Frequency inputs 1 and 2, each watched through ANALOG_ERRORS.FREQ_INPUT_1 or _2.
            for (int i = 1; i <= 2; ++i)
            {
                row = grid.AddNewRow();

                row.Tag = EFilter.IOTB;

                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");

                CreateIORow(row, "ANALOG_ERRORS.FREQ_INPUT_" + i, ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "FrequencyInputErrorMessage", "319db5ce-be40-40ad-ad23-0c1e5b1eda2a", "Frequency Input {0} failure", "Frequency input error message", i));
            }

            // The internal temperature and humidity sensors get one row each, with no index.
            row = grid.AddNewRow();
            
            row.Tag = EFilter.IOTB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");

            CreateIORow(row, "ANALOG_ERRORS.TEMP_INPUT_INT", ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "InternalTemperatureErrorMessage", "2fa6c132-08d2-4f9e-806a-673a52ccd221", "Internal temperature sensor failure", "Board temperature error message"));
            
            row = grid.AddNewRow();
            
            row.Tag = EFilter.IOTB;

            row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TransducerBlockIO");

            CreateIORow(row, "ANALOG_ERRORS.HUMIDITY_INPUT_INT", ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "InternalHumiditySensorErrorMessage", "860c9e16-566c-4844-9296-243c254887b2", "Internal humidity sensor failure", "Board humidity error message"));

            #endregion

            // The description column takes the auto-size role, fitted against all rows, so long
            // localized messages widen it.
            grid.InnerGridControl.AutoSizeColumn = colDescription;
            grid.InnerGridControl.AutoSizeColumnMode = ColumnAutoSizeMode.AllRows;

            grid.EndInit();
        }

        #endregion

        #region Row creation methods

        /// <summary>
        /// Turns a prepared row into a block-error row: the icon binds to BlockOverallStatusIcon
        /// and the description to BLOCK_ERR. The controller watches the icon path together with the
        /// given target-mode path and reports to blockErrorRowController_CompareSubscriptionData.
        /// row.DataPath must already be set.
        /// </summary>
        private void CreateBlockErrorRow(CodiaRow row, string targetModeDataPath)
        {
            row.VisibleChanged += new EventHandler(row_VisibleChanged);
            grid.SetLinkLabelCell(row[colBlockTag]);

            row[colIcon].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BlockOverallStatusIcon");
            ((ExtendedDataCell)row[colIcon]).CellAdapter = new ImageCellAdapter(new EnumerationAdapter());

            // BLOCK_ERR is rendered through a flags adapter, and the format string becomes
            // "<localized Block Error>: {0}" with the formatted value in place of {0}.
            TextCellAdapter cellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter(), false);
            cellAdapter.CustomFormatString = ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "BlockErrorMessage", "7c924da1-6cb5-4b8b-b392-043b4983670e", "Block Error", "Prefix of block error message (Block Error: <error>)") + ": {0}";

            row[colDescription].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR");
            ((ExtendedDataCell)row[colDescription]).CellAdapter = cellAdapter;

            GridElementVisibilityController setVisibility = new GridElementVisibilityController();
            setVisibility.CompareSubscriptionData += new CompareSubscriptionValueEventHandler(blockErrorRowController_CompareSubscriptionData);
            setVisibility.AdditionalDataPaths = new PrireLin.Frameworks.GUIBase.DataPath[] { row.DataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath(targetModeDataPath)) };
            setVisibility.ConjunctionType = PrireLin.Frameworks.GUIBase.ConjunctionType.And;
            row.Visible = false;
            row.RowController = setVisibility;
            row.RowController.RootPathProvider = grid;
            row.RowController.DataPath = row.DataPath.Append(row[colIcon].DataPath);
            row.RowController.DataPathValid = true;
            row.RowController.DefaultVisibility = false;
            row.RowController.FilterInsecureObjects = true;

            row.DataPathValid = true;
            row.EndEdit();
        }

        /// <summary>
        /// A mode-mismatch row has a fixed check-function icon and fixed text; only its visibility
        /// is dynamic. Its controller watches NormalNotActual under the given mode parameter, for
        /// example "$.FunctionBlockDI" combined with "RB_MODE_BLK" and "NormalNotActual".
        /// </summary>
        private void CreateBlockModeRow(CodiaRow row, string targetModeDataPath)
        {
            row.VisibleChanged += new EventHandler(row_VisibleChanged);
            grid.SetLinkLabelCell(row[colBlockTag]);

            row[colIcon].Value =
                ResourceManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.UnderTest", "23a0bfcf-6071-4bd8-9831-35eb0345f723", "Check function icon for MODE_BLK.ACTUAL != MODE_BLK.NORMAL");

            row[colDescription].Value = ResourceManager.GetString("Briririx.ZenraFen.Gui.Diagnosis", "BlockModeMessage", "60a77536-ded7-4afc-b3c7-f8e5e4ace92c", "Actual/Normal Mode Mismatch", "Diagnostics message when actual mode does not match normal mode");

            row.Visible = false;
            row.RowController = new GridElementVisibilityController();
            row.RowController.CompareSubscriptionData += new CompareSubscriptionValueEventHandler(blockModeRowController_CompareSubscriptionData);
            row.RowController.RootPathProvider = grid;
            row.RowController.DataPath = row.DataPath.Append(targetModeDataPath, "NormalNotActual");
            row.RowController.DataPathValid = true;
            row.RowController.DefaultVisibility = false;
            row.RowController.FilterInsecureObjects = true;

            row.DataPathValid = true;
            row.EndEdit();
        }

        /// <summary>
        /// Filter is applied only on top of a positive result, so an invalid result stays invalid:
        /// the filter can hide these rows but never show them.
        /// </summary>
        void blockModeRowController_CompareSubscriptionData(object sender, CompareSubscriptionValueEventArgs e)
        {
            if (e.IsValid)
            {
                e.IsValid = CheckFilter(sender);
            }
        }

        /// <summary>
        /// ADM status row: the icon and the description both read the same statusDataPath, once as
        /// an enumeration image and once as enumeration text after the prefix. The controller pairs
        /// that path with the target mode and reports to
        /// admAlarmRowController_CompareSubscriptionData.
        /// </summary>
        private void CreateADMRow(CodiaRow row, string blockNameDataPath, string statusDataPath, string targetModeDataPath, string prefix)
        {
            row.VisibleChanged += new EventHandler(row_VisibleChanged);
            row[colBlockTag].DataPath = new PrireLin.Frameworks.GUIBase.DataPath(blockNameDataPath);
            grid.SetLinkLabelCell(row[colBlockTag]);

            row[colIcon].DataPath = new PrireLin.Frameworks.GUIBase.DataPath(statusDataPath);
            ((ExtendedDataCell)row[colIcon]).CellAdapter = new ImageCellAdapter(new EnumerationAdapter());

            TextCellAdapter cellAdapter = new TextCellAdapter(new EnumerationAdapter(), false);
            // For example, the prefix "System Status" gives the format "System Status: {0}".
            cellAdapter.CustomFormatString = prefix + ": {0}";

            row[colDescription].DataPath = new PrireLin.Frameworks.GUIBase.DataPath(statusDataPath);
            ((ExtendedDataCell)row[colDescription]).CellAdapter = cellAdapter;

            GridElementVisibilityController setVisibility = new GridElementVisibilityController();
            setVisibility.CompareSubscriptionData += new CompareSubscriptionValueEventHandler(admAlarmRowController_CompareSubscriptionData);
            setVisibility.AdditionalDataPaths = new PrireLin.Frameworks.GUIBase.DataPath[] { row.DataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath(targetModeDataPath)) };
            setVisibility.ConjunctionType = PrireLin.Frameworks.GUIBase.ConjunctionType.And;
            row.Visible = false;
            row.RowController = setVisibility;
            row.RowController.RootPathProvider = grid;
            row.RowController.DataPath = row.DataPath.Append(row[colIcon].DataPath);
            row.RowController.DataPathValid = true;
            row.RowController.DefaultVisibility = false;
            row.RowController.FilterInsecureObjects = true;

            row.DataPathValid = true;
            row.EndEdit();
        }

        /// <summary>
        /// IO error row: the icon shows a boolean read under IOParameters, and the description is
        /// fixed text. The controller always pairs that flag with RB_MODE_BLK.TARGET and reports to
        /// ioAlarmRowController_CompareSubscriptionData.
        /// </summary>
        private void CreateIORow(CodiaRow row, string boolErrorDataPath, string description)
        {
            row.VisibleChanged += new EventHandler(row_VisibleChanged);
            grid.SetLinkLabelCell(row[colBlockTag]);

            // For example, "BINARY_ERRORS.BINARY_INPUT_3_SC" becomes
            // "IOParameters.BINARY_ERRORS.BINARY_INPUT_3_SC" under the row's TransducerBlockIO
            // path.
            row[colIcon].DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters." + boolErrorDataPath);
            ((ExtendedDataCell)row[colIcon]).CellAdapter = new ImageCellAdapter(new BooleanAdapter());

            row[colDescription].Value = description;

            GridElementVisibilityController setVisibility = new GridElementVisibilityController();
            setVisibility.CompareSubscriptionData += new CompareSubscriptionValueEventHandler(ioAlarmRowController_CompareSubscriptionData);
            setVisibility.AdditionalDataPaths = new PrireLin.Frameworks.GUIBase.DataPath[] { row.DataPath.Append(new PrireLin.Frameworks.GUIBase.DataPath("RB_MODE_BLK.TARGET")) };
            setVisibility.ConjunctionType = PrireLin.Frameworks.GUIBase.ConjunctionType.And;
            row.Visible = false;
            row.RowController = setVisibility;
            row.RowController.RootPathProvider = grid;
            row.RowController.DataPath = row.DataPath.Append(row[colIcon].DataPath);
            row.RowController.DataPathValid = true;
            row.RowController.DefaultVisibility = false;
            row.RowController.FilterInsecureObjects = true;

            row.DataPathValid = true;
            row.EndEdit();
        }

        #endregion

        #region Check filter visibility

        /// <summary>
        /// With Filter set to None this returns true without touching sender. Otherwise sender must
        /// be a GridElementVisibilityController whose assigned row carries an EFilter Tag, which
        /// every row with a controller receives in OnInitialize.
        /// </summary>
        private bool CheckFilter(object sender)
        {
            if (_filter == EFilter.None)
                return true;

            PrireLin.Frameworks.GUIBase.StandardControls.Grid.GridElementVisibilityController ctr = sender as PrireLin.Frameworks.GUIBase.StandardControls.Grid.GridElementVisibilityController;
            // The (EFilter) cast unboxes the Tag; a row whose Tag is null or of another type
            // throws here instead of returning false.
            return ((EFilter)ctr.AssignedGridElement.Tag == _filter);
        }
        #endregion

        #region All OK row visibility

        /// <summary>
        /// Recomputes from scratch over all data rows on each change. rowAllOk is skipped so that
        /// its own visibility never counts as a visible diagnostic row.
        /// </summary>
        void row_VisibleChanged(object sender, EventArgs e)
        {
            bool isAnyRowVisible = false;

            foreach (CodiaRow r in grid.InnerGridControl.DataRows)
                if (r != rowAllOk)
                    isAnyRowVisible |= r.Visible;

            // For example, if all 135 diagnostic rows are hidden, isAnyRowVisible stays false and
            // the All OK row shows; once one row turns visible, the All OK row hides.
            rowAllOk.Visible = !isAnyRowVisible;
        }

        #endregion

        #region Navigation tree handling

        /// <summary>
        /// Reads the first cell of the link cell's row, which is the block tag. A LocalizedString
        /// is resolved to its current text before the lookup, any other value uses ToString, so a
        /// null value throws here.
        /// </summary>
        public VirtualTreeNode GetNavigationTreeNode(CodiaCell cell)
        {
            string nodeId;

            object tagCellValue = cell.ParentRow.Cells[0].Value;

            if(tagCellValue is LocalizedString)
            {
                nodeId = (ResourceManager.GetString(tagCellValue as LocalizedString));   
            }
            else
            {
                nodeId = tagCellValue.ToString();
            }

            // Searches from the tree's root node by name, passing true, and returns whatever
            // GetNodeByName returns, including when no node matches.
            return ((VirtualXceedTreeview)_treeView).VT.RootNode.GetNodeByName(nodeId, true);
        }

        #endregion
    }
}
