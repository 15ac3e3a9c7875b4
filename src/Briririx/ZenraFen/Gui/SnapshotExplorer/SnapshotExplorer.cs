/*
 * Shows stored snapshot reports by device: a navigation tree on the left selects an adm or one of
 * its segments, and the grid on the right lists the matching reports. Per-segment report arrays
 * and counts sit in two 64-slot arrays, where slot (admAddress - 1) * 4 + segmentIndex holds one
 * segment, so each adm owns four consecutive slots. Once the GUI manager reports initialization,
 * an observer subscribes to the 64 segment report lists. Tree selections go through SelectSegment,
 * which records the selection, syncs the tree without re-raising its event and rebuilds the grid.
 * Each tree node's text carries a bracketed report count taken from the count array.
 */
namespace Briririx.ZenraFen.Gui.SnapshotExplorer
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
    using PrireLin.Frameworks.GUIBase.StandardControls.Components;
    using BrinoLin.Infrastructure.DesignByContract;
    
    using Briririx.Adm.Controls.Reporting;
    using Briririx.DataTypes;
    using Briririx.ZenraFen.Controls.DeviceNavigation;

    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.XPExplorerBar;

    using PrireLin.Frameworks.GUIBase.StandardControls;

    /// <summary>Platform independent snapshot explorer</summary>
    public partial class SnapshotExplorer : BaseForm
    {
        #region members
        protected PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        private Briririx.ZenraFen.Controls.IdentificationAreaOffline identificationAreaOffline;
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;

        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoTreeNavigation;
        private Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOffline treeViewAdmSelector;

        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSystemConfiguration;

        /// <summary>
        /// One report array per segment, indexed by (admAddress - 1) * 4 + segmentIndex; a slot may
        /// be null, which the readers below treat as having no reports.
        /// </summary>
        private Briririx.DataTypes.SnapshotListItem[][] _snapshotList = new Briririx.DataTypes.SnapshotListItem[64][];
        /// <summary>
        /// Report count per segment, using the same indexing as _snapshotList; adm nodes and
        /// GetOverallReportCount sum these entries.
        /// </summary>
        private int[] _snapshotCount = new int[64];
        /// <summary>
        /// 1-based adm address of the current selection; UpdateGrid shows nothing when it is not
        /// above zero and no segment is selected.
        /// </summary>
        private int _selectedAdmAddress;
        /// <summary>
        /// Segment index plus one, so 1..4 selects a single segment, while 0 (segment index -1)
        /// makes UpdateGrid show all four segments of the adm.
        /// </summary>
        private int _selectedSegmentNr;
        private Briririx.Adm.Controls.Reporting.ReportViewerToolbar snapshotExplorerToolbar1;
        private Briririx.Adm.Controls.SnapshotExplorer.SnapshotExplorer snapshotExplorerControl;

        /// <summary>
        /// Subscribed to all 64 segment report lists; created in guiManager_Initialized and
        /// released in guiManager_Release.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.Observer _reportsObserver;
        private StatusBarProgress statusBarProgress;
        /// <summary>
        /// Segment node picked while the tree was disabled; treeViewAdmSelector_EnabledChanged
        /// selects it once the tree is enabled again.
        /// </summary>
        private ZenraFenNavigationSegmentNode _pendingSelectedSegment;
        private System.ComponentModel.IContainer components;
        #endregion


        #region constructors
        /// <summary>std constructor</summary>
        public SnapshotExplorer()
        {
            // Must run first, because it creates the tree and managers that the following lines
            // attach handlers to.
            this.InitializeComponent();
            this.guiManager.Initialized += new System.EventHandler(this.guiManager_Initialized);
            this.guiManager.Release += new System.EventHandler(this.guiManager_Release);
            ((PrireLin.Components.GUI.Xceed.VirtualXceedTreeview)this.treeViewAdmSelector).VT.NodePropertyChanged += new PrireLin.Components.GUI.NativeControls.VirtualTreeview.VirtualTreeNodePropertyChangedEventHandler(this.VT_NodePropertyChanged);

            // Binds the tree to the select command; the CommandStateChanged handler attached next
            // is what enables the reports observer.
            this.commandExecuter.AddCommandExecutionControl(this.treeViewAdmSelector, new DataPath("SnapshotExplorer.SnapshotReport.Select"));
            this.commandExecuter[this.treeViewAdmSelector].CommandStateChanged += new CommandStateChangedEventHandler(this.SelectCommandStateChanged);
        }
        #endregion

        #region public methods (interface)
        /// <summary>
        /// Calls the base first, then replaces the expando's designer-set headline with the
        /// localized resource string.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);
            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = this.resourceManagerProvider.ResourceManager;

            this.expandoTreeNavigation.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TreeNavigation", "726c7cad-6734-4460-a635-6de5207a4a42", "Device Navigation", "Headline for Tree Navigation in Dgw Snapshot Explorer Gui");
        }
        #endregion

        #region event handler
        /// <summary>Handler used to update the selected segment, if the user selects another adm.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewAdmSelector_SelectedItemChanged(object sender, System.EventArgs e)
        {
            // The tree supplies the adm address and segment index; SelectSegment stores them and
            // refreshes the grid.
            SelectSegment(this.treeViewAdmSelector.AdmAddress, this.treeViewAdmSelector.SegmentIndex);
        }
        #endregion


        #region forwards

        /// <summary>Forwarder for init message</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void guiManager_Initialized(object sender, System.EventArgs e)
        {
            // Detaches itself so the subscription setup below runs only once.
            this.guiManager.Initialized -= new System.EventHandler(this.guiManager_Initialized);

            this._reportsObserver = new PrireLin.Frameworks.GUIBase.Observer(this);
            // 64 slots correspond to 16 adms of 4 segments; subscription ids are index + 1, i.e.
            // 1..64, the same 1-based segment numbers that FindReport returns and SelectReport
            // takes.
            for (int index = 0; index < 64; index++)
            {
                string path = string.Format("SnapshotStore.Segment[{0}].SnapshotReportList", index);
                this._reportsObserver.AddSubscription(index + 1, new PrireLin.Frameworks.GUIBase.DataPath(path));
            }
            this._reportsObserver.Update += new PrireLin.Frameworks.GUIBase.ObserverUpdateEventHandler(this.ReportsObserver_Update);
            // Registering with the data access manager lets updates for these paths reach
            // ReportsObserver_Update.
            this.dataAccessManager.AddObserver(this._reportsObserver);
            
            // Applies the tree's current selection so the grid is filled directly after
            // initialization.
            this.treeViewAdmSelector_SelectedItemChanged(this, EventArgs.Empty);
        }

        /// <summary>Forwarder for release (=close) message</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void guiManager_Release(object sender, System.EventArgs e)
        {
            this._reportsObserver.Release();
        }
        #endregion
        /// <summary>Select report inside the grid.</summary>
        /// <param name="reportSegmentNr">Segment nr (1..64)</param>
        /// <param name="guid">Report guid</param>
        private void SelectReport(int reportSegmentNr, Guid guid)
        {
            // Splits a 1-based segment number into adm and segment index; e.g. 6 gives admIndex 5
            // / 4 = 1 and segIndex 5 - 4 = 1, so adm address 2, segment index 1.
            int admIndex = (reportSegmentNr - 1) / 4;
            int segIndex = (reportSegmentNr - 1) - admIndex * 4;
            this.SelectSegment(admIndex + 1, segIndex);
            this.snapshotExplorerControl.SelectReport(guid);
        }

        /// <summary>Calculate overall count of reports</summary>
        /// <returns>Overall report count.</returns>
        private int GetOverallReportCount()
        {
            // Sums all 64 entries; slots never assigned hold 0 and add nothing.
            int overallCount = 0;
            foreach (int count in this._snapshotCount)
            {
                overallCount += count;
            }
            return overallCount;
        }

        /// <summary>Get most current report from entire list.</summary>
        /// <returns>Report guid or guid.empty if nothing is available.</returns>
        private Guid FindMostCurrentReport()
        {
            DbC.RequireMemberNotNull(this, this._snapshotList);

            Guid currentReport = Guid.Empty;
            // new DateTime() is DateTime.MinValue, so only reports with a later StartTime can win;
            // the strict > keeps the first-scanned of equal times, and Guid.Empty is returned if
            // nothing qualifies.
            DateTime currentReportTime = new DateTime();

            foreach (SnapshotListItem[] lstSegment in this._snapshotList)
            {
                if (lstSegment != null)
                {
                    for (int i = 0; i < lstSegment.Length; i++)
                    {
                        if (lstSegment[i].StartTime > currentReportTime)
                        {
                            currentReport = lstSegment[i].Id;
                            currentReportTime = lstSegment[i].StartTime;                         
                        }
                    }
                }
            }
            return currentReport;
        }

        /// <summary>Search a report with given guid</summary>
        /// <param name="guid">Report guid to search for.</param>
        /// <returns>Segment nr or zero, if report was not found.</returns>
        private int FindReport(Guid guid)
        {
            DbC.RequireMemberNotNull(this, this._snapshotList);

            // An empty guid is treated as not found without scanning.
            if (guid == Guid.Empty)
            {
                return 0;
            }

            for (int segIndex = 0; segIndex < this._snapshotList.Length; segIndex++)
            {
                SnapshotListItem[] lstSegment = this._snapshotList[segIndex];
                if (lstSegment != null)
                {
                    for (int i = 0; i < lstSegment.Length; i++)
                    {
                        if (lstSegment[i].Id == guid)
                        {
                            // Returns the 1-based segment number, the form SelectReport expects.
                            return segIndex + 1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>Fill report grid from current list with entries of selected adm.</summary>
        private void UpdateGrid()
        {
            Briririx.DataTypes.SnapshotListItem[] grid = null;
            int[] segments = new int[0];
            if (this._snapshotList != null)
            {
                int segIndex;
                int firstAdmIndex;
                int lastAdmIndex;
                ArrayList globalSnapshotList;
                int i;
                Briririx.DataTypes.SnapshotListItem[] lstSegmentSnapshot;

                // A single segment is selected; e.g. adm 3, segment nr 2 gives slot (3 - 1) * 4 +
                // 2 - 1 = 9 and segments {10}.
                if (this._selectedSegmentNr > 0)
                {
                    segIndex = (this._selectedAdmAddress - 1) * 4 + this._selectedSegmentNr - 1;
                    // May be null when that segment has no list; it is passed on unchanged.
                    grid = this._snapshotList[segIndex];
                    segments = new int[] { segIndex + 1 };
                }
                else if (this._selectedAdmAddress > 0)
                {
                    // A whole adm is selected: its four slots are merged, e.g. adm 2 covers slots
                    // 4..7 and reports segments {5, 6, 7, 8}; null slots add no items but their
                    // segment number is still listed.
                    firstAdmIndex = (this._selectedAdmAddress - 1) * 4;
                    lastAdmIndex = firstAdmIndex + 4;
                    globalSnapshotList = new ArrayList();
                    segments = new int[lastAdmIndex - firstAdmIndex];
                    for (i = firstAdmIndex; i < lastAdmIndex; i++)
                    {
                        lstSegmentSnapshot = this._snapshotList[i];
                        if (lstSegmentSnapshot != null)
                        {
                            globalSnapshotList.AddRange(lstSegmentSnapshot);
                        }
                        segments[i - firstAdmIndex] = i + 1;
                    }
                    // If all four slots are empty, grid stays null rather than becoming an empty
                    // array.
                    if (globalSnapshotList.Count > 0)
                    {
                        grid = (Briririx.DataTypes.SnapshotListItem[])globalSnapshotList.ToArray(typeof(Briririx.DataTypes.SnapshotListItem));
                    }
                }
            }
            // With neither an adm nor a segment selected, the control receives a null grid and an
            // empty segment list.
            this.snapshotExplorerControl.UpdateGrid(grid, segments);
        }

        /// <summary>Select segment node silently.</summary>
        /// <param name="admAddress"></param>
        /// <param name="segmentIndex"></param>
        private void SelectSegment(int admAddress, int segmentIndex)
        {
            // The selection is stored before the tree search, so the grid follows it even when no
            // matching node exists.
            this._selectedAdmAddress = admAddress;
            this._selectedSegmentNr = segmentIndex + 1;
            this._pendingSelectedSegment = null;
            // Each selection resets the control's IsRoMode to false.
            this.snapshotExplorerControl.IsRoMode = false;

            // Finds the adm node by address, expands it and looks for the child with the requested
            // segment index; for an adm-level index no child matches and only the expansion
            // happens.
            foreach (ZenraFenNavigationNode itNode in this.treeViewAdmSelector.VT.GetAllNodes())
            {
                if (itNode is ZenraFenNavigationAdmNode)
                {
                    if ((itNode as ZenraFenNavigationAdmNode).AdmAddress == admAddress)
                    {
                        itNode.Collapsed = false;
                        foreach (ZenraFenNavigationSegmentNode childNode in itNode.Nodes)
                        {
                            if (childNode.SegmentIndex == segmentIndex)
                            {
                                // A disabled tree cannot take the selection now, so the node is
                                // kept for treeViewAdmSelector_EnabledChanged.
                                if (this.treeViewAdmSelector.Enabled)
                                {
                                    // Selected silently so the tree's SelectedItemChanged does not
                                    // call back into SelectSegment.
                                    SelectNodeSilent(childNode);
                                }
                                else
                                {
                                    this._pendingSelectedSegment = childNode;
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            this.UpdateGrid();
        }

        #region remaining stuff
        #region initalization
        /// <summary>
        /// Acts only when the select command becomes enabled while the observer is off; it then
        /// detaches itself and enables the observer, so this happens at most once.
        /// </summary>
        private void SelectCommandStateChanged(object sender, CommandStateChangedEventArgs e)
        {
            if (e.Enabled && !this._reportsObserver.Enabled)
            {
                this.commandExecuter[this.treeViewAdmSelector].CommandStateChanged -= new CommandStateChangedEventHandler(this.SelectCommandStateChanged);
                this._reportsObserver.Enabled = true;
            }
        }
        #endregion

        #region treenode handling
        /// <summary>
        /// Replays a "Text" change for every node between BeginUpdate and EndUpdate so all count
        /// suffixes are refreshed as one batch.
        /// </summary>
        private void UpdateTreeCount()
        {
            ((PrireLin.Components.GUI.Xceed.VirtualXceedTreeview)this.treeViewAdmSelector).VT.BeginUpdate();
            foreach (ZenraFenNavigationNode itNode in ((PrireLin.Components.GUI.Xceed.VirtualXceedTreeview)this.treeViewAdmSelector).VT.GetAllNodes())
            {
                this.VT_NodePropertyChanged(this, new PrireLin.Components.GUI.NativeControls.VirtualTreeview.VirtualTreeNodePropertyChangedEventArgs(itNode
                    , "Text"));
            }

            ((PrireLin.Components.GUI.Xceed.VirtualXceedTreeview)this.treeViewAdmSelector).VT.EndUpdate();
        }

        /// <summary>
        /// Appends the current report count to a node's text whenever its Text property changes;
        /// other properties and other node types are ignored.
        /// </summary>
        private void VT_NodePropertyChanged(object sender, PrireLin.Components.GUI.NativeControls.VirtualTreeview.VirtualTreeNodePropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Text")
            {
                int lowerRange;
                int count = 0;
                if (e.Node is ZenraFenNavigationSegmentNode)
                {
                    // Segment node: slot is (parent adm address - 1) * 4 + segment index; e.g. adm
                    // 2, segment index 3 reads slot 7.
                    lowerRange = (e.Node.Parent as ZenraFenNavigationAdmNode).AdmAddress;
                    lowerRange = (lowerRange - 1) * 4;
                    int segmentIndex = (e.Node as ZenraFenNavigationSegmentNode).SegmentIndex;
                    count = this._snapshotCount[lowerRange + segmentIndex];
                }
                else if (e.Node is ZenraFenNavigationAdmNode)
                {
                    // Adm node: sums its four consecutive slots.
                    lowerRange = ((e.Node as ZenraFenNavigationAdmNode).AdmAddress - 1) * 4;
                    for (int i = lowerRange; i < lowerRange + 4; i++)
                    {
                        count += this._snapshotCount[i];
                    }
                }
                else
                {
                    return;
                }
                string newCountText = e.Node.Text;

                // Touched marks text that already carries a suffix; the old one is cut from the
                // space before the last '['. E.g. "Seg 1 [3]": nIndex 6, Remove(5, 9 - 6 + 1)
                // drops " [3]" and leaves "Seg 1".
                if (e.Node.Touched)
                {
                    int nIndex = newCountText.LastIndexOf('[');
                    // nIndex - 1 is the start of the removal, so a '[' at position 0, or none at
                    // all, leaves the text as it is.
                    if (nIndex > 0)
                    {
                        newCountText = newCountText.Remove(nIndex - 1, newCountText.Length - nIndex + 1);
                    }
                }
                newCountText = newCountText + " [" + count.ToString() + "]";
                // Writes only on change; Touch marks the node so the next pass strips this suffix
                // before adding a new one.
                if (newCountText != e.Node.Text)
                {
                    e.Node.Touch();
                    e.Node.Text = newCountText;            
                }
            }
        }
        #endregion


        /// <summary>
        /// Completes a selection that SelectSegment deferred while the tree was disabled.
        /// </summary>
        private void treeViewAdmSelector_EnabledChanged(object sender, System.EventArgs e)
        {
            if (this.treeViewAdmSelector.Enabled && this._pendingSelectedSegment != null)
            {
                this.SelectNodeSilent(this._pendingSelectedSegment);
                this._pendingSelectedSegment = null;
            }
        }

        /// <summary>
        /// Detaches the SelectedItemChanged handler around the assignment so a programmatic
        /// selection does not re-enter SelectSegment, then re-attaches it.
        /// </summary>
        private void SelectNodeSilent(PrireLin.Components.GUI.NativeControls.VirtualTreeview.VirtualTreeNode treeNode)
        {
            this.treeViewAdmSelector.SelectedItemChanged -= new System.EventHandler(this.treeViewAdmSelector_SelectedItemChanged);
            this.treeViewAdmSelector.SelectedItem = (Xceed.SmartUI.SmartItem)treeNode.AssignedNode;
            this.treeViewAdmSelector.SelectedItemChanged += new System.EventHandler(this.treeViewAdmSelector_SelectedItemChanged);
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose; the base class handles
            // the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.identificationAreaOffline = new Briririx.ZenraFen.Controls.IdentificationAreaOffline();
            this.taskPane = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoTreeNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.treeViewAdmSelector = new Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOffline(this.components);
            this.panelSystemConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.splitter = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.snapshotExplorerControl = new Briririx.Adm.Controls.SnapshotExplorer.SnapshotExplorer();
            this.snapshotExplorerToolbar1 = new Briririx.Adm.Controls.Reporting.ReportViewerToolbar();
            this.statusBarProgress = new PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress(this.components);
            this.panelIdentificationArea.SuspendLayout();
            this.panelUserToolbar.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
            this.taskPane.SuspendLayout();
            this.expandoTreeNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.snapshotExplorerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(1048, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationAreaOffline);
            this.panelIdentificationArea.Size = new System.Drawing.Size(1048, 71);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Controls.Add(this.snapshotExplorerToolbar1);
            this.panelUserToolbar.Size = new System.Drawing.Size(959, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.snapshotExplorerControl);
            this.panelContent.Controls.Add(this.splitter);
            this.panelContent.Controls.Add(this.taskPane);
            this.panelContent.Location = new System.Drawing.Point(0, 106);
            this.panelContent.Size = new System.Drawing.Size(1048, 506);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 612);
            this.panelActionArea.Size = new System.Drawing.Size(1048, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.RefreshSave;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(1048, 45);
            this.actionArea.TabIndex = 0;
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // identificationAreaOffline
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOffline, true);
            this.identificationAreaOffline.AutoSize = true;
            this.identificationAreaOffline.BackColor = System.Drawing.Color.White;
            this.identificationAreaOffline.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationAreaOffline.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationAreaOffline, true);
            this.identificationAreaOffline.Name = "identificationAreaOffline";
            this.identificationAreaOffline.Size = new System.Drawing.Size(1048, 71);
            this.identificationAreaOffline.TabIndex = 0;
            // 
            // taskPane
            // 
            this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskPane.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskPane.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoTreeNavigation});
            this.taskPane.Location = new System.Drawing.Point(0, 0);
            this.taskPane.Name = "taskPane";
            this.taskPane.Size = new System.Drawing.Size(208, 506);
            this.taskPane.TabIndex = 10;
            this.taskPane.Text = "taskPane";
            // 
            // expandoTreeNavigation
            // 
            this.expandoTreeNavigation.AutoLayout = true;
            this.expandoTreeNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(1, 1, 1, 1);
            this.expandoTreeNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.treeViewAdmSelector});
            this.expandoTreeNavigation.Location = new System.Drawing.Point(12, 12);
            this.expandoTreeNavigation.Name = "expandoTreeNavigation";
            this.expandoTreeNavigation.Size = new System.Drawing.Size(184, 482);
            this.expandoTreeNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.CustomSize;
            this.expandoTreeNavigation.SpecialGroup = true;
            this.expandoTreeNavigation.TabIndex = 0;
            this.expandoTreeNavigation.Text = "Device Navigation";
            // 
            // treeViewAdmSelector
            // 
            this.treeViewAdmSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewAdmSelector.EnsureUnmodifiedSessionOnSwitch = true;
            this.treeViewAdmSelector.Location = new System.Drawing.Point(3, 25);
            this.guiManager.SetManagedByGuiFramework(this.treeViewAdmSelector, true);
            this.treeViewAdmSelector.Name = "treeViewAdmSelector";
            this.treeViewAdmSelector.Size = new System.Drawing.Size(178, 454);
            this.treeViewAdmSelector.TabIndex = 0;
            this.treeViewAdmSelector.TemplateFilter = "SnapshotExplorer";
            this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;
            this.treeViewAdmSelector.SelectedItemChanged += new System.EventHandler(this.treeViewAdmSelector_SelectedItemChanged);
            this.treeViewAdmSelector.EnabledChanged += new System.EventHandler(this.treeViewAdmSelector_EnabledChanged);
            // 
            // panelSystemConfiguration
            // 
            this.panelSystemConfiguration.AutoSize = true;
            this.panelSystemConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VertSize;
            this.panelSystemConfiguration.Location = new System.Drawing.Point(0, 0);
            this.panelSystemConfiguration.Name = "panelSystemConfiguration";
            this.panelSystemConfiguration.Padding = new System.Windows.Forms.Padding(8);
            this.panelSystemConfiguration.Size = new System.Drawing.Size(600, 16);
            this.panelSystemConfiguration.TabIndex = 0;
            // 
            // splitter
            // 
            this.splitter.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Line;
            this.splitter.Location = new System.Drawing.Point(208, 0);
            this.splitter.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.splitter.Name = "splitter";
            this.splitter.ShowArrows = true;
            this.splitter.Size = new System.Drawing.Size(5, 506);
            this.splitter.TabIndex = 12;
            this.splitter.TabStop = false;
            // 
            // snapshotExplorerControl
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.snapshotExplorerControl, true);
            this.snapshotExplorerControl.DataPathValid = true;
            this.snapshotExplorerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.snapshotExplorerControl.Location = new System.Drawing.Point(218, 0);
            this.guiManager.SetManagedByGuiFramework(this.snapshotExplorerControl, true);
            this.snapshotExplorerControl.Name = "snapshotExplorerControl";
            this.snapshotExplorerControl.ReportViewerToolbar = this.snapshotExplorerToolbar1;
            this.snapshotExplorerControl.Size = new System.Drawing.Size(830, 506);
            this.snapshotExplorerControl.TabIndex = 0;
            // 
            // snapshotExplorerToolbar1
            // 
            this.snapshotExplorerToolbar1.AutoSize = true;
            this.snapshotExplorerToolbar1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VertSize;
            this.snapshotExplorerToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.snapshotExplorerToolbar1.Location = new System.Drawing.Point(0, 0);
            this.snapshotExplorerToolbar1.Name = "snapshotExplorerToolbar1";
            this.snapshotExplorerToolbar1.Size = new System.Drawing.Size(959, 25);
            this.snapshotExplorerToolbar1.TabIndex = 0;
            // 
            // statusBarProgress
            // 
            this.statusBarProgress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SnapshotExplorer.Progress");
            this.statusBarProgress.DataPathValid = true;
            this.guiManager.SetManagedByGuiFramework(this.statusBarProgress, true);
            // 
            // SnapshotExplorer
            // 
            this.Name = "SnapshotExplorer";
            this.Size = new System.Drawing.Size(1048, 680);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelUserToolbar.ResumeLayout(false);
            this.panelUserToolbar.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
            this.taskPane.ResumeLayout(false);
            this.expandoTreeNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.snapshotExplorerControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
