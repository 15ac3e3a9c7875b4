/*
 * Shows a list of diagnostic gateway items in a grid, grouped by access point, with a checkbox per
 * row, and sends the user's actions back through the parameter framework. A list arriving through
 * ObserverValueChanged is stored in _currentValue, and UpdateGrid rebuilds every row from it,
 * keeping a clone of each item in the row's Tag. The header row of each group takes its title from
 * its first row and, for groups that are not local, shows a remove icon. Clicking that icon writes
 * a RemoveAccessPoint command, but only while the command has been reported ready. Selecting rows
 * writes their gateway addresses to LocateGatewayList, GetCurrentValue reads the rows back with
 * their checkbox states, and dragging a row puts its item on the drag as XML text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Components.GUI.Xceed;
using Xceed.Grid;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed.Grid;
using Xceed.Grid.Collections;

namespace Briririx.Alvatec.Controls
{
    /// <summary>
    /// Parameter control that edits a list of DiagnosticGatewayDeviceItem values. The grid is both
    /// the display and the edit control, and the row Tags are the link between what is shown and
    /// the items.
    /// </summary>
    [ToolboxItem(true)]
    public class DiagnosticGatewaysListControl : ParameterControlBase
    {
        /// <summary>
        /// One data row per gateway item. Each row's Tag holds the item that GetCurrentValue, the
        /// drag code and the selection handler read back.
        /// </summary>
        private ExtendedGridControl _grid;
        /// <summary>
        /// Loaded in InitializeResourceManager. Group header rows use a non-null BackgroundImage to
        /// mark that they carry a remove icon, and the hit test sizes the icon area by this
        /// bitmap's width.
        /// </summary>
        private Bitmap _bitmapRemoveNormal;
        /// <summary>
        /// Swapped in while the mouse is over the remove icon area and swapped back to the normal
        /// bitmap when it leaves.
        /// </summary>
        private Bitmap _bitmapRemoveHoovered;
        private bool _showPortIconForUsedDevices = false;
        /// <summary>
        /// Screen position of the last left-button press on a data cell. Point.Empty means that no
        /// drag is pending.
        /// </summary>
        private Point _mouseLocation = Point.Empty;
        /// <summary>
        /// Null until the first GatewayList notification arrives. Until then UpdateGrid does
        /// nothing.
        /// </summary>
        private GenericListValue<DiagnosticGatewayDeviceItem> _currentValue = null;
        private DataPath _dataPathRemoveAccessPoint;
        private DataPath _dataPathLocateGatewayList;
        /// <summary>
        /// Mirrors the IsReady flag of the last RemoveAccessPoint command. It is cleared after each
        /// write, so a second click does nothing until the observer reports the command ready
        /// again.
        /// </summary>
        private bool _removeCommandReady = false;
        /// <summary>
        /// Drag payload built once per drag gesture and reused. It is reset on mouse up, on drag
        /// leave and when the grid is rebuilt.
        /// </summary>
        private DataObject _dragDropData = null;
        /// <summary>
        /// Makes the tag column autosize only the first time the control becomes visible. Nothing
        /// resets it.
        /// </summary>
        private bool _allreadyAutosized = false;
        /// <summary>
        /// Data row under the last left-button press. Mouse_Move reads its Tag to build the drag
        /// payload.
        /// </summary>
        private Xceed.Grid.DataRow _lastSelectedRow = null;
        private System.ComponentModel.IContainer components;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private ExtendedDataRow dataRowTemplate1;
        private ExtendedDataCell celldataRowTemplate1column1;
        private ExtendedDataCell celldataRowTemplate1column2;
        private ExtendedDataCell celldataRowTemplate1column11;
        private Xceed.Grid.Column columnTag;
        private Xceed.Grid.Column columnIPAddress;
        private Xceed.Grid.Column columnAccessPoint;
        private Xceed.Grid.Group group;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private ExtendedDataCell celldataRowTemplate1column12;
        private Xceed.Grid.Column columnSelection;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column22;
        private ExtendedDataCell celldataRowTemplate1column22;
        private Xceed.Grid.Column columnIcon;
        private Xceed.Grid.GroupManagerRow groupManagerRow;
        private AdvancedPanel panelControl;

        public DiagnosticGatewaysListControl()
            : base()
        {
            // Set before InitializeComponent, so the license key is already in place when the grid
            // objects are created there.
            Xceed.Grid.Licenser.LicenseKey = PrireLin.Components.GUI.Xceed.Licenses.GetLicense(typeof(Xceed.Grid.Licenser));

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Runs after InitializeComponent, because the columns only exist from that point on.
            _grid.PerformColumnAutoSize(columnTag);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region public properties


        /// <summary>
        /// Gets or sets the DataPathRemoveAccessPoint.
        /// </summary>
        /// <value>The DataPath.</value>
        public DataPath DataPathRemoveAccessPoint
        {
            get
            {
                return _dataPathRemoveAccessPoint;
            }
            set
            {
                // Notifies only when the path actually changes, so assigning the same path again
                // does not trigger a refresh.
                if (!value.Equals(_dataPathRemoveAccessPoint))
                {
                    _dataPathRemoveAccessPoint = value;
                    // Passes the recalculated full path and its validity to the base class change
                    // handling.
                    this.OnDataPathChanged(FullDataPath, FullDataPathValid);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DataPath.
        /// </summary>
        /// <value>The DataPath.</value>
        public DataPath LocateGatewayList
        {
            get
            {
                return _dataPathLocateGatewayList;
            }
            set
            {
                // Same change check as DataPathRemoveAccessPoint. Setting an equal path causes no
                // notification.
                if (!value.Equals(_dataPathLocateGatewayList))
                {
                    _dataPathLocateGatewayList = value;
                    this.OnDataPathChanged(FullDataPath, FullDataPathValid);
                }
            }
        }

        #region display properties
        /// <summary>
        /// Determines if the selection column is visible or not.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowSelection
        {
            get
            {
                return columnSelection.Visible;
            }
            set
            {
                // The checkbox column is the only column with ReadOnly set to false. Hiding it
                // also makes the whole grid read-only, and showing it makes the grid editable.
                columnSelection.Visible = value;
                _grid.ReadOnly = !value;
                // The width available to the tag column changes with the checkbox column's
                // visibility, so the tag column is autosized again.
                _grid.PerformColumnAutoSize(columnTag);
            }
        }

        /// <summary>
        /// Show port icon for used devices
        /// </summary>
        [DefaultValue(false)]
        public bool ShowPortIconForUsedDevices
        {
            get
            {
                return _showPortIconForUsedDevices;
            }
            set
            {
                _showPortIconForUsedDevices = value;
                // Recomputes the icons by rebuilding all rows. This has no effect before the first
                // list has arrived.
                UpdateGrid();
            }
        }
        
        #endregion display properties
        #endregion public properties

        #region ParameterControl overrides
        /// <summary>
        /// Adds all subscriptions to this control's observer
        /// </summary>
        /// <param name="paramObserver">The observer of this control</param>
        protected override void AddObserver(Observer paramObserver)
        {
            base.AddObserver(paramObserver);
            // Subscribes with the data paths held at this moment. Paths changed later are reported
            // through OnDataPathChanged.
            paramObserver.AddSubscription((int)EClientReference.RemoveAccessPoint, _dataPathRemoveAccessPoint);
            paramObserver.AddSubscription((int)EClientReference.LocateGatewayList, _dataPathLocateGatewayList);
            // don't observe these twice -> if there is no PB, they are observed twice, so remove in any case
            paramObserver.RemoveSubscription(NotificationRange);
            paramObserver.RemoveSubscription(NotificationRange + 2);
        }

        /// <summary>
        /// Do not write the Value property
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Handles the Value changed notify to set the Control to the new Value
        /// </summary>
        /// <param name="updateEvent">The result of the operation.</param>
        /// <param name="validationParamaterChanged">Gets the validation parameter changed.</param>
        protected override void ObserverValueChanged(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            // Stays false for the two cases handled here. Only the base class can set it.
            validationParamaterChanged = false;

            switch ((EClientReference)updateEvent.ClientReference)
            {
                case EClientReference.GatewayList:
                    // A value of any other type gives null, which leaves the grid showing the
                    // previous rows.
                    _currentValue = updateEvent.Value as GenericListValue<DiagnosticGatewayDeviceItem>;
                    UpdateGrid();
                    break;
                case EClientReference.RemoveAccessPoint:
                    CommandValue cmd = updateEvent.Value as CommandValue;
                    // This flag gates GroupManagerRow_MouseDown, so the remove icon only acts
                    // while the command is ready.
                    _removeCommandReady = cmd.IsReady;
                    break;
                default:
                    // Every other client reference, including the ones the base class subscribes
                    // to, is handled by the base class.
                    base.ObserverValueChanged(updateEvent, out validationParamaterChanged);
                    break;
            }
        }



        /// <summary>
        /// Returns the type of the edit control
        /// </summary>
        /// <returns></returns>
        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.EditControl;
        }

        /// <summary>
        /// Gets the EditControl, in this case the Grid
        /// </summary>
        protected override Control GetEditControl()
        {
            return _grid;
        }

        /// <summary>
        /// Returns the edited value
        /// </summary>
        protected override CoDIAValue GetCurrentValue()
        {
            // One output item per data row, in the grid's DataRows order.
            DiagnosticGatewayDeviceItem[] items = new DiagnosticGatewayDeviceItem[_grid.DataRows.Count];
            int i = 0;
            foreach (Xceed.Grid.DataRow row in _grid.DataRows)
            {
                // Commits a pending checkbox edit, so the cell value read below is the one the
                // user sees.
                row.EndEdit();
                // Builds a new item from the row's Tag item, so setting Selected below does not
                // change the Tag object. The selection state comes from the checkbox cell, not
                // from the Tag.
                items[i] = new DiagnosticGatewayDeviceItem(row.Tag as DiagnosticGatewayDeviceItem);
                items[i].Selected = (bool)row.Cells[columnSelection.Index].Value;
                i++;
            }
            return new GenericListValue<DiagnosticGatewayDeviceItem>(items);
        }

        /// <summary>
        /// do not validate ... your are allways right
        /// </summary>
        protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
        {
            // Any checkbox combination is accepted, so the value is always reported as valid and
            // type-compliant.
            isValid = true;
            isDataTypeCompliant = true;
        }
        #endregion

        #region private methods
        private void UpdateGrid()
        {
            if (_currentValue == null) { return; }
            // BeginInit and EndInit bracket the full rebuild, so the grid is updated in one batch
            // instead of once per row.
            _grid.BeginInit();
            _grid.DataRows.Clear();
            // The old rows are gone, so any pending drag state that points at them is dropped.
            _lastSelectedRow = null;
            _dragDropData = null;
            foreach (DiagnosticGatewayDeviceItem item in _currentValue.Value)
            {
                Xceed.Grid.DataRow row = _grid.DataRows.AddNew();
                row.Cells[columnTag.Index].Value = item.Tag;
                // Local items show a localized text in the access point column. Because the group
                // is keyed on that column, all local items fall into one group.
                if (item.IsLocal)
                {
                    row.Cells[columnAccessPoint.Index].Value = resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.AccessPoint.Local", "f4af20e4-c682-46dc-b86d-98d56bca2076", "Local", "Text which represents the 'Local' subnet in the grid");
                }
                else
                {
                    row.Cells[columnAccessPoint.Index].Value = item.AccessPoint;
                }
                row.Cells[columnIPAddress.Index].Value = item.IPAddress;
                row.Cells[columnSelection.Index].Value = item.Selected;
                row.Cells[columnIcon.Index].Value = GetIconFromStatus(item);
                // The Tag keeps the result of Clone rather than the item in _currentValue.
                row.Tag = item.Clone();
                // Every cell accepts drops. The checkbox cell gets no mouse handlers, so clicking
                // a checkbox never starts a drag.
                foreach (Xceed.Grid.DataCell cell in row.Cells)
                {
                    // allow the rows to be dropped on the control
                    cell.AllowDrop = true;
                    // no drag & drop for selectionCell
                    if (cell.ParentColumn != columnSelection)
                    {
                        cell.MouseDown += new MouseEventHandler(Mouse_Down);
                        cell.MouseUp += new MouseEventHandler(Mouse_Up);
                        cell.MouseMove += new MouseEventHandler(Mouse_Move);
                    }
                    cell.DragOver += new System.Windows.Forms.DragEventHandler(Drag_Over);
                }
                // Entering edit on the checkbox cell is reported as a value change.
                row.Cells[columnSelection.Index].EnteringEdit += new Xceed.Grid.EnteringEditEventHandler(DiagnosticGatewaysListControl_EnteringEdit);
                // Commits the row created by AddNew.
                row.EndEdit();
            }
            _grid.EndInit();
        }

        private Image GetIconFromStatus(DiagnosticGatewayDeviceItem dgw)
        {
            // The port icon takes precedence over any status icon. For example, a NotFound item
            // that is used in the topology shows the port icon when the property is on, and the
            // failure icon when it is off.
            bool showPortIcon = _showPortIconForUsedDevices && dgw.IsUsedInTopology;

            if (showPortIcon) { return resourceManager.GetImage("AdmIcons", "Port", "275a970b-19fb-4755-9469-6768499fa75f"); }
            switch (dgw.Status)
            {
                case DiagnosticGatewayStatus.Available:
                    // Available items, and any status not listed here, get no icon.
                    return null;
                case DiagnosticGatewayStatus.NewlyCreated:
                    return resourceManager.GetImage("GUIBase.FdtIcons", "DataState.Insecure", "b46eb795-f8a1-4fb2-b9f3-54e747739ae5");
                case DiagnosticGatewayStatus.InvalidType:
                    return resourceManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification", "e45725b3-e1da-45e6-a264-65d24751cebd");
                case DiagnosticGatewayStatus.NotFound:
                    return resourceManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.Failure", "1d886079-f989-4251-815c-6763e1538f18");
                case DiagnosticGatewayStatus.AlvatecNotResponding:
                    return resourceManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.Failure", "51c9d923-b4db-407c-9dec-efa35426d75e");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the group title: the item's access point, or a localized local-subnet text,
        /// followed by a localized suffix for the status. For NotFound, the item's ErrorCode is
        /// formatted into the {0} placeholder. Unknown statuses return only the access point.
        /// </summary>
        private string GetLocalizedStringFromStatus(DiagnosticGatewayDeviceItem item)
        {
            string ap = item.AccessPoint;
            if (item.IsLocal)
            {
                ap = resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.Group.AccessPoint.Local", "2833262d-ffc0-462b-814e-e9e40a8d1944", "Local Subnet", "Text which represents the 'Local' subnet in the group row");
            }
            switch (item.Status)
            {
                case DiagnosticGatewayStatus.Available:
                    return ap + resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.GroupTitle.DiagnosticGatewayStatus.Available", "3f14b4c8-bc73-41fd-b94a-ba1650aec04f", "", "Text for the group title when Diagnostic Gateway returns status DiagnosticGatewayStatus.Available");
                case DiagnosticGatewayStatus.NewlyCreated:
                    return ap + resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.GroupTitle.DiagnosticGatewayStatus.NewlyCreated", "877e691c-a3b7-4a79-b2d8-d046f9b769ce", ": Not scanned yet", "Text for the group title when Diagnostic Gateway returns status DiagnosticGatewayStatus.NewlyCreated");
                case DiagnosticGatewayStatus.InvalidType:
                    return ap + resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.GroupTitle.DiagnosticGatewayStatus.InvalidType", "d6501ba0-9fc5-4c34-a509-a91d5ab60f04", ": Found invalid device", "Text for the group title when Diagnostic Gateway returns status DiagnosticGatewayStatus.InvalidType");
                case DiagnosticGatewayStatus.NotFound:
                    return ap + String.Format(resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.GroupTitle.DiagnosticGatewayStatus.NotFound", "b7ba4a7d-5f8f-4196-894c-d682391357ac", ": No Diagnostic Gateway found (0x{0})", "Text for the group title when Diagnostic Gateway returns status DiagnosticGatewayStatus.NotFound"), item.ErrorCode);
                case DiagnosticGatewayStatus.AlvatecNotResponding:
                    return ap + resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.GroupTitle.DiagnosticGatewayStatus.AlvatecNotResponding", "8265dd93-615e-4cce-9d5d-f9311aae51bf", ": ALVATEC server not responding", "Text for the group title when Diagnostic Gateway returns status DiagnosticGatewayStatus.AlvatecNotResponding");
                default:
                    return ap;
            }
        }


        /// <summary>
        /// Records the press position and the row. Mouse_Move needs both before it starts a drag.
        /// </summary>
        void Mouse_Down(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // e.X and e.Y are converted with this control's PointToScreen. The press and move
                // points go through the same conversion, so only their difference matters for the
                // drag threshold.
                _mouseLocation = PointToScreen(new Point(e.X, e.Y));
                // store the last selectedRow ... but: the row with the Cell will be selectet when the drag will be created ...
                _lastSelectedRow = (sender as Xceed.Grid.Cell).ParentRow as Xceed.Grid.DataRow;
            }
        }

        void Mouse_Up(object sender, MouseEventArgs e)
        {
            // Releasing the button cancels any pending drag and drops the cached payload.
            _mouseLocation = Point.Empty;
            _lastSelectedRow = null;
            _dragDropData = null;
        }

        void Mouse_Move(object sender, MouseEventArgs e)
        {
            // A drag needs a recorded press, the left button still held and a known row.
            if (_mouseLocation != Point.Empty && e.Button == MouseButtons.Left && _lastSelectedRow != null)
            {
                Point currentLocation = PointToScreen(new Point(e.X, e.Y));
                // The pointer must move more than 3 pixels along either axis. From a press at
                // (100,50), a move to (103,52) does not start a drag, but a move to (104,50) does.
                if (Math.Abs(_mouseLocation.X - currentLocation.X) > 3 || Math.Abs(_mouseLocation.Y - currentLocation.Y) > 3)
                {
                    // The payload is built only once and reused until a reset clears it.
                    if (_dragDropData == null)
                    {
                        // The item in the row's Tag is wrapped, serialized into a single XML
                        // element and sent as text, so any drop target that accepts text receives
                        // the XML.
                        DiagnosticGatewayDeviceItem item = _lastSelectedRow.Tag as DiagnosticGatewayDeviceItem;
                        PersistentGenericValue<DiagnosticGatewayDeviceItem> persValue = new PersistentGenericValue<DiagnosticGatewayDeviceItem>(item);
                        XmlDocument document = new XmlDocument();
                        XmlElement element = document.CreateElement("DiagnosticGatewayDeciceValue");
                        persValue.Serialize(element);
                        document.AppendChild(element);
                        _dragDropData = new DataObject(DataFormats.Text, document.InnerXml);
                    }
                    // DoDragDrop does not return until the drag operation ends. Clearing the press
                    // point afterwards stops further moves from starting a new drag before the
                    // next press.
                    _grid.DoDragDrop(_dragDropData, DragDropEffects.Link);
                    _mouseLocation = Point.Empty;
                }
            }
        }

        void Grid_DragLeave(object sender, System.EventArgs e)
        {
            // Forces the next drag to rebuild its payload.
            _dragDropData = null;
        }

        /// <summary>
        /// Drags the over.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void Drag_Over(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Offers Link for any text data, which matches the only effect that Mouse_Move allows.
            // Data that is not text leaves the effect unchanged.
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        void DiagnosticGatewaysListControl_EnteringEdit(object sender, Xceed.Grid.EnteringEditEventArgs e)
        {
            // The checkbox column is the editable column and the grid uses single-click edit, so
            // clicking a checkbox both enters edit and reports a change.
            OnControlValueChanged(sender, e);
        }

        private void Grid_Leave(object sender, EventArgs e)
        {
            OnControlLeave(sender, e);
        }

        #endregion private methods
        #region row event handlers


        /// <summary>
        /// Recalculates a group header when its rows change. The title and the local flag come from
        /// the first sorted row. The group is visible if any of its rows is visible. A group with
        /// no rows keeps display set to true and gets an empty title.
        /// </summary>
        void groupManagerRow_SiblingDataRowsChanged(object sender, EventArgs e)
        {
            bool display = true;
            string text = string.Empty;
            bool isLocal = false;
            Xceed.Grid.Collections.ReadOnlyDataRowList rows = (sender as GroupManagerRow).ParentGroup.GetSortedDataRows(false);
            if (rows != null && rows.Count > 0)
            {
                display = false;
                // All rows in a group share the access point column value, so the first row stands
                // for the whole group. Its status alone chooses the title suffix.
                DiagnosticGatewayDeviceItem item = rows[0].Tag as DiagnosticGatewayDeviceItem;
                text = GetLocalizedStringFromStatus(item);
                isLocal = item.IsLocal;
                foreach (Xceed.Grid.DataRow dataRow in rows)
                {
                    // Starts from false and ORs in each row, so a group whose rows are all hidden
                    // is hidden.
                    display |= dataRow.Visible;
                }
            }
            (sender as GroupManagerRow).ParentGroup.Title = text;
            (sender as GroupManagerRow).ParentGroup.Visible = display;
            // The local group gets no background image. MouseOverRemoveIcon then always returns
            // false for it, so the local group can never be removed.
            if (isLocal)
            {
                (sender as GroupManagerRow).BackgroundImage = null;
            }
            else
            {
                (sender as GroupManagerRow).BackgroundImage = _bitmapRemoveNormal;
            }
        }
        /// <summary>
        /// event handling method for the grid.SelectedRowsChanged event. 
        /// Sents a notification with all selected row
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">args of the event</param>
        private void grid_SelectedRowsChanged(object sender, EventArgs e)
        {
            // Only rows in the NewlyCreated or Available state contribute, as gateway-type port
            // addresses. The write also happens when nothing qualifies. For example, selecting
            // only NotFound rows writes an empty array.
            ArrayList topologyNodes = new ArrayList(_grid.SelectedRows.Count);
            foreach (Xceed.Grid.DataRow row in _grid.SelectedRows)
            {
                DiagnosticGatewayDeviceItem item = row.Tag as DiagnosticGatewayDeviceItem;
                if (item.Status == DiagnosticGatewayStatus.NewlyCreated || item.Status == DiagnosticGatewayStatus.Available)
                {
                    topologyNodes.Add((new PortAddress(item.IPAddress, PortAddress.EnumPortType.Gateway)).CombinedAddress);
                }
            }
            // The typed ToArray overload is needed because the ArrayList holds objects.
            string[] gatewayAddresses = (string[])topologyNodes.ToArray(typeof(string));
            dataManager.Write((int)EClientReference.LocateGatewayList, _dataPathLocateGatewayList, new StringArrayValue(gatewayAddresses));
        }

        /// <summary>
        /// Handles the AutoSizeChanged event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            // With AutoSize on, the grid grows to its content height and is docked to the top
            // inside a vertically autosizing panel. With it off, both fill the control.
            if (this.AutoSize)
            {
                _grid.AutoHeight = true;
                _grid.Dock = DockStyle.Top;
                panelControl.Dock = DockStyle.Top;
                panelControl.AutoSize = true;
            }
            else
            {
                _grid.AutoHeight = false;
                _grid.Dock = DockStyle.Fill;
                panelControl.Dock = DockStyle.Fill;
                panelControl.AutoSize = false;
            }
        }
        #endregion row event handlers
        #region group row event handlers

        private void GroupManagerRow_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && sender is GroupManagerRow)
            {
                Point pt = new Point(e.X, e.Y);
                GroupManagerRow grp = sender as GroupManagerRow;
                // Requires both a hit on the icon area and a ready command. The ready flag comes
                // from the RemoveAccessPoint notification.
                if (MouseOverRemoveIcon(grp, pt) && _removeCommandReady)
                {

                    // get the address of the first child row
                    Xceed.Grid.Collections.ReadOnlyDataRowList rows = grp.ParentGroup.GetSortedDataRows(false);
                    // Rows are grouped by access point, so the first row's AccessPoint identifies
                    // the whole group for the remove command.
                    DiagnosticGatewayDeviceItem item = rows[0].Tag as DiagnosticGatewayDeviceItem;
                    dataManager.Write((int)EClientReference.RemoveAccessPoint, _dataPathRemoveAccessPoint, new CommandValue(ECommandState.Execute, new string[] { item.AccessPoint }));

                    // Blocks repeated clicks until the observer reports the command ready again.
                    _removeCommandReady = false;
                }
            }
        }

        private void GroupManagerRow_MouseMove(object sender, MouseEventArgs e)
        {
            GroupManagerRow grp = sender as GroupManagerRow;
            // Only groups that carry a remove icon react. The bitmap is swapped depending on
            // whether the pointer is over the icon area.
            if (grp.BackgroundImage != null)
            {
                if (MouseOverRemoveIcon(grp, new Point(e.X, e.Y)))
                {
                    grp.BackgroundImage = _bitmapRemoveHoovered;
                }
                else
                {
                    grp.BackgroundImage = _bitmapRemoveNormal;
                }
            }
        }
        /// <summary>
        /// The hit area is a strip at the right edge of the row, as wide as the normal bitmap and
        /// as tall as the row. With a right edge of 600 and a 16-pixel bitmap, X from 584 to 599
        /// hits, because Rectangle.Contains excludes the right edge.
        /// </summary>
        private bool MouseOverRemoveIcon(GroupManagerRow grp, Point mousePoint)
        {
            if (grp.BackgroundImage != null)
            {
                Rectangle displaySquare = grp.DisplayRectangle;
                Rectangle bitmapRec = new Rectangle(displaySquare.Right - _bitmapRemoveNormal.Width, grp.DisplayRectangle.Top, _bitmapRemoveNormal.Width, grp.Height);
                return bitmapRec.Contains(mousePoint);
            }
            return false;
        }

        private void GroupManagerRow_MouseLeave(object sender, System.EventArgs e)
        {
            GroupManagerRow grp = sender as GroupManagerRow;
            if (grp.BackgroundImage != null)
            {
                // Restores the normal bitmap, so a hovered icon does not stay highlighted after
                // the pointer leaves.
                grp.BackgroundImage = _bitmapRemoveNormal;
            }
        }

        #endregion group row event handlers

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Autosizes the tag column only on the first time the control becomes visible.
            if (Visible && !_allreadyAutosized)
            {
                _grid.PerformColumnAutoSize(columnTag);
                _allreadyAutosized = true;
            }
        }

        protected override void InitializeResourceManager(IResourceManager resourceManager)
        {
            // The base call runs first because the code below reads the resourceManager field
            // through this.resourceManager.
            base.InitializeResourceManager(resourceManager);
            _bitmapRemoveNormal = this.resourceManager.GetImage("Alvatec.Controls.Icons", "SmallCloseButtonNormal", "77dbf477-603e-4f5c-a3b1-80d3517483a3");
            _bitmapRemoveHoovered = this.resourceManager.GetImage("Alvatec.Controls.Icons", "SmallCloseButtonHovered", "a4611000-563f-4ff9-a015-766620f9eff0");
            // These titles replace the "I18N" titles set in InitializeComponent. The selection and
            // icon columns get their titles the same way.
            columnAccessPoint.Title = resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.ColumnAccessPoint.Title", "bb13d823-9b69-4e3c-977b-f7ca9bfae043", "Access Point", "Title of the AccessPoint column of the DiagnosticGatewayList");
            columnIPAddress.Title = resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.ColumnIPAddress.Title", "fd38c371-0bbc-4294-b78e-3d37ef07cb0a", "IP Address", "Title of the IP Address column of the DiagnosticGatewayList");
            columnTag.Title = resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.ColumnTag.Title", "8f27eb1f-52aa-4bf4-bda9-a98a37240e2c", "Tag of the Diagnostic Gateway", "Title of the Tag column of the DiagnosticGatewayList");
            columnSelection.Title = resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.ColumnSelection.Title", "5f3383ad-eb9a-456d-b995-3a147bc87fe6", "", "Title of the Selection column of the DiagnosticGatewayList");
            columnIcon.Title = resourceManager.GetString("Alvatec.Controls.Strings", "DiagnosticGatewayList.ColumnIcon.Title", "d414a444-c564-4848-bbc6-fb60cc320a3e", "", "Title of the Icon column of the DiagnosticGatewayList");
        }

        #region Component Designer generated code

        /// <summary>
        /// Each template and header cell is bound to its column through the name passed to
        /// Initialize. Rows are sorted by IP address in ascending order and grouped by the access
        /// point column. The group header row is wired to the title and remove-icon handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this._grid = new ExtendedGridControl();
            this.columnTag = new Xceed.Grid.Column();
            this.columnAccessPoint = new Xceed.Grid.Column();
            this.columnIPAddress = new Xceed.Grid.Column();
            this.columnSelection = new Xceed.Grid.Column();
            this.columnIcon = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new ExtendedDataRow();
            this.celldataRowTemplate1column1 = new ExtendedDataCell();
            this.celldataRowTemplate1column2 = new ExtendedDataCell();
            this.celldataRowTemplate1column11 = new ExtendedDataCell();
            this.celldataRowTemplate1column12 = new ExtendedDataCell();
            this.celldataRowTemplate1column22 = new ExtendedDataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column22 = new Xceed.Grid.ColumnManagerCell();
            this.group = new Xceed.Grid.Group();
            this.groupManagerRow = new Xceed.Grid.GroupManagerRow();
            this.panelControl = new AdvancedPanel();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // _grid
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this._grid, true);
            this._grid.AllowDrop = true;
            this._grid.BackColor = System.Drawing.SystemColors.Control;
            this._grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._grid.Columns.Add(this.columnTag);
            this._grid.Columns.Add(this.columnAccessPoint);
            this._grid.Columns.Add(this.columnIPAddress);
            this._grid.Columns.Add(this.columnSelection);
            this._grid.Columns.Add(this.columnIcon);
            this._grid.DataRowTemplate = this.dataRowTemplate1;
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.FixedColumnSplitter.Visible = false;
            this._grid.FixedHeaderRows.Add(this.columnManagerRow1);
            this._grid.GroupTemplates.Add(this.group);
            this._grid.Location = new System.Drawing.Point(0, 0);
            this._grid.Name = "_grid";
            this._grid.ReadOnly = true;
            this._grid.RowSelectorPane.Visible = false;
            this._grid.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._grid.SingleClickEdit = true;
            this._grid.Size = new System.Drawing.Size(608, 342);
            this._grid.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.columnIPAddress});
            this._grid.TabIndex = 0;
            this._grid.SelectedRowsChanged += new System.EventHandler(this.grid_SelectedRowsChanged);
            this._grid.DragLeave += new System.EventHandler(this.Grid_DragLeave);
            this._grid.Leave += new System.EventHandler(this.Grid_Leave);
            // 
            // columnTag
            // 
            this.columnTag.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnTag.Title = "I18N";
            this.columnTag.VisibleIndex = 3;
            this.columnTag.Width = 279;
            this.columnTag.Initialize("columnTag", typeof(string));
            // 
            // columnAccessPoint
            // 
            this.columnAccessPoint.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnAccessPoint.Title = "I18N";
            this.columnAccessPoint.VisibleIndex = 4;
            this.columnAccessPoint.Width = 133;
            this.columnAccessPoint.Initialize("columnAccessPoint", typeof(string));
            // 
            // columnIPAddress
            // 
            this.columnIPAddress.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.columnIPAddress.Title = "I18N";
            this.columnIPAddress.VisibleIndex = 2;
            this.columnIPAddress.Width = 109;
            this.columnIPAddress.Initialize("IP Address", typeof(string));
            // 
            // columnSelection
            // 
            this.columnSelection.MaxWidth = 20;
            this.columnSelection.MinWidth = 20;
            this.columnSelection.ReadOnly = false;
            this.columnSelection.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnSelection.Title = "I18N";
            this.columnSelection.VisibleIndex = 0;
            this.columnSelection.Width = 20;
            this.columnSelection.Initialize("column1", typeof(bool));
            // 
            // columnIcon
            // 
            this.columnIcon.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            this.columnIcon.MaxWidth = 20;
            this.columnIcon.MinWidth = 20;
            this.columnIcon.Title = "I18N";
            this.columnIcon.VerticalAlignment = Xceed.Grid.VerticalAlignment.Top;
            this.columnIcon.VisibleIndex = 1;
            this.columnIcon.Width = 20;
            this.columnIcon.Initialize("columnIcon", typeof(System.Drawing.Image));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column22);
            this.celldataRowTemplate1column1.CanBeCurrent = false;
            this.celldataRowTemplate1column1.Initialize("columnTag");
            this.celldataRowTemplate1column2.CanBeCurrent = false;
            this.celldataRowTemplate1column2.Initialize("columnAccessPoint");
            this.celldataRowTemplate1column11.CanBeCurrent = false;
            this.celldataRowTemplate1column11.Initialize("IP Address");
            this.celldataRowTemplate1column12.Initialize("column1");
            this.celldataRowTemplate1column22.CanBeCurrent = false;
            this.celldataRowTemplate1column22.Initialize("columnIcon");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column22);
            this.columnManagerRow1.Visible = true;
            this.cellcolumnManagerRow1column1.Initialize("columnTag");
            this.cellcolumnManagerRow1column2.Initialize("columnAccessPoint");
            this.cellcolumnManagerRow1column11.Initialize("IP Address");
            this.cellcolumnManagerRow1column12.Initialize("column1");
            this.cellcolumnManagerRow1column22.Initialize("columnIcon");
            // 
            // group
            // 
            this.group.GroupBy = "columnAccessPoint";
            this.group.HeaderRows.Add(this.groupManagerRow);
            // 
            // groupManagerRow
            // 
            this.groupManagerRow.BackgroundImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.groupManagerRow.CanBeCurrent = false;
            this.groupManagerRow.CanBeSelected = false;
            this.groupManagerRow.ShowTreeLine = false;
            this.groupManagerRow.TitleFormat = "%GroupTitle%";
            this.groupManagerRow.SiblingDataRowsChanged += new System.EventHandler(this.groupManagerRow_SiblingDataRowsChanged);
            this.groupManagerRow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupManagerRow_MouseDown);
            this.groupManagerRow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GroupManagerRow_MouseMove);
            this.groupManagerRow.MouseLeave += new System.EventHandler(this.GroupManagerRow_MouseLeave);
            // 
            // panelControl
            // 
            this.panelControl.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelControl.Controls.Add(this._grid);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(182, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(610, 344);
            this.panelControl.TabIndex = 0;
            // 
            // DiagnosticGatewaysListControl
            // 
            this.Controls.Add(this.panelControl);
            this.Name = "DiagnosticGatewaysListControl";
            this.Size = new System.Drawing.Size(792, 344);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
