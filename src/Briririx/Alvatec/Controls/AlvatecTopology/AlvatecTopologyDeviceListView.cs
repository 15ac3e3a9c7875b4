/*
 * Shows the field devices under the topology element selected elsewhere as a read-only grid of
 * address and tag. AddObserver subscribes to the Tree and SelectedItem paths below FullDataPath,
 * and ObserverValueChanged receives both updates. Those updates fill the two shared fields: the
 * latest topology and the last field-device context. When either changes, the element for the
 * context is looked up and its child nodes are merged into the grid. Each row keeps its node's Id
 * in Tag, so later updates find, refresh or drop existing rows instead of rebuilding the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;

using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;

using Briririx.DataTypes.ALVATECTopology;

using Xceed.Grid;
using Xceed.Editors;

namespace Briririx.Alvatec.Controls.AlvatecTopology
{
	public class AlvatecTopologyDeviceListView : ParameterControlBase
	{
		/// <summary>
		/// Client references handed to AddSubscription and read back as ClientReference, telling
		/// ObserverValueChanged which of the two paths changed.
		/// </summary>
		private enum SubsciptionId
		{
			Tree = -2147483647,
			SelectedItem = -2147482647
		}

		/// <summary>
		/// Starts as Uninitialized and is replaced only by a selection whose Type is FieldDevice;
		/// the grid refreshes only while its Type is nonzero.
		/// </summary>
		private TopologyContext _context;
		/// <summary>
		/// Latest Tree value; null when the boxed value is not a TEAlvatec or after ResetControl,
		/// in which case the lookup yields no element and the grid is emptied.
		/// </summary>
		private TEAlvatec _alvatecTopology;

		private AdvancedPanel panelControl;
		private ExtendedGridControl deviceGrid;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private ExtendedDataRow dataRowTemplate1;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private ExtendedDataCell celldataRowTemplate1column1;
		private ColumnManagerCell cellcolumnManagerRow1column2;
		private ExtendedDataCell celldataRowTemplate1column2;
		private Column columnAddress;
		private Column columnTag;
		private System.ComponentModel.IContainer components;


		public AlvatecTopologyDeviceListView()
		{
			_context = TopologyContext.Uninitialized;

			// The grid license key is assigned before InitializeComponent constructs the grid.
			Xceed.Grid.Licenser.LicenseKey = PrireLin.Components.GUI.Xceed.Licenses.GetLicense(typeof(Xceed.Grid.Licenser));

			InitializeComponent();

			// The inner grid, not this control, receives focus and keys, so its events are routed
			// to OnControlEnter, OnControlLeave and OnControlKeyDown.
			deviceGrid.GotFocus += new EventHandler(OnControlEnter);
			deviceGrid.LostFocus += new EventHandler(OnControlLeave);
			deviceGrid.KeyDown += new KeyEventHandler(OnControlKeyDown);
		}

		protected override void InitializeResourceManager(IResourceManager resourceManager_)
		{
			base.InitializeResourceManager(resourceManager_);

			columnAddress.Title = resourceManager_.GetString("Alvatec.Controls.Strings", "AlvatecTopologyDeviceListView.ColumnAddress.Title", "c3ba9aeb-f270-4a12-919d-45819d7dba35", "Address", "Title of the Address column of the AlvatecTopologyDeviceListView", new object[0]);
			columnTag.Title = resourceManager_.GetString("Alvatec.Controls.Strings", "AlvatecTopologyDeviceListView.ColumnTag.Title", "77184cce-6519-4a9f-98c2-6534334b8d70", "Tag", "Title of the Tag column of the AlvatecTopologyDeviceListView", new object[0]);
		}

		protected override void AddObserver(Observer parameterObserver_)
		{
			base.AddObserver(parameterObserver_);

			parameterObserver_.Clear();
			// Both paths are relative to this control's FullDataPath.
			parameterObserver_.AddSubscription(((int)SubsciptionId.Tree), FullDataPath.Append(new DataPath("Tree")));
			parameterObserver_.AddSubscription(((int)SubsciptionId.SelectedItem), FullDataPath.Append(new DataPath("SelectedItem")));
		}

		protected override void ObserverValueChanged(BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
		{
			// Set by either case below and gates the grid refresh after the switch.
			bool treeUpdated = false;

			validationParamaterChanged = false;

			switch (updateEvent.ClientReference)
			{
				case (int)SubsciptionId.Tree:
					_alvatecTopology = updateEvent.Value.BoxedValue as TEAlvatec;
					treeUpdated = true;
					break;

				case (int)SubsciptionId.SelectedItem:
					// An empty string is ignored. Any other string is parsed, and a context whose
					// Type is not FieldDevice also leaves the previous context and the grid
					// untouched.
					string context = updateEvent.Value.BoxedValue as string;
					if (context != string.Empty)
					{
						TopologyContext selectedContext = new TopologyContext(context);

						if (selectedContext.Type == TopologyContext.ContextType.FieldDevice)
						{
							_context = selectedContext;
							treeUpdated = true;
						}
					}
					break;

				default:
					// treeUpdated stays false here, so the grid is not touched.
					BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "Unexpected ClientReference", null);
					break;
			}

			// A Tree update that arrives while _context.Type is 0 only stores the topology; the
			// grid is first filled when a field-device selection arrives.
			if (treeUpdated && _context.Type != 0)	// default none
			{
				TopologyElement modulElement = _alvatecTopology != null ? _alvatecTopology.Get(_context) : null;

				// with the element of the selected context we can fill our table
				if (modulElement != null)
				{
					// we don't have to show an empty device list
					if (modulElement.HasChildElements)
					{
						// The children are merged into the existing rows rather than replacing
						// them, which keeps the rows that still exist.
						TENode[] nodes = modulElement.ChildElements as TENode[];
						UpdateGridRows(nodes);
					}
					else
					{
						deviceGrid.DataRows.Clear();
					}
				}
				else
				{
					deviceGrid.DataRows.Clear();
				}
			}
		}

		protected override Control GetEditControl()
		{
			return deviceGrid;
		}

		protected override ParameterControlType GetEditControlType()
		{
			return ParameterControlType.ListBox;
		}

		protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
		{
			// there is nothing to validate
			isValid = true;
			isDataTypeCompliant = true;
		}

		/// <summary>
		/// Clears both the rows and the two shared fields, so the next refresh needs a new Tree
		/// value and a new field-device selection.
		/// </summary>
		protected override void ResetControl()
		{
			deviceGrid.DataRows.Clear();
			_context = TopologyContext.Uninitialized;
			_alvatecTopology = null;
		}

		protected override void ControlStateChanged(bool enabled, bool readOnly)
		{
			deviceGrid.Enabled = enabled;
			deviceGrid.ReadOnly = readOnly;
		}

		/// <summary>
		/// Get and set method of the property <c>Value</c>.
		/// </summary>
		/// <value>An object, which content depends on the datatype.</value>
		public override object Value
		{
			get
			{
				return base.Value;
			}

			set
			{
				// for a live list box a value can not be set
				BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "NotImplemented", null);
				base.Value = value;
			}
		}

		/// <summary>
		/// The cell keys match the field names given to the columns in InitializeComponent.
		/// </summary>
		private void UpdateGridRow(TENode node, DataRow row)
		{
			row.Cells["DeviceAddress"].Value = node.Address;
			row.Cells["DeviceTag"].Value = node.Tag;
		}

		/// <summary>
		/// Tag stores the node Id, which RemoveObsoleteGridRows and GetDataRowByDeviceId cast back
		/// to Guid to match rows with nodes. EndEdit commits the row that AddNew opened.
		/// </summary>
		private void AddNewGridRow(TENode node)
		{
			// Insert a new row.
			DataRow newRow = deviceGrid.DataRows.AddNew();
			// Associate the business object with the row.
			newRow.Tag = node.Id;

			UpdateGridRow(node, newRow);

			newRow.EndEdit();
		}

		/// <summary>
		/// Rows are collected first and removed in a second loop, so DataRows is not changed while
		/// it is being enumerated.
		/// </summary>
		private void RemoveObsoleteGridRows(TENode[] nodes)
		{
			// Collect all rows existing in the gridcontrol
			// but not in the nodes
			System.Collections.ArrayList collRemove = new System.Collections.ArrayList();

			foreach (DataRow row in deviceGrid.DataRows)
			{
				// Every row gets a Guid Tag in AddNewGridRow, which this cast relies on.
				Guid eleId = (Guid)row.Tag;
				TENode node = GetNodeByDeviceId(nodes, eleId);
				if (node == null)
					collRemove.Add(row);
			}

			// remove all obsolete rows
			foreach (DataRow removeRow in collRemove)
			{
				deviceGrid.DataRows.Remove(removeRow);
			}
		}

		/// <summary>
		/// Example: the grid holds rows for ids A and B and the nodes are B and C. A is removed,
		/// B's cells are rewritten in place and a row for C is added. Sorting by address is left to
		/// the column's ascending sort.
		/// </summary>
		private void UpdateGridRows(TENode[] nodes)
		{
			deviceGrid.SuspendLayout();

			RemoveObsoleteGridRows(nodes);

			foreach (TENode node in nodes)
			{
				DataRow currentRow = GetDataRowByDeviceId(node.Id);
				if (currentRow != null)
				{
					// update existing row
					UpdateGridRow(node, currentRow);
				}
				else
				{
					// create new row
					AddNewGridRow(node);
				}
			}

			deviceGrid.ResumeLayout();
		}


		/// <summary>
		/// Linear scan. Called once per row by RemoveObsoleteGridRows, so that pass costs rows
		/// times nodes comparisons.
		/// </summary>
		private TENode GetNodeByDeviceId(TENode[] nodes, Guid id)
		{
			foreach (TENode node in nodes)
			{
				if (node.Id == id)
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Linear scan matching the Guid stored in each row's Tag; null means the node needs a new
		/// row.
		/// </summary>
		private DataRow GetDataRowByDeviceId(Guid id)
		{
			foreach (DataRow row in this.deviceGrid.DataRows)
			{
				if ((Guid)row.Tag == id)
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// With AutoSize on, the grid takes the height of its rows and both it and the panel dock
		/// to the top; otherwise both fill the available space.
		/// </summary>
		protected override void OnAutoSizeChanged(EventArgs e)
		{
			base.OnAutoSizeChanged(e);
	
			if (this.AutoSize == true)
			{
				deviceGrid.AutoHeight = true;

				deviceGrid.Dock = DockStyle.Top;
				this.panelControl.Dock = DockStyle.Top;
			}
			else
			{
				deviceGrid.AutoHeight = false;
	
				deviceGrid.Dock = DockStyle.Fill;
				this.panelControl.Dock = DockStyle.Fill;
			}
		}

		/// <summary>
		/// Clean up resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.deviceGrid = new ExtendedGridControl();
			this.columnTag = new Column();
			this.columnAddress = new Column();
			this.dataRowTemplate1 = new ExtendedDataRow();
			this.celldataRowTemplate1column1 = new ExtendedDataCell();
			this.celldataRowTemplate1column2 = new ExtendedDataCell();
			this.groupByRow1 = new GroupByRow();
			this.columnManagerRow1 = new ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new ColumnManagerCell();
			this.cellcolumnManagerRow1column2 = new ColumnManagerCell();
			this.panelControl = new AdvancedPanel();
			((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// deviceGrid
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.deviceGrid, true);
			this.deviceGrid.AllowCellNavigation = false;
			this.deviceGrid.AutoSizeColumn = this.columnTag;
			this.deviceGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.deviceGrid.Columns.Add(this.columnAddress);
			this.deviceGrid.Columns.Add(this.columnTag);
			this.deviceGrid.DataRowTemplate = this.dataRowTemplate1;
			this.deviceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceGrid.FixedColumnSplitter.Visible = false;
			this.deviceGrid.FixedHeaderRows.Add(this.groupByRow1);
			this.deviceGrid.FixedHeaderRows.Add(this.columnManagerRow1);
			this.deviceGrid.Location = new System.Drawing.Point(0, 0);
			this.deviceGrid.Name = "deviceGrid";
			this.deviceGrid.RowSelectorPane.Visible = false;
			this.deviceGrid.Size = new System.Drawing.Size(368, 286);
			this.deviceGrid.SortedColumns.AddRange(new Xceed.Grid.Column[] {
				this.columnAddress});
			this.deviceGrid.TabIndex = 0;
			// 
			// columnTag
			// 
			this.columnTag.ReadOnly = true;
			this.columnTag.VisibleIndex = 1;
			this.columnTag.Width = 268;
			this.columnTag.Initialize("DeviceTag", typeof(string));
			// 
			// columnAddress
			// 
			this.columnAddress.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
			this.columnAddress.ReadOnly = true;
			this.columnAddress.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.columnAddress.VisibleIndex = 0;
			this.columnAddress.Initialize("DeviceAddress", typeof(byte));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
			this.celldataRowTemplate1column1.Initialize("DeviceAddress");
			this.celldataRowTemplate1column2.Initialize("DeviceTag");
			// 
			// groupByRow1
			// 
			this.groupByRow1.Visible = false;
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.AllowColumnResize = true;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
			this.cellcolumnManagerRow1column1.Visible = true;
			this.cellcolumnManagerRow1column1.Initialize("DeviceAddress");
			this.cellcolumnManagerRow1column2.Initialize("DeviceTag");
			// 
			// panelControl
			// 
			this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelControl.Controls.Add(this.deviceGrid);
			this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl.Location = new System.Drawing.Point(182, 0);
			this.panelControl.Name = "panelControl";
			this.panelControl.Size = new System.Drawing.Size(370, 288);
			this.panelControl.TabIndex = 0;
			// 
			// AlvatecTopologyDeviceListView
			// 
			this.Controls.Add(this.panelControl);
			this.Name = "AlvatecTopologyDeviceListView";
			this.Size = new System.Drawing.Size(552, 288);
			((System.ComponentModel.ISupportInitialize)(this.deviceGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
