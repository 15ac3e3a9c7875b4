/*
 * Shows a fixed grid of 16 ADM entries with four segment rows each, every row bound by data path
 * to one transducer block entry and one of its segments. The constructor creates the grid in
 * InitializeComponent, then BuildAdmModesGrid adds the columns and all 64 rows, and OnInitialize
 * later sets the localized column titles. Each row stores its ADM and segment indexes in cell
 * tags. GetNavigationTreeNode reads those tags to find the matching segment node in the navigation
 * tree, so TreeView must be assigned before a segment link is followed.
 */
namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
    using Briririx.ZenraFen.Controls.DeviceNavigation;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using Xceed.Grid;

    public class TBAdmOverviewCommissionedGrid : ManagedStandardControlContainerBase
    {
        private LinkGrid gridAdmModes;
        private CodiaColumn _colTag;
        private CodiaColumn _colSegmentTag;
        private CodiaColumn _colStatusIcon;
        private CodiaColumn _colStatus;
        /// <summary>
        /// Supplies the navigation nodes searched by GetNavigationTreeNode, which dereferences it
        /// without a null check.
        /// </summary>
        private ZenraFenNavigationTreeviewOnline _treeView;
        private IContainer components;

        public TBAdmOverviewCommissionedGrid()
        {
            // InitializeComponent must run first because it creates gridAdmModes, which
            // BuildAdmModesGrid fills.
            this.InitializeComponent();
            this.BuildAdmModesGrid();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ZenraFenNavigationTreeviewOnline TreeView
        {
            get
            {
                return this._treeView;
            }
            set
            {
                this._treeView = value;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Titles are looked up by resource key with default text as fallback; the columns
            // already exist here because the constructor built them. The icon column's default
            // title is empty.
            this._colTag.Title = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Online.TBAdmOverview.CommissionedOverviewGrid.Column.Tag", "f84ad551-0ce2-4700-b999-4e0452ba8281", "ADM Tag", "ADM Tag Column header for the Commissioned overview gridAdmModes", new object[0]);
            this._colSegmentTag.Title = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Online.TBAdmOverview.CommissionedOverviewGrid.Column.SegmentTag", "39baef61-a5c8-4385-b76a-714f3cad05e5", "Segment Tag", "Segment Tag Column header for the Commissioned overview gridAdmModes", new object[0]);
            this._colStatusIcon.Title = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Online.TBAdmOverview.CommissionedOverviewGrid.Column.StatusIcon", "d0ad3254-afb0-41c3-dravevio9-119b3960f638", "", "Icon column header for the Commissioned overview gridAdmModes", new object[0]);
            this._colStatus.Title = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Online.TBAdmOverview.CommissionedOverviewGrid.Column.Status", "6e4bbf3f-b8a7-400e-a8ef-24d4dcc42496", "Status", "Status Column header for the Commissioned overview gridAdmModes", new object[0]);
        }

        private void BuildAdmModesGrid()
        {
            // All column and row setup sits between BeginInit and EndInit, so the grid applies it
            // as one batch.
            this.gridAdmModes.BeginInit();
            this._colTag = new CodiaColumn("TB", TextCellAdapter.ColumnDataType);
            this._colTag.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colTag.DataPathValid = true;
            this._colTag.Width = 170;
            this._colTag.CanBeSorted = false;
            this._colTag.Trimming = StringTrimming.EllipsisCharacter;
            this._colTag.WordWrap = false;
            this._colSegmentTag = new CodiaColumn("Segment", TextCellAdapter.ColumnDataType);
            this._colSegmentTag.Width = 170;
            this._colSegmentTag.DataPathValid = true;
            this._colSegmentTag.CanBeSorted = false;
            this._colSegmentTag.Trimming = StringTrimming.EllipsisCharacter;
            this._colSegmentTag.WordWrap = false;
            this._colStatusIcon = new CodiaColumn("StatusIcon", ImageCellAdapter.ColumnDataType);
            this._colStatusIcon.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            this._colStatusIcon.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colStatusIcon.DataPathValid = true;
            this._colStatusIcon.Width = 30;
            // The icon and status columns drop the borders they share, so each icon and its status
            // text read as one cell.
            this._colStatusIcon.CellRightBorder = 0;
            this._colStatusIcon.CanBeSorted = false;
            this._colStatus = new CodiaColumn("Status", TextCellAdapter.ColumnDataType);
            this._colStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this._colStatus.DataPathValid = true;
            this._colStatus.CellLeftBorder = 0;
            this._colStatus.CanBeSorted = false;
            this._colStatus.Trimming = StringTrimming.EllipsisCharacter;
            this._colStatus.WordWrap = false;
            // The order of this array sets the left-to-right column order: tag, segment, icon,
            // status.
            this.gridAdmModes.AddColumns(new Xceed.Grid.Column[] { this._colTag, this._colSegmentTag, this._colStatusIcon, this._colStatus });
            this.gridAdmModes.SetNavigationTreeNodeDelegate(new LinkGrid.NavigationTreeNodeDelegate(this.GetNavigationTreeNode));
            // 0x10 gives 16 ADM entries, each with 4 segment rows, so 64 rows in all. For i = 2
            // and j = 1 the row binds to $.TransducerBlockAdm[2], and its status cell binds to
            // Segment[1].RB_H1_MODE relative to that row.
            for (int i = 0; i < 0x10; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    CodiaRow row = this.gridAdmModes.AddNewRow();
                    DataPath path = new DataPath(string.Format("$.TransducerBlockAdm[{0}]", i));
                    // Only the first row of a group keeps a top border and only the last keeps a
                    // bottom border; the inner edges are 0, so the four rows of one ADM entry
                    // appear as a single block in the tag column.
                    row[this._colTag].TopBorder = (j == 0) ? -1 : 0;
                    row[this._colTag].BottomBorder = (j == 3) ? -1 : 0;
                    row.AutoHeightMode = AutoHeightMode.AllContent;
                    row.DataPath = path;
                    row.DataPathValid = true;
                    DataPath segmentDataPath = new DataPath(string.Format("Segment[{0}]", j));
                    // Cell paths are relative to the row path, so each segment's flag, mode and
                    // name are resolved under its own ADM entry.
                    row[this._colStatusIcon].DataPath = segmentDataPath.Append(new DataPath("IsUncommissionedAndNotInOOS"));
                    row[this._colStatusIcon].CellAdapter = new ImageCellAdapter(new BooleanAdapter());
                    row[this._colStatus].DataPath = segmentDataPath.Append(new DataPath("RB_H1_MODE"));
                    row[this._colStatus].CellAdapter = new TextCellAdapter(new EnumerationAdapter(), false);
                    // The block name appears only in the first row of each group; the other three
                    // rows get an empty cell adapter, so the tag cell stays blank.
                    if (j == 0)
                    {
                        row[this._colTag].DataPath = new DataPath("BlockName");
                        row[this._colTag].CellAdapter = new TextCellAdapter(new LocalizedStringAdapter(), false);
                    }
                    else
                    {
                        row[this._colTag].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.EmptyCellAdapter();
                    }
                    // The segment name becomes a link label; following it calls the delegate set
                    // above.
                    this.gridAdmModes.SetLinkLabelCell(row[this._colSegmentTag], segmentDataPath.Append(new DataPath("SegmentName")));
                    // These tags are the only link back to i and j. GetNavigationTreeNode casts
                    // them back to int.
                    row.Cells[this._colTag.Index].Tag = i;
                    row.Cells[this._colSegmentTag.Index].Tag = j;
                    row.EndEdit();
                }
            }
            this.gridAdmModes.StatusColumnVisible = false;
            this.gridAdmModes.InnerGridControl.AutoSizeColumn = this._colStatus;
            // The status column takes up whatever width the other columns leave.
            this.gridAdmModes.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.FillHeight;
            this.gridAdmModes.EndInit();
        }

        /// <summary>
        /// Reads the ADM and segment indexes from the row's tags and looks for the ADM node whose
        /// address is index + 1. Row index 0 matches address 1. It then returns the child whose
        /// SegmentIndex equals the segment tag.
        /// </summary>
        public VirtualTreeNode GetNavigationTreeNode(CodiaCell cell)
        {
            CellRow parentRow = cell.ParentRow;
            int admIndex = (int) parentRow.Cells[this._colTag.Index].Tag;
            int segmentIndex = (int) parentRow.Cells[this._colSegmentTag.Index].Tag;
            ZenraFenNavigationNode admRoot = (ZenraFenNavigationNode) this._treeView.VT.SpecialNodes["AdmTransducerRoot"];
            foreach (ZenraFenNavigationAdmNode admNode in admRoot.Nodes)
            {
                if (admNode.AdmAddress == (admIndex + 1))
                {
                    foreach (ZenraFenNavigationSegmentNode segmentNode in admNode.Nodes)
                    {
                        if (segmentNode.SegmentIndex == segmentIndex)
                        {
                            return segmentNode;
                        }
                    }
                    // Once a matching ADM node is found, no later ADM node is searched. If that
                    // node has no matching segment, the result is null.
                    return null;
                }
            }
            return null;
        }

        protected override CaptionLabelOptions DefaultLabelSettings
        {
            get
            {
                // The base settings are kept and only made invisible, so this control shows no
                // caption label.
                CaptionLabelOptions defaultLabelSettings = base.DefaultLabelSettings;
                defaultLabelSettings.Visible = false;
                return defaultLabelSettings;
            }
        }

        protected override PrireLin.Components.GUI.NativeControls.VerticalAlignment DefaultLineAlignment
        {
            get
            {
                // Aligns to the first line rather than the middle, since the grid can be many rows
                // tall.
                return PrireLin.Components.GUI.NativeControls.VerticalAlignment.FirstLine;
            }
        }

        /// <summary>
        /// Lays out the grid docked to the top with auto size inside panelControl. The grid uses
        /// this control as its root path provider and is bound to DgwResourceBlockParameters.
        /// Layout is suspended until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridAdmModes = new LinkGrid();
            this.panelControl.SuspendLayout();
            ((ISupportInitialize) this.gridAdmModes).BeginInit();
            ((ISupportInitialize) this).BeginInit();
            this.SuspendLayout();
            this.panelControl.Controls.Add(this.gridAdmModes);
            this.panelControl.Location = new Point(182, 0);
            this.panelControl.Size = new Size(522, 17);
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridAdmModes, true);
            this.gridAdmModes.AutoSize = true;
            this.gridAdmModes.DataPath = new DataPath("DgwResourceBlockParameters");
            this.gridAdmModes.DataPathValid = true;
            this.gridAdmModes.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridAdmModes.Location = new Point(0, 0);
            this.gridAdmModes.Name = "gridAdmModes";
            this.gridAdmModes.RootPathProvider = this;
            this.gridAdmModes.Size = new Size(522, 17);
            this.gridAdmModes.TabIndex = 2;
            this.Name = "TBAdmOverviewCommissionedGrid";
            this.Size = new Size(704, 136);
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((ISupportInitialize) this.gridAdmModes).EndInit();
            ((ISupportInitialize) this).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
