/*
 * Shows a fixed grid of seven function blocks, each with a linked block name, a mode-mismatch
 * image, the target, actual and normal modes, and an overall status icon and text. The constructor
 * runs the designer layout, then BuildGridFB creates the columns and rows and binds every cell to
 * a data path under that row's block. Column titles are filled in later by OnInitialize through
 * the resource manager. The grid resolves a name cell to a node of the navigation tree through
 * GetNavigationTreeNode, which needs TreeView to be assigned first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using Xceed.Grid;

namespace Briririx.ZenraFen.Controls.Online
{
    /// <summary>
    /// Control for a grid view of function blocks
    /// </summary>
	public class FunctionBlockGrid : ManagedStandardControlContainerBase
	{
        private System.ComponentModel.IContainer components;
        private CodiaColumn _colTag;
        private CodiaColumn _colModeDifferent;
        private CodiaColumn _colTargetMode;
        private CodiaColumn _colActualMode;
        private CodiaColumn _colNormalMode;
        private CodiaColumn _colBlockErrorIcon;
        private CodiaColumn _colBlockError;
        private LinkGrid _grid;
        /// <summary>
        /// Navigation tree searched by GetNavigationTreeNode; it is dereferenced without a null
        /// check, so it must be set through TreeView before the grid asks for a node.
        /// </summary>
        private Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline _treeView;
				
        public FunctionBlockGrid()
        {
            // Order matters: InitializeComponent creates _grid, and BuildGridFB then fills it;
            // calling them the other way round would pass null.
            this.InitializeComponent();
            this.BuildGridFB(_grid);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-held components are released only on an explicit dispose, while base
            // disposal runs in both cases.
            if (disposing && (this.components != null))

            {

                this.components.Dispose();

            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._grid = new LinkGrid();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this._grid);
            this.panelControl.Location = new System.Drawing.Point(182, 0);
            this.panelControl.Size = new System.Drawing.Size(578, 17);
            // 
            // _grid
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this._grid, true);
            this._grid.AutoSize = true;
            this._grid.DataPathValid = true;
            this._grid.Dock = DockStyle.Top;
            this._grid.Location = new System.Drawing.Point(0, 0);
            this._grid.Name = "_grid";
            this._grid.RootPathProvider = this;
            this._grid.Size = new System.Drawing.Size(578, 17);
            this._grid.TabIndex = 4;
            // 
            // FunctionBlockGrid
            // 
            this.Name = "FunctionBlockGrid";
            this.Size = new System.Drawing.Size(760, 305);
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline TreeView
        {
            get { return _treeView; }
            set { _treeView = value; }
        }

        /// <summary>
        /// Titles are set here, after the constructor has created the columns in BuildGridFB; the
        /// icon column's default title is empty, so its header shows no text unless the resource
        /// supplies one.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _colTag.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnFB", "e4ed0466-0e27-4564-9dee-124c2470f594", "Function Block", "Column Title");
            _colTargetMode.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnTargetMode", "cdca5d32-c04f-4bfb-967e-34392cb94f99", "Target Mode", "Column Title");
            _colActualMode.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnActualMode", "5fdc5705-bbec-4455-b51c-ceb9df50bbe4", "Actual Mode", "Column Title");
            _colNormalMode.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnNormalMode", "182904ed-ce46-4c11-87e3-60f4274a69d4", "Normal Mode", "Column Title");
            _colBlockErrorIcon.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnBlockErrorIcon", "f2091a05-58f7-4d50-9989-714badee0a8f", "", "Column Title");
            _colBlockError.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnBlockError", "8036e8cb-3d4d-4464-a072-d3dbb315ccb4", "Status", "Column Title");
        }

        /// <summary>
        /// Builds all columns and the seven rows in one BeginInit/EndInit bracket, so the grid lays
        /// itself out once at the end instead of after each change.
        /// </summary>
        private void BuildGridFB(LinkGrid grid)
        {
            grid.BeginInit();
            // The name column gets no data path here; each row binds its cell to "BlockName"
            // through SetLinkLabelCell below.
            _colTag = new CodiaColumn("FB", TextCellAdapter.ColumnDataType);
            _colTag.DataPathValid = true;
            _colTag.Trimming=StringTrimming.EllipsisCharacter;
            _colTag.WordWrap=false;
            // Shows the block's NormalNotActual flag as an image, through the BooleanAdapter
            // wrapped in an ImageCellAdapter that each row assigns.
            _colModeDifferent = new CodiaColumn("ModeDifferent", ImageCellAdapter.ColumnDataType);
            _colModeDifferent.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            _colModeDifferent.CanBeSorted = false;
            _colModeDifferent.DataPath = new DataPath("RB_MODE_BLK.NormalNotActual");
            _colModeDifferent.DataPathValid = true;
            _colModeDifferent.Width = 30;
            _colTargetMode = new CodiaColumn("Target", TextCellAdapter.ColumnDataType);
            _colTargetMode.VerticalAlignment=Xceed.Grid.VerticalAlignment.Center;
            _colTargetMode.DataPath = new DataPath("RB_MODE_BLK.TARGET");
            _colTargetMode.DataPathValid = true;
            _colTargetMode.Width = 50;
            _colTargetMode.WordWrap = false;
            _colActualMode = new CodiaColumn("Actual", TextCellAdapter.ColumnDataType);
            _colActualMode.VerticalAlignment=Xceed.Grid.VerticalAlignment.Center;
            _colActualMode.DataPath = new DataPath("RB_MODE_BLK.ACTUAL");
            _colActualMode.DataPathValid = true;
            _colActualMode.Width = 50;
            _colActualMode.WordWrap = false;
            _colNormalMode = new CodiaColumn("Normal", TextCellAdapter.ColumnDataType);
            _colNormalMode.VerticalAlignment=Xceed.Grid.VerticalAlignment.Center;
            _colNormalMode.DataPath = new DataPath("RB_MODE_BLK.NORMAL");
            _colNormalMode.DataPathValid = true;
            _colNormalMode.Width = 50;
            _colNormalMode.WordWrap = false;
            _colBlockErrorIcon = new CodiaColumn("StatusIcon", ImageCellAdapter.ColumnDataType);
            _colBlockErrorIcon.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            _colBlockErrorIcon.CanBeSorted = false;
            _colBlockErrorIcon.DataPath = new DataPath("TreeBlockOverallStatusIcon");
            _colBlockErrorIcon.DataPathValid = true;
            _colBlockErrorIcon.Width = 30;
            // No right border, so the status icon and the status text next to it read as one cell.
            _colBlockErrorIcon.CellRightBorder = 0;
            _colBlockError = new CodiaColumn("Status", TextCellAdapter.ColumnDataType);
            _colBlockError.DataPath = new DataPath("TreeBlockOverallStatus");
            _colBlockError.DataPathValid = true;
            _colBlockError.Width = 170;
            _colBlockError.WordWrap = false;


            // The array order is the left-to-right column order; GetNavigationTreeNode relies on
            // the name column staying first.
            grid.AddColumns(new Column[] { _colTag, _colModeDifferent, 
                                          _colTargetMode, _colActualMode, _colNormalMode, 
                                          _colBlockErrorIcon, _colBlockError});
            
            // The grid calls GetNavigationTreeNode to map a cell to a node of the navigation tree.
            grid.SetNavigationTreeNodeDelegate(GetNavigationTreeNode);
            
            
            #region add rows
            // Rows 0 to 3 are indexed instances of one block list, and rows 4 to 6 each bind a
            // single block.
            const int MODE_ROW_COUNT = 7;
            for (int i = 0; i < MODE_ROW_COUNT; i++)
            {
                CodiaRow row = grid.AddNewRow();
                
                // Data path of the object
                if (i < 4)
                {
                    // For example, i = 2 gives the row path "$.FunctionBlockMDI[2]".
                    row.DataPath = new DataPath(string.Format("$.FunctionBlockMDI[{0}]", i));
                }
                else if (i == 4)
                {
                    row.DataPath = new DataPath("$.FunctionBlockDI");
                }
                else if (i == 5)
                {
                    row.DataPath = new DataPath("$.FunctionBlockMAI");
                }
                else if (i == 6)
                {
                    row.DataPath = new DataPath("$.FunctionBlockMDO");
                }
                row.DataPathValid = true;

                // Set the data paths of  the cells
                grid.SetLinkLabelCell(row[_colTag], new DataPath("BlockName"));
                // Cell adapters are set per row, not per column, so each row pairs the column's
                // data path with its own converter: a boolean as an image, mode and status values
                // as flag-enumeration text, and the status icon from a plain enumeration.
                row[_colModeDifferent].CellAdapter = new ImageCellAdapter(new BooleanAdapter());
                row[_colTargetMode].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter(), false);
                row[_colActualMode].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter(), false);
                row[_colNormalMode].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter(), false);
                row[_colBlockErrorIcon].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
                row[_colBlockError].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter(), false);
                // Commits the row after its path and cell adapters are set.
                row.EndEdit();
            }
            #endregion
            // Hides the grid's built-in status column, since the status is already shown by the
            // last two columns.
            grid.StatusColumnVisible = false;



            // The name column takes up whatever width the fixed-width columns leave within the
            // control's width.
            grid.InnerGridControl.AutoSizeColumn = _colTag;
            grid.InnerGridControl.AutoSizeColumnMode = ColumnAutoSizeMode.ControlWidth;
            
            grid.EndInit();
        }

        /// <summary>
        /// Always reads the row's first cell, the block name, whatever cell was passed in. A
        /// LocalizedString is translated through the resource manager before the lookup, and any
        /// other value uses ToString, so a null value would throw here. The resulting text is then
        /// searched for by name from the root of the navigation tree.
        /// </summary>
        public VirtualTreeNode GetNavigationTreeNode(CodiaCell cell)
        {
            string strNodeText;
            object oRowFB=cell.ParentRow.Cells[0].Value;
            if (oRowFB is BrinoLin.Infrastructure.Localization.LocalizedString)
            {
                strNodeText = base.ResourceManager.GetString(oRowFB as BrinoLin.Infrastructure.Localization.LocalizedString);
            }
            else
            {
                strNodeText = oRowFB.ToString();
            }
            return _treeView.VT.RootNode.GetNodeByName(strNodeText, true);

        }

        #region Properties

        #region CaptionLabelSettings
        /// <summary>
        /// Hides the caption label that the base container would otherwise show next to the grid.
        /// </summary>
        protected override PrireLin.Frameworks.GUIBase.BaseControls.CaptionLabelOptions DefaultLabelSettings
        {
            get
            {
                CaptionLabelOptions opt = base.DefaultLabelSettings;

                opt.Visible = false;

                return opt;
            }
        }

        /// <summary>
        /// Reports no vertical line alignment for the embedded control, overriding the base
        /// default.
        /// </summary>
        protected override PrireLin.Components.GUI.NativeControls.VerticalAlignment DefaultLineAlignment
        {
            get
            {
                return PrireLin.Components.GUI.NativeControls.VerticalAlignment.None;
            }
        }
        #endregion CaptionLabelSettings
        #endregion Properties
	}
}
