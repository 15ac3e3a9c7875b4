/*
 * Shows a fixed grid of transducer blocks bound to device data paths. There are sixteen ADM block
 * rows ($.TransducerBlockAdm[0] to [15]) and, unless OnlyAdmTBs is true, one IO block row
 * ($.TransducerBlockIO). Each row shows the block name as a link, a mode-mismatch image, the
 * target, actual and normal modes, and a commissioning status icon with its text. The constructor
 * creates the grid through InitializeComponent and then the columns and rows through BuildGridTB.
 * OnInitialize later sets the localized column titles on those same column objects. Following a
 * name link calls GetNavigationTreeNode, which needs TreeView to be set beforehand.
 */
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using System.ComponentModel;
using PrireLin.Components.GUI;
using PrireLin.Components.GUI.Xceed.Grid;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;

namespace Briririx.ZenraFen.Controls.Online
{
    /// <summary>
    /// A grid, which displaies transducerblock instances.
    /// </summary>
	public class TransducerBlockGrid : ManagedStandardControlContainerBase
	{
        #region Private Fields
        private IContainer components;
        /// <summary>
        /// This is the first column added, and GetNavigationTreeNode reads index 0 of each row
        /// expecting this block name cell.
        /// </summary>
        private CodiaColumn _colTag;
        /// <summary>
        /// Shows an image for the boolean RB_MODE_BLK.NormalNotActual value of each row.
        /// </summary>
        private CodiaColumn _colModeDifferent;
        private CodiaColumn _colTargetMode;
        private CodiaColumn _colActualMode;
        private CodiaColumn _colNormalMode;
        /// <summary>
        /// The status icon and _colStatus together show one commissioning status, drawn without a
        /// border between them.
        /// </summary>
        private CodiaColumn _colStatusIcon;
        private CodiaColumn _colStatus;
        /// <summary>
        /// The grid is created in InitializeComponent, and BuildGridTB fills it with its columns
        /// and rows.
        /// </summary>
        private LinkGrid _grid;
        /// <summary>
        /// The tree is not set inside this class. It must be assigned through TreeView before a
        /// link is followed, because GetNavigationTreeNode uses it without a check.
        /// </summary>
        private ZenraFenNavigationTreeviewOnline _treeView;
        #endregion

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public TransducerBlockGrid()
        {
            // This must come first, because BuildGridTB adds its columns and rows to the _grid
            // created here.
            InitializeComponent();
            // BuildGridTB reads the virtual OnlyAdmTBs while the object is still being
            // constructed, so an override runs before the derived constructor body. This works
            // because the override shown returns a constant.
            BuildGridTB();
        }

        /// <summary>
        /// Disposable.
        /// </summary>
        /// <param name="disposing">True, if disposable, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose and when the container exists.
            if (disposing && components != null)
            {
                components.Dispose();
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
            this._grid = new Briririx.ZenraFen.Controls.LinkGrid();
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
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this._grid, true);
            // 
            // _grid
            // 
            this._grid.AutoSize = true;
            this._grid.DataPathValid = true;
            this._grid.Dock = System.Windows.Forms.DockStyle.Top;
            this._grid.Location = new System.Drawing.Point(0, 0);
            this._grid.Name = "_grid";
            this._grid.RootPathProvider = this;
            this._grid.Size = new System.Drawing.Size(578, 17);
            this._grid.TabIndex = 0;
            // 
            // TransducerBlockGrid
            // 
            this.Name = "TransducerBlockGrid";
            this.Size = new System.Drawing.Size(760, 57);
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a boolean value, if only ADM Transducerblock should be visible or not. 
        /// </summary>
        protected virtual bool OnlyAdmTBs
        {
            get
            {
                // The default keeps the IO row. TBAdmOverviewGrid returns true to drop it.
                return false;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the device navigation tree view control.
        /// </summary>
        public ZenraFenNavigationTreeviewOnline TreeView
        {
            // This is a plain accessor with no validation, and it may return null until it is
            // assigned.
            get { return this._treeView; }
            set { this._treeView = value; }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// OnInitialize
        /// </summary>
        protected override void OnInitialize()
        {
            // The titles are assigned here rather than in BuildGridTB, but they depend on the
            // column objects that BuildGridTB already created.
            base.OnInitialize();

            // ColumnHeaders
            this._colTag.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnTB", "1bc24dcf-9190-464d-ab63-98894e7925f6", "Transducer Block", "TBGrid Column Title");
            this._colTargetMode.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnTargetMode", "ee401b9a-dde0-4d2f-8d6d-20b27708c670", "Target Mode", "TBGrid Column Title");
            this._colActualMode.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnActualMode", "0249c0e9-3aeb-48bb-995b-b9ece84589d9", "Actual Mode", "TBGrid Column Title");
            this._colNormalMode.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnNormalMode", "4c9ed96a-269d-4b7a-b696-b0e9f66ec5c1", "Normal Mode", "TBGrid Column Title");
            this._colStatusIcon.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnStatusIcon", "073cd5b2-aad2-4757-b93b-49d9c8ca40fd", "", "TBGrid Column Title");
            this._colStatus.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "FB_TBGrid.ColumnStatus", "4a9818b0-a606-4bf3-9957-858967b827ba", "Status", "TBGrid Column Title");
        }
        #endregion

        #region Private Methods
        private void BuildGridTB()
        {
            // Column and row setup is bracketed by BeginInit and EndInit, and EndInit comes after
            // the auto-size settings.
            this._grid.BeginInit();

            // Columns
            this._colTag = new CodiaColumn("TB", TextCellAdapter.ColumnDataType);
            // Long block names are cut off with an ellipsis on a single line, instead of wrapping.
            this._colTag.DataPathValid = true;
            this._colTag.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this._colTag.WordWrap = false;

            // This is a narrow image column, 30 wide, that cannot be sorted.
            this._colModeDifferent = new CodiaColumn("ModeDifferent", ImageCellAdapter.ColumnDataType);
            this._colModeDifferent.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colModeDifferent.CanBeSorted = false;
            this._colModeDifferent.DataPathValid = true;
            this._colModeDifferent.Width = 30;

            // The three mode columns share the same setup: centered, 50 wide and without wrapping.
            this._colTargetMode = new CodiaColumn("Target", TextCellAdapter.ColumnDataType);
            this._colTargetMode.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colTargetMode.DataPathValid = true;
            this._colTargetMode.Width = 50;
            this._colTargetMode.WordWrap = false;

            this._colActualMode = new CodiaColumn("Actual", TextCellAdapter.ColumnDataType);
            this._colActualMode.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colActualMode.DataPathValid = true;
            this._colActualMode.Width = 50;
            this._colActualMode.WordWrap = false;

            this._colNormalMode = new CodiaColumn("Normal", TextCellAdapter.ColumnDataType);
            this._colNormalMode.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colNormalMode.DataPathValid = true;
            this._colNormalMode.Width = 50;
            this._colNormalMode.WordWrap = false;

            this._colStatusIcon = new CodiaColumn("StatusIcon", ImageCellAdapter.ColumnDataType);
            this._colStatusIcon.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colStatusIcon.CanBeSorted = false;
            this._colStatusIcon.DataPathValid = true;
            this._colStatusIcon.Width = 30;
            // The right border of the icon and the left border of the status text are both zero,
            // so the two columns read as one cell.
            this._colStatusIcon.CellRightBorder = 0;

            this._colStatus = new CodiaColumn("Status", TextCellAdapter.ColumnDataType);
            this._colStatus.DataPathValid = true;
            this._colStatus.Width = 170;
            this._colStatus.CellLeftBorder = 0;
            this._colStatus.WordWrap = false;

            // This order fixes the column indices, so _colTag is index 0, which
            // GetNavigationTreeNode relies on.
            this._grid.AddColumns(this._colTag,
                                  this._colModeDifferent,
                                  this._colTargetMode,
                                  this._colActualMode,
                                  this._colNormalMode,
                                  this._colStatusIcon,
                                  this._colStatus);


            // Delegate for Navigation
            this._grid.SetNavigationTreeNodeDelegate(this.GetNavigationTreeNode);

            // Rows
            for (Int32 i = 0; i < 17; i++ )
            {
                // only ADM -> do not show the TransducerblockIO
                if (i >= 16 && this.OnlyAdmTBs)
                    continue;

                // The loop runs i from 0 to 16. When OnlyAdmTBs is true, i = 16 is skipped before
                // a row is created, which leaves 16 rows instead of 17.
                CodiaRow row = this._grid.AddNewRow();

                // Rows 0 to 15 bind to ADM blocks by index. For example, i = 3 gives
                // "$.TransducerBlockAdm[3]".
                if (i < 16)
                {
                    // ADM TBs
                    DataPath datapath = new DataPath(string.Format("$.TransducerBlockAdm[{0}]", i));
                    // The cell paths set below have no "$." prefix, unlike the row path.
                    row.DataPath = datapath;
                    row.DataPathValid = true;

                    // Commissioning status for this ADM Transducerblock
                    row[this._colStatusIcon].DataPath = new DataPath("TreeXDStatus");
                    // The icon and the text both read TreeXDStatus through an EnumerationAdapter.
                    row[this._colStatusIcon].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
                    row[this._colStatus].DataPath = new DataPath("TreeXDStatus");
                    row[this._colStatus].CellAdapter = new TextCellAdapter(new EnumerationAdapter());
                }
                else if ( i == 16 )
                {
                    // ADM IO TB
                    DataPath datapath = new DataPath(string.Format("$.TransducerBlockIO"));
                    // The IO row differs from the ADM rows: its icon and its text come from two
                    // separate overall-status paths, and the text uses a FlagsEnumerationAdapter.
                    row.DataPath = datapath;
                    row.DataPathValid = true;

                    // Display Commissioning status of the Overall block
                    row[this._colStatusIcon].DataPath = new DataPath("TreeBlockOverallStatusIcon");
                    row[this._colStatusIcon].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
                    row[this._colStatus].DataPath = new DataPath("TreeBlockOverallStatus");
                    row[this._colStatus].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter());
                }

                // "Generic" Cells
                this._grid.SetLinkLabelCell(row[this._colTag], new DataPath("BlockName"));
                // Every row binds the same mode paths, and the boolean mode mismatch is shown as
                // an image.
                row[this._colModeDifferent].DataPath = new DataPath("RB_MODE_BLK.NormalNotActual");
                row[this._colModeDifferent].CellAdapter = new ImageCellAdapter(new BooleanAdapter());
                row[this._colTargetMode].DataPath = new DataPath("RB_MODE_BLK.TARGET");
                // The target, actual and normal mode texts are formatted through a
                // FlagsEnumerationAdapter.
                row[this._colTargetMode].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter());
                row[this._colActualMode].DataPath = new DataPath("RB_MODE_BLK.ACTUAL");
                row[this._colActualMode].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter());
                row[this._colNormalMode].DataPath = new DataPath("RB_MODE_BLK.NORMAL");
                row[this._colNormalMode].CellAdapter = new TextCellAdapter(new FlagsEnumerationAdapter());

                // Each row is committed once all of its cells are bound.
                row.EndEdit();
            }

            // Hides the grid's own status column, since status is shown in _colStatusIcon and
            // _colStatus.
            this._grid.StatusColumnVisible = false;
            // Only the tag column auto-sizes, and it uses both its cells and its header to pick
            // its width.
            this._grid.InnerGridControl.AutoSizeColumn = this._colTag;
            this._grid.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.CellsAndHeader;
            this._grid.EndInit();

        }

        /// <summary>
        /// Gets VirtualTreeNode object.
        /// </summary>
        /// <param name="cell">CodiaCell object.</param>
        /// <returns>VirtualTreeNode object.</returns>
        public VirtualTreeNode GetNavigationTreeNode(CodiaCell cell)
        {
            string nodeName;
            // Reads the block name from the first cell of the clicked row, whichever cell was
            // clicked.
            Object value = cell.ParentRow.Cells[0].Value;
            if (value is BrinoLin.Infrastructure.Localization.LocalizedString)
            {
                // A localized name is resolved to display text, so that it can match a node name
                // in the tree.
                nodeName = ResourceManager.GetString(value as BrinoLin.Infrastructure.Localization.LocalizedString);
            }
            else
            {
                nodeName = value.ToString();
            }
            // Searches the tree from its root node for the block name that was found above.
            return this._treeView.VT.RootNode.GetNodeByName(nodeName, true);
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// This controls should never show captions.
        /// </summary>
        protected override CaptionLabelOptions DefaultLabelSettings
        {
            get
            {
                // Starts from the base options and hides only the caption.
                CaptionLabelOptions options = base.DefaultLabelSettings;
                options.Visible = false;
                return options;
            }
        }

        /// <summary>
        /// Align top.
        /// </summary>
        protected override VerticalAlignment DefaultLineAlignment
        {
            get
            {
                // Aligns the control to the top of its line, which keeps the auto-sizing grid
                // anchored at the top as rows are added.
                return VerticalAlignment.Top;
            }
        }

        #endregion
	}
}
