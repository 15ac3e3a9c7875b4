/*
 * A WinForms user control that shows a navigation tree with a system root node, one child per
 * shown segment (all four, or only the one in FixedSegmentNumber) and device nodes under each
 * segment. Observers registered with the data manager supply system, segment and node-list data.
 * Node-list updates add, refresh and remove device nodes. A selection change, whether made by the
 * user or requested in code, ends in PerformSwitch. PerformSwitch raises DeviceLevelChanged when
 * the level changes and publishes a DataPath for the selected segment or device list entry. The
 * session controller must be initialized first, because PerformSwitch needs sessionManager.
 * Segment switch requests made while the tree or the target node is disabled are cached and
 * replayed once it becomes enabled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Components.GUI.NativeControls.BaseControls;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using Briririx.DataTypes;

namespace Briririx.Adm.Controls.DeviceNavigation
{
	/// <summary>
	/// Specialized NodeTreeview2 class implementing a treeview for displaying content of the 
	/// short node list.
	/// </summary>
	public partial class DeviceNavigationTreeviewOffline : ContainerUserControl, IManagedDataComponent, IDataPathProvider, IManagedSessionController, IManageableControl
	{
		/// <summary>
		/// Sort modes for device nodes. contextMenuSortItem_Click casts the clicked menu item's
		/// position to this enum, so the order must match the menu: position 0 ("Automatic") is
		/// Configured, 1 is Address and 2 is Tag.
		/// </summary>
		private enum DeviceNodeSortBy
		{
			Configured = 0,
			Address,
			Tag
		}
		/// <summary>
		/// Base for the objects stored in each tree node's Tag. By default it reports
		/// DeviceLevel.Undefined and UndefinedSegmentIndex.
		/// </summary>
		protected abstract class NodeDataBase
		{
			/// <summary>
			/// Uses -2 so that "no segment" stays distinct from -1, which SysmentNodeData returns
			/// for the system node.
			/// </summary>
			public const int UndefinedSegmentIndex = -2;
			public virtual DeviceLevel DeviceLevel
			{
				get
				{
					return DeviceLevel.Undefined;
				}
			}
			public virtual int SegmentIndex
			{
				get
				{
					return UndefinedSegmentIndex;
				}
			}
		}
		/// <summary>
		/// Node data for the system node and the segment nodes. It holds a diagnostic state and a
		/// segment state, and redraws the assigned node's Enabled flag, icon and accessible
		/// description whenever either state changes.
		/// </summary>
		protected class SysmentNodeData : DeviceNavigationTreeviewOffline.NodeDataBase
		{
			/// <summary>
			/// Raised with the assigned node as sender whenever the diagnostic state enters or
			/// leaves Failure, because that flips a segment's DeviceLevel between Segment and
			/// DisabledSegment.
			/// </summary>
			public event EventHandler NodeDeviceLevelChanged;

			private Node assignedNode;
			private DeviceLevel deviceLevel = DeviceLevel.Undefined;
			private UIModeController.SegmentState extendedState;
			private int diagnosticState;
			private Hashtable statusIcons;

			public SysmentNodeData(Node assignedNode, DeviceLevel deviceLevel, Hashtable statusIcons)
			{
				DbC.RequireParameterNotNull(this, assignedNode);
				DbC.Require(this, deviceLevel == DeviceLevel.System || deviceLevel == DeviceLevel.Segment, "Invalid DeviceLevel for the type of node data object!");
				this.assignedNode = assignedNode;
				// The data object registers itself as the node's Tag, so the node can be resolved
				// to its data without any separate lookup.
				this.assignedNode.Tag = this;
				this.deviceLevel = deviceLevel;
				this.statusIcons = statusIcons;
			}
			public override DeviceLevel DeviceLevel
			{
				get
				{
					// Only a segment in Failure reports DisabledSegment; the system node keeps
					// DeviceLevel.System whatever its diagnostic state.
					if (this.deviceLevel == DeviceLevel.Segment && this.diagnosticState == (int)ExtendedNamurStatus.Failure)
						return DeviceLevel.DisabledSegment;

					return this.deviceLevel;
				}
			}
			public override int SegmentIndex
			{
				get
				{
					// The system node reports -1. A segment uses its position under the system
					// node, which equals its segment observer index because
					// InitializeTreeNodesInternal adds the segment nodes in observer order.
					if (this.deviceLevel == DeviceLevel.System)
						return -1;

					return this.assignedNode.Index;
				}
			}
			/// <summary>
			/// Does nothing when the state is unchanged. Example: going from 0 to Failure, or from
			/// Failure back to 0, raises NodeDeviceLevelChanged; going from 0 to another
			/// non-Failure value only redraws the node.
			/// </summary>
			public void SetDiagnosticState(int newDiagnosticState)
			{
				if (newDiagnosticState != this.diagnosticState)
				{

					ExtendedNamurStatus oldDiagnosticState = (ExtendedNamurStatus)this.diagnosticState;
					ExtendedNamurStatus latestDiagnosticState = (ExtendedNamurStatus)newDiagnosticState;

					bool triggerEvent = false;
					if (oldDiagnosticState == ExtendedNamurStatus.Failure || latestDiagnosticState == ExtendedNamurStatus.Failure)
						triggerEvent = true;

					// The field is stored before the node is redrawn and the event is raised, so
					// UpdateNode and any handler reading DeviceLevel both see the new state.
					this.diagnosticState = newDiagnosticState;

					this.UpdateNode();

					if (triggerEvent)
						if (this.NodeDeviceLevelChanged != null)
							this.NodeDeviceLevelChanged(this.assignedNode, EventArgs.Empty);
				}
			}
			public void SetSegmentState(UIModeController.SegmentState segmentState)
			{
				if (segmentState != this.extendedState)
				{
					this.extendedState = segmentState;

					this.UpdateNode();
				}
			}
			private void UpdateNode()
			{
				// Disabled is compared for equality, while Blocked is tested as a flag, so any
				// state that includes the Blocked bit disables the node.
				if ((this.extendedState == UIModeController.SegmentState.Disabled) || ((this.extendedState & UIModeController.SegmentState.Blocked) == UIModeController.SegmentState.Blocked))
				{
					this.assignedNode.Enabled = false;
				}
				else
				{
					this.assignedNode.Enabled = true;
				}

				// statusIcons is null unless a subclass fills it in InitializeStatusIcons; in that
				// case only Enabled and the description are updated.
				if (this.statusIcons != null)
				{
					// Locked and LockedOwner are matched by equality and looked up by string key.
					// Every other state, including combined flag values, shows the icon keyed by
					// the diagnostic state integer; a missing key yields a null image.
					if (this.extendedState == UIModeController.SegmentState.Locked)
					{
						this.assignedNode.Image = (this.statusIcons["Locked"] as Image);
					}
					else
					{
						if (this.extendedState == UIModeController.SegmentState.LockedOwner)
						{
							this.assignedNode.Image = (this.statusIcons["LockedOwner"] as Image);
						}
						else
						{
							this.assignedNode.Image = (this.statusIcons[this.diagnosticState] as Image);
						}
					}
				}
				this.assignedNode.AccessibleDescription = string.Format("DiagnosticState={0};SegmentState={1}", this.diagnosticState.ToString(), this.extendedState.ToString());
			}
		}
		/// <summary>
		/// Node data for one device entry of a segment's short node list. Text, icon and accessible
		/// description are derived from the raw list item, and Touched supports the mark-and-sweep
		/// pass in NodeObserver_Update.
		/// </summary>
		protected class DeviceNodeData : DeviceNavigationTreeviewOffline.NodeDataBase
		{
			private Node assignedNode;
			private NodesShortListItem rawData;
			/// <summary>
			/// Set by every RawData assignment and cleared by NodeObserver_Update. An entry still
			/// clear after an update pass was not in the new list and gets removed.
			/// </summary>
			private bool touched;
			private Hashtable statusIcons;
			private string fieldDeviceString;
			public DeviceNodeData(Node assignedNode, NodesShortListItem rawData, string fieldDeviceString, Hashtable statusIcons)
			{
				DbC.RequireParameterNotNull(this, assignedNode);
				DbC.RequireParameterNotNull(this, rawData);
				this.assignedNode = assignedNode;
				this.assignedNode.Tag = this;
				this.statusIcons = statusIcons;
				this.fieldDeviceString = fieldDeviceString;
				// Assigned through the property so the node text and icon are set immediately and
				// the new entry counts as touched in the update pass that created it.
				this.RawData = rawData;
			}
			public Node AssignedNode
			{
				get
				{
					return this.assignedNode;
				}
			}
			public byte Address
			{
				get
				{
					return this.rawData.ADDRESS;
				}
			}
			public string Tag
			{
				get
				{
					return this.rawData.TAG;
				}
			}
			public int Index
			{
				get
				{
					return this.rawData.INDEX;
				}
			}
			public bool Configured
			{
				get
				{
					return this.rawData.STATUS.ConfiguredNodeAddressSet;
				}
			}
			public bool Touched
			{
				get
				{
					return this.touched;
				}
				set
				{
					this.touched = value;
				}
			}
			public NodesShortListItem RawData
			{
				get
				{
					return this.rawData;
				}
				set
				{
					// The node is redrawn from the new item before the item is stored.
					this.SetRawData(value);
					this.rawData = value;
					this.touched = true;
				}
			}
			public override DeviceLevel DeviceLevel
			{
				get
				{
					// The configured-address flag in the item's STATUS decides between
					// ConfiguredNode and UnconfiguredNode, and so which node list PerformSwitch
					// addresses.
					if (this.Configured)
					{
						return DeviceLevel.ConfiguredNode;
					}
					return DeviceLevel.UnconfiguredNode;
				}
			}
			public override int SegmentIndex
			{
				get
				{
					// Device nodes sit directly under a segment node, so the parent's position is
					// the segment index.
					return this.assignedNode.ParentItem.Index;
				}
			}
			private void SetRawData(NodesShortListItem newData)
			{
				// Example: TAG "TT1" with ADDRESS 17 gives "TT1 (17)". An empty or null TAG gives
				// the field-device word followed by the address, by default "Field Device 17".
				if (newData.TAG != null && newData.TAG.Length > 0)
				{
					this.assignedNode.Text = string.Format("{0} ({1})", newData.TAG, newData.ADDRESS);
				}
				else
				{
					this.assignedNode.Text = string.Format("{0} {1}", this.fieldDeviceString, newData.ADDRESS);
				}
				this.assignedNode.AccessibleDescription = "DiagnosticState=" + newData.DiagState.ToString();
				if (this.statusIcons != null)
				{
					this.assignedNode.Image = (this.statusIcons[newData.DiagState] as Image);
				}
			}
			/// <summary>
			/// Detaches the node from its collection and breaks the node/data link. After this call
			/// AssignedNode is null and the object must not be used again.
			/// </summary>
			public void Remove()
			{
				if (this.assignedNode.ContainingCollection != null)
				{
					this.assignedNode.ContainingCollection.Remove(this.assignedNode);
				}
				this.assignedNode.Tag = null;
				this.assignedNode = null;
				this.rawData = null;
			}
		}
		/// <summary>
		/// Orders device nodes under a segment. Each segment node's item collection gets its own
		/// instance, and contextMenuSortItem_Click changes SortBy on all of them.
		/// </summary>
		private class DeviceNodeComparer : IComparer
		{
			private DeviceNodeSortBy sortBy;
			public DeviceNodeSortBy SortBy
			{
				get
				{
					return this.sortBy;
				}
				set
				{
					this.sortBy = value;
				}
			}
			public int Compare(object x, object y)
			{
				DbC.Require(this, x is Node && y is Node, "Can only compare nodes!");
				// Tag sorting, and any node without data, skips straight to the text comparison at
				// the end.
				if ((x as Node).Tag != null && (y as Node).Tag != null && this.sortBy != DeviceNodeSortBy.Tag)
				{
					DeviceNavigationTreeviewOffline.DeviceNodeData dataX = (x as Node).Tag as DeviceNavigationTreeviewOffline.DeviceNodeData;
					DeviceNavigationTreeviewOffline.DeviceNodeData dataY = (y as Node).Tag as DeviceNavigationTreeviewOffline.DeviceNodeData;
					int result = 0;
					if (this.sortBy == DeviceNodeSortBy.Address)
					{
						// Both byte addresses are promoted to int, so the difference cannot
						// overflow. Example: 5 - 20 = -15 puts address 5 first.
						result = dataX.Address - dataY.Address;
					}
					else
					{
						if (this.sortBy == DeviceNodeSortBy.Configured)
						{
							// Configured nodes come before unconfigured ones; within the same
							// group, nodes are ordered by address.
							if (dataX.Configured != dataY.Configured)
							{
								if (dataX.Configured)
								{
									result = -1;
								}
								else
								{
									result = 1;
								}
							}
							else
							{
								result = dataX.Address - dataY.Address;
							}
						}
						else
						{
							DbC.Fail(this, "Unknown sort option in DeviceNavigationTreeview!", null);
						}
					}
					// A tie, for example two nodes with the same address, falls through to the
					// text comparison.
					if (result != 0)
					{
						return result;
					}
				}
				// Case-sensitive comparison under the current culture. In Tag mode the node text
				// begins with the tag, so nodes without a tag sort by the field-device text
				// instead.
				return string.Compare((x as Node).Text, (y as Node).Text, false, CultureInfo.CurrentCulture);
			}
		}
		/// <summary>
		/// Client references passed with AddSubscription and matched against
		/// SubscriptionData.ClientReference in the update handlers.
		/// </summary>
		private enum SubscriptionId
		{
			SystemTag,
			DeviceName,
			SegmentEnabled,
			SegmentTag,
			NodesList
		}
		private IContainer components;
		private SmartTreeView treeViewNavigation;
		private ContextMenu contextmenuSortBy;
		private MenuItem menuitemSortConfigured;
		private MenuItem menuitemSortAutomatic;
		private MenuItem menuitemSortTag;
		protected IDataManager dataManager;
		protected IInteractionManager interactionManager;
		protected IInformationManager informationManager;
		protected IResourceManager resourceManager;
		protected ISessionManager sessionManager;
		private DataPathProvider dataPathProviderImpl;
		private Observer systemObserver;
		private ObserverCollection segmentObservers;
		private ObserverCollection nodeObservers;
		/// <summary>
		/// Indexed by [segment observer index, position in the segment's short node list].
		/// InitializeObservers allocates 64 positions per segment.
		/// </summary>
		private DeviceNavigationTreeviewOffline.DeviceNodeData[,] nodeData;
		protected Hashtable statusIcons;
		private string systemTag;
		private string deviceName;
		private string fieldDeviceString;
		private string segmentString;
		/// <summary>
		/// The tree or node whose EnabledChanged event is hooked to replay a cached segment
		/// request. Null when no request is pending.
		/// </summary>
		private Component cachedSegmentIndexRequestInitiator;
		/// <summary>
		/// Segment index waiting to be switched to; UndefinedSegmentIndex means no request is
		/// pending.
		/// </summary>
		private int cachedSegmentIndexRequest = -2;
		/// <summary>
		/// Indexed by segment index; UpdateSegmentState shows a segment as Off when its entry is
		/// false.
		/// </summary>
		private bool[] segmentEnabled = new bool[4];
		/// <summary>
		/// -1 shows all four segments; a value of 0 or more shows only that segment number.
		/// </summary>
		private sbyte fixedSegmentNumber = -1;
		/// <summary>
		/// The node the last PerformSwitch acted on. PerformSwitch compares it with the selected
		/// item to detect a real change, and a refused switch restores it.
		/// </summary>
		protected Node currentNode;
		/// <summary>
		/// Forces the next PerformSwitch to raise DeviceLevelChanged even if the level it computes
		/// equals the current node's.
		/// </summary>
		private bool triggerDeviceLevelChangedEvent;
		/// <summary>
		/// Must be set before IManagedDataComponent.Initialize, because InitializeObservers reads
		/// it once to decide which segments get observers and nodes.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public sbyte FixedSegmentNumber
		{
			get
			{
				return this.fixedSegmentNumber;
			}
			set
			{
				DbC.Assert(this, this.dataManager == null, "Assigning a fixed segment number after the treeview is initialized is possible!", null);
				this.fixedSegmentNumber = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected SmartTreeView TreeViewNavigation
		{
			get
			{
				return this.treeViewNavigation;
			}
		}
		protected ObserverCollection SegmentObservers
		{
			get
			{
				return this.segmentObservers;
			}
		}
		/// <summary>
		/// Relies on InitializeTreeNodesInternal having added the system node as the tree's first
		/// item.
		/// </summary>
		protected Node SystemNode
		{
			get
			{
				return this.treeViewNavigation.Items[0] as Node;
			}
		}
		protected SmartItemCollection SegmentNodes
		{
			get
			{
				return this.treeViewNavigation.Items[0].Items;
			}
		}
		public event DeviceLevelChangedEventHandler DeviceLevelChanged;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout. The tree starts disabled until InitializeControl enables it. Menu items
		/// are added in DeviceNodeSortBy order, and the item held in menuitemSortAutomatic is
		/// labelled "Address".
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.treeViewNavigation = new SmartTreeView(this.components);
			this.contextmenuSortBy = new ContextMenu();
			this.menuitemSortConfigured = new MenuItem();
			this.menuitemSortAutomatic = new MenuItem();
			this.menuitemSortTag = new MenuItem();
			((ISupportInitialize)this.treeViewNavigation).BeginInit();
			base.SuspendLayout();
			this.treeViewNavigation.Dock = DockStyle.Fill;
			this.treeViewNavigation.Enabled = false;
			this.treeViewNavigation.Location = new Point(0, 0);
			this.treeViewNavigation.Margin = new Padding(0);
			this.treeViewNavigation.Name = "treeViewNavigation";
			this.treeViewNavigation.Size = new Size(150, 70);
			this.treeViewNavigation.TabIndex = 0;
			this.treeViewNavigation.Text = "treeViewNavigation";
			this.treeViewNavigation.MouseDown += new MouseEventHandler(this.treeViewNavigation_MouseDown);
			this.treeViewNavigation.SelectedItemChanged += new EventHandler(this.TreeViewNavigation_SelectedItemChanged);
			this.contextmenuSortBy.MenuItems.AddRange(new MenuItem[]
			{
				this.menuitemSortConfigured,
				this.menuitemSortAutomatic,
				this.menuitemSortTag
			});
			this.menuitemSortConfigured.Checked = true;
			this.menuitemSortConfigured.Index = 0;
			this.menuitemSortConfigured.RadioCheck = true;
			this.menuitemSortConfigured.Text = "Automatic";
			this.menuitemSortConfigured.Click += new EventHandler(this.contextMenuSortItem_Click);
			this.menuitemSortAutomatic.Index = 1;
			this.menuitemSortAutomatic.RadioCheck = true;
			this.menuitemSortAutomatic.Text = "Address";
			this.menuitemSortAutomatic.Click += new EventHandler(this.contextMenuSortItem_Click);
			this.menuitemSortTag.Index = 2;
			this.menuitemSortTag.RadioCheck = true;
			this.menuitemSortTag.Text = "Tag";
			this.menuitemSortTag.Click += new EventHandler(this.contextMenuSortItem_Click);
			base.Controls.Add(this.treeViewNavigation);
			base.Name = "DeviceNavigationTreeviewOffline";
			base.Size = new Size(150, 70);
			((ISupportInitialize)this.treeViewNavigation).EndInit();
			base.ResumeLayout(false);
		}
		/// <summary>
		/// The SmartUI license key is set before InitializeComponent creates the tree. The
		/// Windows98 style is used when visual styles are off, and the borders take the background
		/// color.
		/// </summary>
		public DeviceNavigationTreeviewOffline()
		{
			Licenser.LicenseKey = PrireLin.Components.GUI.Xceed.Licenses.GetLicense(typeof(Licenser));
			this.InitializeComponent();
			if (!Application.RenderWithVisualStyles)
			{
				this.treeViewNavigation.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Windows98;
			}
			Xceed.SmartUI.SingleLineBorders singleLineBorders = new Xceed.SmartUI.SingleLineBorders();
			singleLineBorders.Color = this.treeViewNavigation.BackColor;
			this.treeViewNavigation.Items.Borders = singleLineBorders;
			this.dataPathProviderImpl = new DataPathProvider(this);
		}
		/// <summary>
		/// Each segment observer's Tag stores its segment number, which links an observer index to
		/// a segment number. Example: FixedSegmentNumber 2 gives a single observer tagged 2, so
		/// index 0 maps to number 2, the data paths use Segment[2] and the node reads "Segment 3".
		/// </summary>
		private void InitializeObservers()
		{
			int[] showSegments;
			if (this.fixedSegmentNumber >= 0)
			{
				showSegments = new int[]
				{
					this.fixedSegmentNumber
				};
			}
			else
			{
				showSegments = new int[]
				{
					0,
					1,
					2,
					3
				};
			}
			this.systemObserver = new Observer(this);
			this.segmentObservers = new ObserverCollection(this, showSegments.Length);
			for (int i = 0; i < this.segmentObservers.Count; i++)
			{
				this.segmentObservers[i].Tag = showSegments[i];
			}
			this.InitializeSystemObserver(this.systemObserver);
			this.InitializeSegmentObserver(this.segmentObservers);
			this.nodeObservers = new ObserverCollection(this, this.segmentObservers.Count);
			// Short node list positions must stay below 64, the size of this array's second
			// dimension.
			this.nodeData = new DeviceNavigationTreeviewOffline.DeviceNodeData[this.segmentObservers.Count, 64];
			for (int j = 0; j < this.segmentObservers.Count; j++)
			{
				this.nodeObservers[j].Update += new ObserverUpdateEventHandler(this.NodeObserver_Update);
				int segmentNumber = this.SegmentIndexToNumber(j);
				// Data paths use the segment number, while nodeObservers and nodeData use the
				// segment index.
				this.nodeObservers[j].AddSubscription((int)SubscriptionId.NodesList, new DataPath(string.Format("Segment[{0}].Nodes.NODES_SHORT_LIST", segmentNumber)));
			}
			this.nodeObservers.Enable();
		}
		/// <summary>
		/// Virtual, so subclasses can replace or extend the system subscriptions. The observer is
		/// only registered with the data manager later, in InitializeControl.
		/// </summary>
		protected virtual void InitializeSystemObserver(Observer systemObserver)
		{
			systemObserver.Update += new ObserverUpdateEventHandler(this.SystemObserver_Update);
			systemObserver.AddSubscription((int)SubscriptionId.SystemTag, new DataPath("General.Tag"));
			systemObserver.AddSubscription((int)SubscriptionId.DeviceName, new DataPath("DeviceTypeInformation.DeviceName"));
			systemObserver.Enabled = true;
		}
		/// <summary>
		/// Subscribes each segment's enable flag and tag under its segment number; updates go to
		/// SegmentObserver_Update.
		/// </summary>
		protected virtual void InitializeSegmentObserver(ObserverCollection segmentObservers)
		{
			for (int i = 0; i < segmentObservers.Count; i++)
			{
				segmentObservers[i].Update += new ObserverUpdateEventHandler(this.SegmentObserver_Update);
				int segmentNumber = this.SegmentIndexToNumber(i);
				segmentObservers[i].AddSubscription((int)SubscriptionId.SegmentEnabled, new DataPath(string.Format("Segment[{0}].General.C_H1_ENABLE", segmentNumber)));
				segmentObservers[i].AddSubscription((int)SubscriptionId.SegmentTag, new DataPath(string.Format("Segment[{0}].General.Tag", segmentNumber)));
			}
			segmentObservers.Enable();
		}
		private void InitializeControl()
		{
			// The strings are loaded before any node is created, because every DeviceNodeData
			// keeps the field-device string it was given.
			this.fieldDeviceString = this.resourceManager.GetString("Adm2Controls.Strings", "DeviceNavigation.FieldDeviceIdentifier", "2eb8072e-8e29-4f23-95b7-ab421c1b762b", "Field Device", "Text used in field device enumerations like in DeviceNavigation treeview (e.g. Field Device 1, Field Device 2, ...)", new object[0]);
			this.segmentString = this.resourceManager.GetString("Adm2Controls.Strings", "DeviceNavigation.SegmentIdentifier", "cc0682f5-5bca-476b-b60a-155384cdc948", "Segment", "Text used in segment enumerations like in DeviceNavigation expando (e.g. Segment 1, Segment 2, ...)", new object[0]);
			// Runs before the nodes are built, because each SysmentNodeData keeps the statusIcons
			// reference it receives at creation.
			this.InitializeStatusIcons();
			// The built-in system and segment nodes must exist before the observers publish and
			// before InitializeTreeNodes, because their handlers read SystemNode and SegmentNodes.
			this.InitializeTreeNodesInternal();
			// Observers are registered only after the tree nodes exist and before the tree is
			// enabled.
			this.dataManager.AddObserver(this.systemObserver);
			this.dataManager.AddObserver(this.segmentObservers);
			this.dataManager.AddObserver(this.nodeObservers);
			this.treeViewNavigation.Enabled = true;
			this.InitializeTreeNodes();
			// The default of -1 selects the system node. Only an override returning
			// UndefinedSegmentIndex skips the initial switch.
			if (this.GetInitiallySelectedSegmentIndex() != NodeDataBase.UndefinedSegmentIndex)
			{
				this.PerformExternalSwitch(this.GetInitiallySelectedSegmentIndex());
			}
		}
		protected virtual void InitializeStatusIcons()
		{
		}
		/// <summary>
		/// The segment node text is one-based ("Segment 1" for number 0). Only segment nodes get a
		/// device comparer and forward their device-level changes to
		/// TreeViewNavigation_NodeDeviceLevelChanged.
		/// </summary>
		private void InitializeTreeNodesInternal()
		{
			Node systemNode = new Node("System", 0);
			systemNode.Tag = new DeviceNavigationTreeviewOffline.SysmentNodeData(systemNode, DeviceLevel.System, this.statusIcons);
			this.treeViewNavigation.Items.Add(systemNode);
			for (int i = 0; i < this.segmentObservers.Count; i++)
			{
				Node segmentNode = new Node(string.Format("Segment {0}", this.SegmentIndexToNumber(i) + 1), 0);
				segmentNode.Items.Comparer = new DeviceNavigationTreeviewOffline.DeviceNodeComparer();
				segmentNode.Tag = new DeviceNavigationTreeviewOffline.SysmentNodeData(segmentNode, DeviceLevel.Segment, this.statusIcons);
				systemNode.Items.Add(segmentNode);
				(segmentNode.Tag as DeviceNavigationTreeviewOffline.SysmentNodeData).NodeDeviceLevelChanged += new EventHandler(this.TreeViewNavigation_NodeDeviceLevelChanged);
			}
		}
		/// <summary>
		/// Applies the current session state at once instead of waiting for the first change event.
		/// It then hooks a second selection handler that refreshes the segment states whenever the
		/// selection changes, including silent selections.
		/// </summary>
		protected virtual void InitializeTreeNodes()
		{
			this.informationManager.SessionStateChanged += new SessionStateChangedEventHandler(this.InformationManager_SessionStateChanged);
			this.InformationManager_SessionStateChanged(this, new SessionStateChangedEventArgs(this.informationManager.SessionState));
			this.treeViewNavigation.SelectedItemChanged += new EventHandler(this.TreeViewNavigation_SelectedItemChangedOffline);
		}
		protected virtual int GetInitiallySelectedSegmentIndex()
		{
			return -1;
		}
		/// <summary>
		/// Releases the three observer groups; the manager references are cleared afterwards by
		/// IManagedDataComponent.Release.
		/// </summary>
		private void ReleaseControl()
		{
			this.systemObserver.Release();
			this.segmentObservers.Release();
			this.nodeObservers.Release();
		}
		/// <summary>
		/// Keeps one segment's device nodes in step with its short node list. The segment index is
		/// the sender's position in nodeObservers. Entries with INDEX &gt;= 0 create or refresh the
		/// node at their list position and mark it touched. A sweep then clears the touched marks
		/// and removes every untouched node. Example: if the old list filled positions 0 to 2 and
		/// the new list has INDEX -1 at position 1, only the node at position 1 is removed.
		/// Redrawing is suspended for the whole pass.
		/// </summary>
		private void NodeObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			this.treeViewNavigation.SuspendUpdate();
			int segmentIndex = this.nodeObservers.IndexOf(sender as Observer);
			foreach (BaseSubscriptionService.SubscriptionData subscriptionData in e.Updates)
			{
				if (subscriptionData.ClientReference == (int)SubscriptionId.NodesList)
				{
					NodesShortListItem[] newNodeList = (subscriptionData.Value as GenericListValue<NodesShortListItem>).Value;
					for (int i = 0; i < newNodeList.Length; i++)
					{
						if (newNodeList[i].INDEX >= 0)
						{
							if (this.nodeData[segmentIndex, i] == null)
							{
								Node newNode = new Node("Device", 0);
								this.nodeData[segmentIndex, i] = new DeviceNavigationTreeviewOffline.DeviceNodeData(newNode, newNodeList[i], this.fieldDeviceString, this.statusIcons);
								this.treeViewNavigation.Items[0].Items[segmentIndex].Items.Add(newNode);
							}
							else
							{
								this.nodeData[segmentIndex, i].RawData = newNodeList[i];
							}
						}
					}
					for (int j = 0; j < this.nodeData.GetLength(1); j++)
					{
						if (this.nodeData[segmentIndex, j] != null)
						{
							if (this.nodeData[segmentIndex, j].Touched)
							{
								this.nodeData[segmentIndex, j].Touched = false;
							}
							else
							{
								// Before a selected node is removed, selection moves to its
								// segment. currentNode is cleared first so PerformSwitch treats
								// this as a change. SegmentIndex is read while the node still has
								// its parent.
								if (this.nodeData[segmentIndex, j].AssignedNode != null && this.nodeData[segmentIndex, j].AssignedNode.Selected)
								{
									this.currentNode = null;
									this.PerformExternalSwitch(this.nodeData[segmentIndex, j].SegmentIndex);
								}
								this.nodeData[segmentIndex, j].Remove();
								this.nodeData[segmentIndex, j] = null;
							}
						}
					}
				}
			}
			// Sorting once after all changes avoids re-sorting on every insertion.
			this.SegmentNodes[segmentIndex].Items.Sort();
			this.treeViewNavigation.ResumeUpdate();
			this.treeViewNavigation.Invalidate();
		}
		/// <summary>
		/// Replays a cached segment request once its initiator (the tree or a node) becomes
		/// enabled. The handler is unhooked and the cache cleared before PerformExternalSwitch
		/// runs, so that call can cache a fresh request if the target is still unavailable.
		/// </summary>
		private void TreeViewNavigation_EnabledChanged(object sender, EventArgs e)
		{
			DbC.Require(this, sender == this.cachedSegmentIndexRequestInitiator, "Wrong state of DeviceNavigationTreeview encountered (EnabledChanged: sender != initiator).");
			if (sender == this.treeViewNavigation)
			{
				if (this.treeViewNavigation.Enabled)
				{
					int index = this.cachedSegmentIndexRequest;
					this.treeViewNavigation.EnabledChanged -= new EventHandler(this.TreeViewNavigation_EnabledChanged);
					this.cachedSegmentIndexRequest = NodeDataBase.UndefinedSegmentIndex;
					this.cachedSegmentIndexRequestInitiator = null;
					this.PerformExternalSwitch(index);
					return;
				}
			}
			else
			{
				if (sender is SmartItem)
				{
					if ((sender as SmartItem).Enabled)
					{
						int index = this.cachedSegmentIndexRequest;
						(sender as SmartItem).EnabledChanged -= new EventHandler(this.TreeViewNavigation_EnabledChanged);
						this.cachedSegmentIndexRequest = NodeDataBase.UndefinedSegmentIndex;
						this.cachedSegmentIndexRequestInitiator = null;
						this.PerformExternalSwitch(index);
						return;
					}
				}
				else
				{
					DbC.Fail(this, "Invalid initiator of event handler 'TreeViewNavigation_EnabledChanged'.", null);
				}
			}
		}
		/// <summary>
		/// User selections first go through the interaction manager's unmodified-session check in
		/// PerformUserSwitch.
		/// </summary>
		private void TreeViewNavigation_SelectedItemChanged(object sender, EventArgs e)
		{
			this.PerformUserSwitch();
		}
		/// <summary>
		/// Passing -1 refreshes every segment so the Active state follows the new selection.
		/// </summary>
		private void TreeViewNavigation_SelectedItemChangedOffline(object sender, EventArgs e)
		{
			this.UpdateSegmentState(-1);
		}
		/// <summary>
		/// If the changed node is selected, it switches immediately with a forced
		/// DeviceLevelChanged. If it is only the current node, the flag waits for the next
		/// PerformSwitch.
		/// </summary>
		private void TreeViewNavigation_NodeDeviceLevelChanged(object sender, EventArgs e)
		{
			if (sender == this.treeViewNavigation.SelectedItem)
			{
				this.triggerDeviceLevelChangedEvent = true;
				this.PerformSwitch(true);
				return;
			}
			if (sender == this.currentNode)
			{
				this.triggerDeviceLevelChangedEvent = true;
			}
		}
		/// <summary>
		/// The sort menu opens only when the right click lands on empty space, not on a node.
		/// </summary>
		private void treeViewNavigation_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && this.treeViewNavigation.GetItemAtPoint(new Point(e.X, e.Y)) == null)
			{
				this.contextmenuSortBy.Show(this.treeViewNavigation, new Point(e.X, e.Y));
			}
		}
		/// <summary>
		/// Radio behaviour: every item is unchecked, then the clicked one is checked. Its menu
		/// position becomes the sort mode for all segment comparers, and each segment's devices are
		/// re-sorted.
		/// </summary>
		private void contextMenuSortItem_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.contextmenuSortBy.MenuItems.Count; i++)
			{
				this.contextmenuSortBy.MenuItems[i].Checked = false;
			}
			(sender as MenuItem).Checked = true;
			DeviceNavigationTreeviewOffline.DeviceNodeSortBy sortBy = (DeviceNavigationTreeviewOffline.DeviceNodeSortBy)this.contextmenuSortBy.MenuItems.IndexOf(sender as MenuItem);
			foreach (Node node in this.SegmentNodes)
			{
				(node.Items.Comparer as DeviceNavigationTreeviewOffline.DeviceNodeComparer).SortBy = sortBy;
				node.Items.Sort();
			}
		}
		/// <summary>
		/// A diagnosis lock or a missing or invalid license disables the system node; all segment
		/// states are then recalculated.
		/// </summary>
		private void InformationManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
		{
			UIModeController.SegmentState state = UIModeController.SegmentState.None;
			if ((e.SessionState & (SessionState.DiagnosisLocked | SessionState.NoLicense | SessionState.InvalidLicense)) != 0)
			{
				state = UIModeController.SegmentState.Disabled;
			}
			(this.SystemNode.Tag as DeviceNavigationTreeviewOffline.SysmentNodeData).SetSegmentState(state);
			this.UpdateSegmentState(-1);
		}
		/// <summary>
		/// A negative segmentIndex updates all segments. Priority is Disabled, then Off, then
		/// Active, then Enabled. Active goes to the selected item's segment: a device node marks
		/// its parent segment, while the system node gives -1 and marks none.
		/// </summary>
		private void UpdateSegmentState(int segmentIndex)
		{
			int segmentIndexStart = segmentIndex;
			int segmentIndexEnd = segmentIndex;
			int currentlySetActiveSegment = -1;
			if (segmentIndex < 0)
			{
				segmentIndexStart = 0;
				segmentIndexEnd = this.SegmentNodes.Count - 1;
			}
			if (this.treeViewNavigation.SelectedItem != null)
			{
				currentlySetActiveSegment = (this.treeViewNavigation.SelectedItem.Tag as DeviceNavigationTreeviewOffline.NodeDataBase).SegmentIndex;
			}
			for (int segment = segmentIndexStart; segment <= segmentIndexEnd; segment++)
			{
				// A null informationManager, for example after Release, is treated like a locked
				// session and disables the segment.
				if (this.informationManager == null || (this.informationManager.SessionState & (SessionState.DiagnosisLocked | SessionState.NoLicense | SessionState.InvalidLicense)) != 0)
				{
					(this.SegmentNodes[segment].Tag as DeviceNavigationTreeviewOffline.SysmentNodeData).SetSegmentState(UIModeController.SegmentState.Disabled);
				}
				else
				{
					if (!this.segmentEnabled[segment])
					{
						(this.SegmentNodes[segment].Tag as DeviceNavigationTreeviewOffline.SysmentNodeData).SetSegmentState(UIModeController.SegmentState.Off);
					}
					else
					{
						if (segment == currentlySetActiveSegment)
						{
							(this.SegmentNodes[segment].Tag as DeviceNavigationTreeviewOffline.SysmentNodeData).SetSegmentState(UIModeController.SegmentState.Active);
						}
						else
						{
							(this.SegmentNodes[segment].Tag as DeviceNavigationTreeviewOffline.SysmentNodeData).SetSegmentState(UIModeController.SegmentState.Enabled);
						}
					}
				}
			}
		}
		/// <summary>
		/// The switch is finished asynchronously in UnmodifySessionCompleteInternal once the
		/// interaction manager reports whether the view may change.
		/// </summary>
		private void PerformUserSwitch()
		{
			this.interactionManager.EnsureUnmodifiedSessionOnViewSwitch(new SequenceResultDelegate(this.UnmodifySessionCompleteInternal));
		}
		/// <summary>
		/// When the switch is refused, the previous node is reselected silently, so no second check
		/// starts.
		/// </summary>
		private void UnmodifySessionCompleteInternal(bool canContinue)
		{
			if (!canContinue)
			{
				this.SelectedNodeSilent(this.currentNode);
				return;
			}
			this.UnmodifySessionComplete();
		}
		/// <summary>
		/// Virtual hook run when the switch is allowed; the default applies it with a new data
		/// path.
		/// </summary>
		protected virtual void UnmodifySessionComplete()
		{
			this.PerformSwitch(true);
		}
		/// <summary>
		/// A negative index selects the system node. If the tree and the target are enabled, the
		/// target is selected silently and the switch runs. Indexes are compared through
		/// GetSegmentIndex, so a device node already current under that segment stays selected.
		/// Otherwise the request is cached: any earlier pending hook is removed so only one request
		/// is pending, then the tree's EnabledChanged is hooked if the tree is disabled, or else
		/// the target node's.
		/// </summary>
		protected void PerformExternalSwitch(int selectedSegmentIndex)
		{
			SmartItem item;
			if (selectedSegmentIndex < 0)
			{
				item = this.SystemNode;
			}
			else
			{
				item = this.SegmentNodes[selectedSegmentIndex];
			}
			if (this.treeViewNavigation.Enabled && item.Enabled)
			{
				if (selectedSegmentIndex != this.GetSegmentIndex(this.currentNode))
				{
					this.SelectedNodeSilent(item);
				}
				this.PerformSwitch(true);
				return;
			}
			if (this.cachedSegmentIndexRequestInitiator != null)
			{
				if (this.cachedSegmentIndexRequestInitiator == this.treeViewNavigation)
				{
					this.treeViewNavigation.EnabledChanged -= new EventHandler(this.TreeViewNavigation_EnabledChanged);
				}
				else
				{
					(this.cachedSegmentIndexRequestInitiator as SmartItem).EnabledChanged -= new EventHandler(this.TreeViewNavigation_EnabledChanged);
				}
			}
			if (!this.treeViewNavigation.Enabled)
			{
				this.treeViewNavigation.EnabledChanged += new EventHandler(this.TreeViewNavigation_EnabledChanged);
				this.cachedSegmentIndexRequestInitiator = this.treeViewNavigation;
			}
			else
			{
				item.EnabledChanged += new EventHandler(this.TreeViewNavigation_EnabledChanged);
				this.cachedSegmentIndexRequestInitiator = item;
			}
			this.cachedSegmentIndexRequest = selectedSegmentIndex;
		}
		/// <summary>
		/// Acts only when the selection, its level or the forced flag differs from currentNode.
		/// Observer registration is suspended just when no suspension is active, and DataPathValid
		/// is false while the path changes. With setNewDataPath the path is rebuilt and
		/// registration resumed. Example: fixed segment 2 with a configured device of INDEX 5 gives
		/// "Segment[2].Nodes.CONFIGURED_NODES_LIST[5]"; the system node gives DataPath.Empty.
		/// </summary>
		protected void PerformSwitch(bool setNewDataPath)
		{
			DeviceLevel deviceLevel = this.GetDeviceLevel(this.treeViewNavigation.SelectedItem);
			if (this.treeViewNavigation.SelectedItem != this.currentNode || deviceLevel != this.GetDeviceLevel(this.currentNode) || this.triggerDeviceLevelChangedEvent)
			{
				if (this.sessionManager.GetObserverRegistrationSuspendedCount(this) == 0)
				{
					this.sessionManager.SuspendObserverRegistration(this);
				}
				this.DataPathValid = false;
				if (deviceLevel != this.GetDeviceLevel(this.currentNode) || this.triggerDeviceLevelChangedEvent)
				{
					if (this.DeviceLevelChanged != null)
					{
						this.DeviceLevelChanged(this, new DeviceLevelChangedEventArgs(deviceLevel));
					}
					this.triggerDeviceLevelChangedEvent = false;
				}
				// Updated after DeviceLevelChanged, so handlers still see the previous node as
				// current while the event runs.
				this.currentNode = (this.treeViewNavigation.SelectedItem as Node);
			}
			if (setNewDataPath)
			{
				switch (deviceLevel)
				{
				case DeviceLevel.System:
					this.DataPath = DataPath.Empty;
					break;
				case DeviceLevel.Segment:
				case DeviceLevel.DisabledSegment:
					this.DataPath = new DataPath(string.Format("Segment[{0}]", this.SegmentIndexToNumber((this.currentNode.Tag as DeviceNavigationTreeviewOffline.NodeDataBase).SegmentIndex)));
					break;
				case DeviceLevel.ConfiguredNode:
				{
					int index = (this.currentNode.Tag as DeviceNavigationTreeviewOffline.DeviceNodeData).Index;
					DbC.Require(this, index >= 0, "Invalid node index: " + index);
					this.DataPath = new DataPath(string.Format("Segment[{0}].Nodes.CONFIGURED_NODES_LIST[{1}]", this.SegmentIndexToNumber((this.currentNode.Tag as DeviceNavigationTreeviewOffline.DeviceNodeData).SegmentIndex), index));
					break;
				}
				case DeviceLevel.UnconfiguredNode:
				{
					int index = (this.currentNode.Tag as DeviceNavigationTreeviewOffline.DeviceNodeData).Index;
					DbC.Require(this, index >= 0, "Invalid node index: " + index);
					this.DataPath = new DataPath(string.Format("Segment[{0}].Nodes.UNCONFIGURED_NODES_LIST[{1}]", this.SegmentIndexToNumber((this.currentNode.Tag as DeviceNavigationTreeviewOffline.DeviceNodeData).SegmentIndex), index));
					break;
				}
				}
				this.DataPathValid = true;
				this.sessionManager.ResumeObserverRegistration(this);
			}
		}
		/// <summary>
		/// Only the user-selection handler is detached, so a programmatic selection skips the
		/// session check. TreeViewNavigation_SelectedItemChangedOffline stays hooked and still
		/// refreshes the segment states.
		/// </summary>
		protected void SelectedNodeSilent(SmartItem node)
		{
			this.treeViewNavigation.SelectedItemChanged -= new EventHandler(this.TreeViewNavigation_SelectedItemChanged);
			node.Selected = true;
			this.treeViewNavigation.SelectedItemChanged += new EventHandler(this.TreeViewNavigation_SelectedItemChanged);
		}
		/// <summary>
		/// Linear search over the observer tags; returns -1 when the segment number is not shown.
		/// </summary>
		protected int SegmentNumberToIndex(int segmentNumber)
		{
			for (int i = 0; i < this.segmentObservers.Count; i++)
			{
				if ((int)this.segmentObservers[i].Tag == segmentNumber)
				{
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Negative indexes pass through unchanged, so -1 for the system node stays -1.
		/// </summary>
		protected int SegmentIndexToNumber(int segmentIndex)
		{
			if (segmentIndex < 0)
			{
				return segmentIndex;
			}
			return (int)this.segmentObservers[segmentIndex].Tag;
		}
		/// <summary>
		/// A null node gives Undefined, so before the first switch a null currentNode always
		/// differs from any selected node's level.
		/// </summary>
		protected DeviceLevel GetDeviceLevel(SmartItem node)
		{
			if (node == null)
			{
				return DeviceLevel.Undefined;
			}
			return (node.Tag as DeviceNavigationTreeviewOffline.NodeDataBase).DeviceLevel;
		}
		protected int GetSegmentIndex(SmartItem node)
		{
			if (node == null)
			{
				return NodeDataBase.UndefinedSegmentIndex;
			}
			return (node.Tag as DeviceNavigationTreeviewOffline.NodeDataBase).SegmentIndex;
		}
		/// <summary>
		/// Only the session manager is kept here; the other managers arrive through
		/// IManagedDataComponent.Initialize.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IManagedSessionController.Initialize(ISessionManager sessionManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
		{
			DbC.RequireParameterNotNull(this, sessionManager);
			this.sessionManager = sessionManager;
		}
		/// <summary>
		/// Resumes registration on release, so a suspension left active by PerformSwitch is not
		/// kept.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IManagedSessionController.Release(ReleaseReason reason)
		{
			this.sessionManager.ResumeObserverRegistration(this);
			this.sessionManager = null;
		}
		/// <summary>
		/// The managers are stored before InitializeObservers and InitializeControl run, because
		/// both depend on them: InitializeControl reads resourceManager and dataManager, and
		/// InitializeTreeNodes reads informationManager.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
		{
			DbC.RequireParameterNotNull(this, dataManager);
			DbC.RequireParameterNotNull(this, interactionManager);
			DbC.RequireParameterNotNull(this, informationManager);
			DbC.RequireParameterNotNull(this, resourceManager);
			this.dataManager = dataManager;
			this.interactionManager = interactionManager;
			this.informationManager = informationManager;
			this.resourceManager = resourceManager;
			this.InitializeObservers();
			this.InitializeControl();
		}
		/// <summary>
		/// The observers are released before the manager references are dropped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IManagedDataComponent.Release(ReleaseReason reason)
		{
			this.ReleaseControl();
			this.dataManager = null;
			this.interactionManager = null;
			this.informationManager = null;
			this.resourceManager = null;
		}
		/// <summary>
		/// DataPath and DataPathValid are stored in the DataPathProvider helper; PerformSwitch sets
		/// them together.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataPath DataPath
		{
			get
			{
				return this.dataPathProviderImpl.DataPath;
			}
			set
			{
				this.dataPathProviderImpl.DataPath = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DataPathValid
		{
			get
			{
				return this.dataPathProviderImpl.DataPathValid;
			}
			set
			{
				this.dataPathProviderImpl.DataPathValid = value;
			}
		}
		[Browsable(false)]
		public bool FullDataPathValid
		{
			get
			{
				return this.dataPathProviderImpl.FullDataPathValid;
			}
		}
		[Browsable(false)]
		public DataPath FullDataPath
		{
			get
			{
				return this.dataPathProviderImpl.FullDataPath;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDataPathProvider RootPathProvider
		{
			get
			{
				return this.dataPathProviderImpl.RootPathProvider;
			}
			set
			{
				this.dataPathProviderImpl.RootPathProvider = value;
			}
		}
		/// <summary>
		/// Subscriptions are forwarded, so listeners attach directly to the helper's event.
		/// </summary>
		[Browsable(false)]
		public event DataPathChangedEventHandler FullDataPathChanged
		{
			add
			{
				this.dataPathProviderImpl.FullDataPathChanged += value;
			}
			remove
			{
				this.dataPathProviderImpl.FullDataPathChanged -= value;
			}
		}
	}
}
