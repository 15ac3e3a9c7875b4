/*
 * Shows alarm and warning items as rows of a grid inside a parameter control and keeps those rows
 * in step with subscription updates. ObserverValueChanged receives the full alarm list and matches
 * each item to an existing row through _segmentHash by a Port.Adm.Segment key. It rewrites only
 * rows whose item changed, adds rows for new keys, removes rows whose keys vanished, then restores
 * the previously current row. A second subscription reports the open command's state and toggles
 * the button column's read-only flag, which DetailViewButton_Click also sets when it writes that
 * command. DateTimeTableCellValue lets the last-alarm column show localized text while sorting by
 * the underlying time.
 */
using System;
using System.Collections.Generic;

using PrireLin;
using PrireLin.DataTypes;

using Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;

using BrinoLin.Infrastructure.DesignByContract;
using System.Drawing;
using BrinoLin.BasicDataTypes;


namespace Briririx.Alvatec.Controls
{
    public class AlarmDiagnosticsListControl : PrireLin.Frameworks.GUIBase.BaseControls.ParameterControlBase
    {
        #region Constructors
        public AlarmDiagnosticsListControl()
        {
            // The licence key is assigned before InitializeComponent builds the grid, so it is
            // already in place when the grid components are created.
            Xceed.Grid.Licenser.LicenseKey = PrireLin.Components.GUI.Xceed.Licenses.GetLicense(typeof(Xceed.Grid.Licenser));

            this.InitializeComponent();

            dataRowTemplate1.AutoHeightMode = Xceed.Grid.AutoHeightMode.UseCurrentCell;

            // Only colPath sorts by default (ascending), and only colButton stays editable so its
            // button cells can receive clicks; every other column is display-only.
            foreach (Xceed.Grid.Column col in this.grid.Columns)
            {
                col.SortDirection = (col == colPath) ? SortDirection.Ascending : SortDirection.None;
                col.ReadOnly = (col == colButton) ? false : true;
            }

            
            // The button adapter needs its own column data type. The last-alarm column holds
            // DateTimeTableCellValue objects rather than the string type declared in
            // InitializeComponent, so sorting goes through their IComparable implementation.
            colButton.SetDataType(ButtonCellAdapter.ColumnDataType);
            
            colLastAlarmDate.SetDataType(typeof(DateTimeTableCellValue));
        }
        #endregion


        #region PrireLin.Frameworks.GUIBase.BaseControls.ParameterControlBase Members

        #region Binding code

        protected override void AddObserver(PrireLin.Frameworks.GUIBase.Observer paramObserver)
        {
            base.AddObserver(paramObserver);
            // Registers the command-state subscription under SubscriptionID.CommandState;
            // ObserverValueChanged recognises its updates by that client reference.
            paramObserver.AddSubscription((int)SubscriptionID.CommandState
                ,new PrireLin.Frameworks.GUIBase.DataPath("$.OpenAdmDTMCommand"));
            paramObserver.RemoveSubscription(-2147483645);
            paramObserver.RemoveSubscription(-2147483643);
        }

        protected override void ObserverValueChanged(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            // Neither branch handled in this method affects validation, so the flag stays false
            // unless the base class handles the update.
            validationParamaterChanged = false;

            #region value for scr path
            // Full alarm list update: the grid is reconciled against the list instead of being
            // rebuilt, so unchanged rows keep their state and the current row can be restored.
            if (updateEvent.ClientReference == -2147483647)
            {
                // update DataRows
                DataRow preservedCurrentRow = this.grid.CurrentRow as DataRow;

                // BeginInit and EndInit bracket all row additions, edits and removals so the grid
                // applies them as one batch.
                this.grid.BeginInit();

                // Working copy of _segmentHash. Each key found in the new list is removed from it,
                // so whatever remains after the loop belongs to items that are gone. Using a copy
                // lets _segmentHash itself be written inside the loop.
                Dictionary<string, HashEntry> unresolvedSegments = new Dictionary<string, HashEntry>(this._segmentHash);

                this._currentalarms = updateEvent.Value as GenericListValue<Briririx.DataTypes.AlvatecAlarmsAndWarningsItem>;

                foreach (Briririx.DataTypes.AlvatecAlarmsAndWarningsItem alarm in _currentalarms.Value)
                {
                    // Row key built from the three tags, e.g. PortTag "P1", AdmTag "A2" and
                    // SegmentTag "S3" give "P1.A2.S3"; the same string goes into the Path column.
                    string hashIndex = String.Join(".", new string[] { alarm.PortTag, alarm.AdmTag, alarm.SegmentTag });

                    HashEntry entry;
                    if (unresolvedSegments.TryGetValue(hashIndex, out entry))
                    {
                        unresolvedSegments.Remove(hashIndex);
                        // A row is rewritten only when the incoming item differs by Equals from
                        // the one stored with it. The entry is replaced so the next update
                        // compares against this item, and the Path cell is left as is because the
                        // key is unchanged.
                        if (!entry.Alarm.Equals(alarm))
                        {
                            this._segmentHash[hashIndex] = new HashEntry(alarm, entry.Row);

                            entry.Row.BeginEdit();

                            entry.Row.Cells[colSegment.Index].Value = alarm.SegmentTag;
                            entry.Row.Cells[colDescription.Index].Value = this.resourceManager.GetString(alarm.StatusText);
                            entry.Row.Cells[colIcon.Index].Value = this.resourceManager.GetImage(alarm.StatusIcon);
                            entry.Row.Cells[colLastAlarmDate.Index].Value = new DateTimeTableCellValue(this.resourceManager.GetString(alarm.LastAlarmTime), alarm.LastAlarmTimeValue);

                            // An empty segment UUID makes the button cell read-only; otherwise
                            // ResetReadOnly removes the cell-level setting.
                            if (alarm.SegmentUuid == Guid.Empty)
                            {
                                (entry.Row.Cells[colButton.Index] as ExtendedDataCell).ReadOnly = true;
                            }
                            else
                            {
                                (entry.Row.Cells[colButton.Index] as ExtendedDataCell).ResetReadOnly();
                            }

                            (entry.Row.Cells[colButton.Index] as ExtendedDataCell).Tag = alarm.SegmentUuid;

                            entry.Row.EndEdit();
                        }
                    }
                    else
                    {
                        // New key: AddNew creates the row from dataRowTemplate1, and EndEdit
                        // commits it once all cells and the hash entry are set.
                        DataRow newRow = this.grid.DataRows.AddNew();
                        newRow.VerticalAlignment = VerticalAlignment.Center;

                        newRow.Cells[colPath.Index].Value = hashIndex;
                        newRow.Cells[colSegment.Index].Value = alarm.SegmentTag;
                        newRow.Cells[colDescription.Index].Value = this.resourceManager.GetString(alarm.StatusText);
                        newRow.Cells[colIcon.Index].Value = this.resourceManager.GetImage(alarm.StatusIcon);
                        newRow.Cells[colLastAlarmDate.Index].Value = new DateTimeTableCellValue(this.resourceManager.GetString(alarm.LastAlarmTime), alarm.LastAlarmTimeValue);


                        (newRow.Cells[colButton.Index] as ExtendedDataCell).CellAdapter = new ButtonCellAdapter(new System.EventHandler(DetailViewButton_Click), false);
                        // Same read-only rule and UUID Tag as for updated rows, so
                        // DetailViewButton_Click can read the UUID from the cell that raised the
                        // click.
                        if (alarm.SegmentUuid == Guid.Empty)
                        {
                            (newRow.Cells[colButton.Index] as ExtendedDataCell).ReadOnly = true;
                        }
                        else
                        {
                            (newRow.Cells[colButton.Index] as ExtendedDataCell).ResetReadOnly();
                        }
                        (newRow.Cells[colButton.Index] as ExtendedDataCell).Tag = alarm.SegmentUuid;
                        // The button caption is localized, with "Open" as fallback text.
                        newRow.Cells[colButton.Index].Value = new ButtonCellData(resourceManager.GetString("Alvatec.Controls.Strings", "AlarmDiagnosticsList.Column.Button.ButtonCaption", "7037c15f-a06e-4f76-924f-e99605e03555", "Open", "Text shown on button to open the DTM that belongs to current diagbosis message"), ContentAlignment.MiddleCenter, null);
                        
                        
                        
                        // Registering the row under its key lets later updates find it again.
                        this._segmentHash[hashIndex] = new HashEntry(alarm, newRow);
                        newRow.EndEdit();
                    }
                }

                //delete no longer existent segments
                foreach (KeyValuePair<string, HashEntry> segmentEntry in unresolvedSegments)
                {
                    // Each entry left here belongs to an item absent from this update; it is
                    // removed from both _segmentHash and the grid so the two stay one-to-one.
                    HashEntry alarm = segmentEntry.Value;
                    DbC.RequireParameterNotNull(this, alarm);
                    DbC.RequireParameterNotNull(this, alarm.Row);
                    // A removed row cannot be made current again afterwards, so the preserved
                    // reference is dropped.
                    if (alarm.Row == preservedCurrentRow)
                    {
                        preservedCurrentRow = null;
                    }

                    DbC.Require(this, this._segmentHash.ContainsKey(segmentEntry.Key), "segment to remove not found");

                    this._segmentHash.Remove(segmentEntry.Key);

                    this.grid.DataRows.Remove(alarm.Row);
                }

                this.grid.EndInit();

                // Expects exactly one entry per item after reconciliation. This holds only when no
                // two items in one update share a key, because a repeated key adds a second row
                // and overwrites the first entry.
                DbC.Assert(this, this._segmentHash.Count == this._currentalarms.Length, "_segmentHash.Count != alarms.Length");

                // The previous current row is restored only if it still exists, and it is scrolled
                // into view only while the control is visible.
                if (preservedCurrentRow != null)
                {
                    this.grid.SelectedRows.Clear();
                    this.grid.SelectedRows.Add(preservedCurrentRow);  //must be set separately because xceed might not make it current row because selection does not change at all!
                    this.grid.CurrentRow = preservedCurrentRow;
                    if (this.Visible) preservedCurrentRow.BringIntoView();
                }
            }
            #endregion

            #region commandstate
            else if (updateEvent.ClientReference == (int)SubscriptionID.CommandState)
            {
                CommandValue commandState = updateEvent.Value as CommandValue;
                DbC.Assert(this, commandState != null, "Recieved update with wrong datatype!");
                
                // Buttons accept clicks only while the command reports ready; a ready state also
                // clears the read-only flag that DetailViewButton_Click sets.
                this.colButton.ReadOnly = !commandState.IsReady;
            }
            #endregion

            #region other values
            else
            {
                // Updates with any other client reference go to the base class, which may set
                // validationParamaterChanged.
                base.ObserverValueChanged(updateEvent, out validationParamaterChanged);
            }
            #endregion
        }
        #endregion

        protected override PrireLin.Frameworks.GUIBase.AggregationClasses.ParameterControlType GetEditControlType()
        {
            return PrireLin.Frameworks.GUIBase.AggregationClasses.ParameterControlType.GridControl;
        }
        protected override System.Windows.Forms.Control GetEditControl()
        {
            return this.grid;
        }

        protected override BrinoLin.BasicDataTypes.CoDIAValue GetCurrentValue()
        {
            // Returns a new list wrapper around the current items. Before the first update or
            // after ResetControl it returns an empty list, so callers never receive null.
            if (this._currentalarms != null && this._currentalarms.Value != null)
            {
                return new BrinoLin.BasicDataTypes.GenericListValue<Briririx.DataTypes.AlvatecAlarmsAndWarningsItem>(this._currentalarms.Value);
            }
            else
            {
                return new BrinoLin.BasicDataTypes.GenericListValue<Briririx.DataTypes.AlvatecAlarmsAndWarningsItem>(new Briririx.DataTypes.AlvatecAlarmsAndWarningsItem[] { });
            }
        }

        /// <summary>
        /// Clears the rows, the stored list and _segmentHash.
        /// </summary>
        protected override void ResetControl()
        {
            this.grid.DataRows.Clear();
            // With _segmentHash empty, the next list update treats every item as new and rebuilds
            // all rows.
            this._segmentHash.Clear();
            // The grid stays disabled until ControlStateChanged enables it again.
            this.grid.Enabled = false;

            this._currentalarms = null;
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            this.grid.Enabled = enabled;
            grid.ReadOnly = readOnly;
            // Disabled grids draw their text in the grey system colour.
            this.grid.ForeColor = enabled ? SystemColors.ControlText : SystemColors.GrayText;
        }
        #endregion

        #region Callbacks
        void DetailViewButton_Click(object sender, EventArgs e)
        {
            ExtendedDataCell detailViewButtonControl = sender as ExtendedDataCell;

            // Clicks are ignored while colButton is read-only. That is the case while the command
            // is not ready, and after a click until a ready command state arrives.
            if ((detailViewButtonControl != null) && (detailViewButtonControl.Tag != null) && !this.colButton.ReadOnly)
            {
                // Setting the column read-only before the write keeps repeated clicks from issuing
                // the command twice.
                this.colButton.ReadOnly = true;

                // The Tag holds the segment UUID set when the row was created or updated, and it is sent as
                // the command argument.
                string filename = detailViewButtonControl.Tag.ToString();
                
                // Writes an Execute command whose only argument is the UUID string.
                this.dataManager.Write(0, new PrireLin.Frameworks.GUIBase.DataPath("OpenAdmDTMCommand"),
                                new CommandValue(ECommandState.Execute, new string[] { filename }), null);
            }
        }
        #endregion


        #region Grid Stuff
        protected override void InitializeResourceManager(BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
        {
            base.InitializeResourceManager(resourceManager);

            // Column titles are localized with fallback texts; the button and icon columns have
            // empty fallback titles.
            this.colSegment.Title = resourceManager.GetString("Alvatec.Controls.Strings", "AlarmDiagnosticsList.Column.Segment.Title", "63c56553-e889-42a3-b17c-012cdc2748e0", "Segment Tag", "Column Title");
            this.colButton.Title = resourceManager.GetString("Alvatec.Controls.Strings", "AlarmDiagnosticsList.Column.Button.Title", "9590567f-1090-4ce5-be77-77da1bb334b4", "", "Column Title");
            this.colIcon.Title = resourceManager.GetString("Alvatec.Controls.Strings", "AlarmDiagnosticsList.Column.Icon.Title", "607f277c-8f4f-4ba8-acf3-9ecfdd0fa826", "", "Column Title");
            this.colDescription.Title = resourceManager.GetString("Alvatec.Controls.Strings", "AlarmDiagnosticsList.Column.Status.Title", "95b46345-0a1b-442b-b443-004ffa61e8b6", "Description", "Column Title");
            this.colPath.Title = resourceManager.GetString("Alvatec.Controls.Strings", "AlarmDiagnosticsList.Column.Path.Title", "805f1097-d1ab-4de0-aaa7-de4dd689eb27", "Path", "Column Title");
            this.colLastAlarmDate.Title = resourceManager.GetString("Alvatec.Controls.Strings", "AlarmDiagnosticsList.Column.LastAlarmDate.Title", "a200cac9-0e2b-4b83-a783-2c38bb38654e", "Last alarm Date", "Column Title");
        }

        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);

            // With AutoSize the grid grows to the height of its rows and docks to the top;
            // otherwise it fills the control.
            if (this.AutoSize)
            {
                this.grid.AutoHeight = true;
                this.grid.Dock = System.Windows.Forms.DockStyle.Top;
            }
            else
            {
                this.grid.AutoHeight = false;
                this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }
        #endregion


        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cells are linked to columns by the field names passed to Initialize, so the data-row
        /// template cells and column-manager cells must use the same names as the columns.
        /// VisibleIndex sets the on-screen order Segment, Path, Status, Description, Open,
        /// LastAlarmDate.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
            this.colPath = new Xceed.Grid.Column();
            this.colSegment = new Xceed.Grid.Column();
            this.colDescription = new Xceed.Grid.Column();
            this.colButton = new Xceed.Grid.Column();
            this.colIcon = new Xceed.Grid.Column();
            this.colLastAlarmDate = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
            this.celldataRowTemplate1column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column3 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column4 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column5 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column6 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplate1column11 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column5 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column6 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.panelControl = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.grid, true);
            this.grid.AutoSizeColumn = this.colPath;
            this.grid.AutoSizeColumnMinWidth = 50;
            this.grid.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.Fill;
            this.grid.BackColor = System.Drawing.SystemColors.Control;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.Columns.Add(this.colPath);
            this.grid.Columns.Add(this.colSegment);
            this.grid.Columns.Add(this.colDescription);
            this.grid.Columns.Add(this.colButton);
            this.grid.Columns.Add(this.colIcon);
            this.grid.Columns.Add(this.colLastAlarmDate);
            this.grid.DataRowTemplate = this.dataRowTemplate1;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.FixedColumnSplitter.Visible = false;
            this.grid.FixedHeaderRows.Add(this.groupByRow1);
            this.grid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RowSelectorPane.Visible = false;
            this.grid.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.grid.SingleClickEdit = true;
            this.grid.Size = new System.Drawing.Size(608, 342);
            this.grid.TabIndex = 0;
            // 
            // colPath
            // 
            this.colPath.VisibleIndex = 1;
            this.colPath.Width = 76;
            this.colPath.Initialize("Path", typeof(string));
            // 
            // colSegment
            // 
            this.colSegment.VisibleIndex = 0;
            this.colSegment.Width = 125;
            this.colSegment.Initialize("Segment", typeof(string));
            // 
            // colDescription
            // 
            this.colDescription.VisibleIndex = 3;
            this.colDescription.Width = 150;
            this.colDescription.Initialize("Description", typeof(string));
            // 
            // colButton
            // 
            this.colButton.CanBeGrouped = false;
            this.colButton.CanBeSorted = false;
            this.colButton.VisibleIndex = 4;
            this.colButton.Width = 75;
            this.colButton.Initialize("Open", typeof(string));
            // 
            // colIcon
            // 
            this.colIcon.VisibleIndex = 2;
            this.colIcon.Width = 32;
            this.colIcon.Initialize("Status", typeof(System.Drawing.Bitmap));
            // 
            // colLastAlarmDate
            // 
            this.colLastAlarmDate.VisibleIndex = 5;
            this.colLastAlarmDate.Width = 150;
            this.colLastAlarmDate.Initialize("LastAlarmDate", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column5);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column6);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.celldataRowTemplate1column1.Initialize("Path");
            this.celldataRowTemplate1column3.Initialize("Segment");
            this.celldataRowTemplate1column4.Initialize("Description");
            this.celldataRowTemplate1column5.CanBeCurrent = true;
            this.celldataRowTemplate1column5.Initialize("Open");
            this.celldataRowTemplate1column6.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            this.celldataRowTemplate1column6.Initialize("Status");
            this.celldataRowTemplate1column11.AccessibleName = "LastAlarmDate";
            this.celldataRowTemplate1column11.Initialize("LastAlarmDate");
            // 
            // groupByRow1
            // 
            this.groupByRow1.ShowTreeLine = true;
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column4);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column5);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column6);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.Never;
            this.cellcolumnManagerRow1column1.Initialize("Path");
            this.cellcolumnManagerRow1column3.Initialize("Segment");
            this.cellcolumnManagerRow1column4.Initialize("Description");
            this.cellcolumnManagerRow1column5.Initialize("Open");
            this.cellcolumnManagerRow1column6.Initialize("Status");
            this.cellcolumnManagerRow1column11.AccessibleName = "LastAlarmDate";
            this.cellcolumnManagerRow1column11.Initialize("LastAlarmDate");
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelControl.Controls.Add(this.grid);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(182, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(610, 344);
            this.panelControl.TabIndex = 0;
            // 
            // AlarmDiagnosticsListControl
            // 
            this.Controls.Add(this.panelControl);
            this.Name = "AlarmDiagnosticsListControl";
            this.Size = new System.Drawing.Size(792, 344);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion


        #region private classes
        /// <summary>
        /// Pairs the item last shown in a row with that row; ObserverValueChanged compares Alarm
        /// with the incoming item to decide whether the row must be rewritten.
        /// </summary>
        private class HashEntry
        {
            public readonly Briririx.DataTypes.AlvatecAlarmsAndWarningsItem Alarm;
            public readonly Xceed.Grid.DataRow Row;

            public HashEntry(Briririx.DataTypes.AlvatecAlarmsAndWarningsItem alarm, DataRow row)
            {
                this.Alarm = alarm;
                this.Row = row;
            }
        }

        /// <summary>
        /// Cell value for the last-alarm column. ToString supplies the localized display text,
        /// while every comparison uses the DateTime, so sorting follows time order even where the
        /// text would sort differently.
        /// </summary>
        private class DateTimeTableCellValue : IComparable, IComparable<DateTime>, IComparable<DateTimeTableCellValue>
        {
            #region variables
            private string stringValue;
            private DateTime dateTimeValue;
            #endregion

            #region construction
            public DateTimeTableCellValue(string stringValue, DateTime dateTimeValue)
            {
                this.stringValue = stringValue;
                this.dateTimeValue = dateTimeValue;
            }
            #endregion

            #region Object overrides
            public override string ToString()
            {
                return this.stringValue;
            }
            #endregion

            #region IComparable Members
            public int CompareTo(object other)
            {
                // Any object that is not a DateTimeTableCellValue, including null, arrives as null
                // and yields -1, so this value sorts before it.
                return this.CompareTo(other as DateTimeTableCellValue);
            }
            #endregion

            #region IComparable<DateTime> Members
            public int CompareTo(DateTime other)
            {
                return this.dateTimeValue.CompareTo(other);
            }
            #endregion

            #region IComparable<DateTimeTableCellValue> Members
            public int CompareTo(DateTimeTableCellValue other)
            {
                DateTimeTableCellValue var = other as DateTimeTableCellValue;
                if (var == null)
                {
                    return -1;
                }

                // Two cell values compare exactly as their DateTime values do.
                return this.CompareTo(var.dateTimeValue);
            }
            #endregion
        }
        #endregion

        #region private variables
        /// <summary>
        /// Maps each Port.Adm.Segment key to the item and grid row showing it, with one entry per
        /// data row in the grid.
        /// </summary>
        private readonly Dictionary<string, HashEntry> _segmentHash = new Dictionary<string, HashEntry>();
        /// <summary>
        /// Last received alarm list; null before the first list update and after ResetControl.
        /// </summary>
        private BrinoLin.BasicDataTypes.GenericListValue<Briririx.DataTypes.AlvatecAlarmsAndWarningsItem> _currentalarms; 

        private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl grid;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column3;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column4;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column5;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column5;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column6;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column6;
        private Xceed.Grid.Column colSegment;
        private Xceed.Grid.Column colIcon;
        private Xceed.Grid.Column colDescription;
        private Xceed.Grid.Column colButton;
        private Xceed.Grid.Column colPath;
        private Xceed.Grid.Column colLastAlarmDate;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column11;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelControl;
        private System.ComponentModel.IContainer components;
        #endregion


        #region SubscriptionID enum
        /// <summary>
        /// Client references for the subscriptions added in AddObserver; CommandState is matched in
        /// ObserverValueChanged.
        /// </summary>
        private enum SubscriptionID
        {
            CommandState = 0
        }
        #endregion
    }
}
