/*
 * Shows the device navigation tree for direct communication and keeps each segment and ADM node's
 * enabled state and icon in line with live status values. The control starts disabled. Initialize
 * creates two observers, subscribes them and registers them with the data manager. The first
 * observer holds the UI-mode lock subscriptions, which exist only while RequireUIMode is set. The
 * second holds one status subscription per node that declares a status path. UpdateSegmentState
 * reads the node-keyed nodeStatus table and runs for the node that loses the selection, and for
 * its parent when that node is a segment.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using Briririx.DataTypes.ZenraFen;


namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	/// <summary>
	/// This is the online node access for direct communication.
	/// </summary>
    public partial class ZenraFenNavigationTreeviewDirectComm : ZenraFenNavigationTreeviewOnlineBase
	{
		/// <summary>
		/// Maps each status subscription id from nodeStatusSubscriptionId back to its tree node;
		/// nodeStatus is keyed by node and its values are read as ExpertSystemStatusEnum.
		/// </summary>
		Hashtable nodeSubscriptionHash = new Hashtable();
		Hashtable nodeStatus = new Hashtable();

		/// <summary>
		/// The SubscriptionId values 0 and 1 go to observer, and the per-node status ids, which
		/// also start at 0, go to statusObserver, so the two id ranges never clash.
		/// </summary>
		Observer observer;
        Observer statusObserver;

		bool requireUiMode;

		bool isCommLocked;
		bool isSegmentLocked;

        /// <summary>
        /// Next free status subscription id, starting at 0; with three nodes that have status
        /// paths, ids 0, 1 and 2 are used and this ends at 3.
        /// </summary>
        int nodeStatusSubscriptionId;

		private bool disabledSegmentSelectable;

		#region Constructors

		/// <summary>
		/// Standard Visual Studio implementation of constructor.
		/// </summary>
		public ZenraFenNavigationTreeviewDirectComm() : base()
		{
			CommonInitialize();
		}
		
		/// <summary>
		/// Initializes a new instance of the ZenraFenNavigationTreeviewDirectComm class using the specified container.
		/// </summary>
		/// <param name="components">The IContainer to which the control will be added.</param>
		public ZenraFenNavigationTreeviewDirectComm(IContainer components) : base(components)
		{
			CommonInitialize();
		}

        /// <summary>
        /// Constructor for Factory
        /// </summary>
        public ZenraFenNavigationTreeviewDirectComm(Type callerType) : base(callerType)
        {
            CommonInitialize();
        }

		private void CommonInitialize()
		{
			// The control stays disabled until UpdateEnableState finds a connected, unlocked
			// state.
			base.Enabled = false;
			// Leaving a node refreshes its enabled state and icon, which UpdateSegmentState skips
			// while the node is selected.
			base.VT.SelectedNodeChanged += new VirtualTreeNodeChangedEventHandler(VT_SelectedNodeChanged);
		}

		/// <summary>
		/// Inits the control after all adapters are set up.
		/// </summary>
        public override void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
		{
            base.Initialize(dataManager, interactionManager, informationManager, resourceManager);

			// Both observers must exist before the next two calls, which add subscriptions to
			// them; handlers are attached and observers enabled only afterwards, then handed to
			// the data manager.
			this.observer = new Observer(this);
            this.statusObserver = new Observer(this);
			this.InitializeOnlineTreeNodes();
			this.UpdateRequireUIModeSubscriptions();

			this.observer.Update += new ObserverUpdateEventHandler(Observer_Update);
			this.observer.Enabled = true;
			this.statusObserver.Update += new ObserverUpdateEventHandler(StatusObserver_Update);
			this.statusObserver.Enabled = true;
			this.dataManager.AddObserver(this.observer);
            this.dataManager.AddObserver(this.statusObserver);
		}

		public override void Release(ReleaseReason reason)
		{
			// Both observers are released before the base release.
			this.observer.Release();
            this.statusObserver.Release();
			base.Release(reason);
		}

        #endregion

		/// <summary>
		/// These values are the subscription ids on observer: CommunicationLocked is 0 and Locked
		/// is 1.
		/// </summary>
		enum SubscriptionId
		{
			CommunicationLocked,
			Locked
		}

		/// <summary>
		/// Passed to UpdateNodeIcon; UpdateSegmentState never picks None.
		/// </summary>
		enum SegmentState
		{
			None,
			Disabled,
			Locked,
			Enabled
		}

		#region Properties

		/// <summary>
		/// Gets and sets wether the segment must have the UI-Mode set to SELECTED or not to prevent bus communication cross in the treeview..
		/// </summary>
		public bool RequireUIMode
		{
			get { return this.requireUiMode; }
			set
			{
				// Before Initialize the observer is null, so this only stores the flag and
				// Initialize adds the subscriptions later.
				this.requireUiMode = value;
				this.UpdateRequireUIModeSubscriptions();
			}
		}
		
		/// <summary>
		/// Gets and sets weather disabled segments are selectable or not.
		/// </summary>
		public bool DisabledSegmentSelectable
		{
			get { return this.disabledSegmentSelectable; }
			set { this.disabledSegmentSelectable = value; }
		}

        #endregion

        #region Methods

		protected override void OnAdmSelectionChanged(bool admAddressChanged, bool segmentIndexChanged)
		{
			base.OnAdmSelectionChanged(admAddressChanged, segmentIndexChanged);

			if (this.RequireUIMode)
			{
                // Each selection change sends a SelectSegment request carrying the segment index
                // as text, e.g. index 2 becomes "2".
                this.dataManager.Write(816, new DataPath("UiMode.SelectSegment"), new CommandValue(ECommandState.Request, new string[] { this.SegmentIndex.ToString() }), null);
			}
		}

		protected override void UpdateEnableState()
		{
			// Enabled only when connected and neither the segment lock nor the communication lock
			// flag is set.
			this.Enabled =
				!this.isSegmentLocked &&
				!this.isCommLocked &&
				this.ConnectionState == ConnectionState.Connected
				;
		}

		private void UpdateSegmentState(ZenraFenNavigationNode node)
		{
			// Only segment and ADM nodes are updated; other node types keep their state.
			if (node is ZenraFenNavigationSegmentNode || node is ZenraFenNavigationAdmNode)
			{
				SegmentState state;
				bool segmentIsDisabled = false;
				// Status decides only for nodes that have a recorded status and are neither
				// selected nor the parent of the selected segment; otherwise segmentIsDisabled
				// stays false and node.Enabled is left unchanged.
				if (this.nodeStatus.ContainsKey(node) && node != this.VT.SelectedNode)
				{
                    if (!(VT.SelectedNode is ZenraFenNavigationSegmentNode && node == VT.SelectedNode.Parent))
                    {
                        // XDStatus_NONE or XDStatus_NOREP counts as disabled, but
                        // DisabledSegmentSelectable keeps such a node enabled while its icon still
                        // shows Disabled.
                        segmentIsDisabled = ((ExpertSystemStatusEnum)this.nodeStatus[node]) == ExpertSystemStatusEnum.XDStatus_NONE;
                        segmentIsDisabled |= ((ExpertSystemStatusEnum)this.nodeStatus[node]) == ExpertSystemStatusEnum.XDStatus_NOREP;
                        node.Enabled = !segmentIsDisabled || this.DisabledSegmentSelectable;
                    }
				}
				// Disabled outranks a segment lock, which outranks Enabled.
				if (segmentIsDisabled)
					state = SegmentState.Disabled;
				else if (this.isSegmentLocked)
					state = SegmentState.Locked;
				else
					state = SegmentState.Enabled;
				node.UpdateNodeIcon(state);
			}
		}

		private void InitializeOnlineTreeNodes()
		{
			HybridDictionary normalIcons = new HybridDictionary();
			// Only the Locked state gets an icon in this table, which every segment node receives.
			normalIcons.Add(SegmentState.Locked, this.resourceManager.GetImage("UIModeController.UIModeStatusImages", "LockedOwner"));
			foreach (ZenraFenNavigationNode node in VT.RootNode.GetAllSubNodes())
			{
				if (node is ZenraFenNavigationSegmentNode)
				{
					node.Initialize(normalIcons);
				}
				// A node gets a status subscription only if it has both a DataPath and a
				// DirectCommXdStatusPath; the status path is appended to the data path.
				if (node.Properties["DataPath"] != null)
				{
					string dataPathString = node.Properties["DataPath"];
					DataPath nodeDataPath = new DataPath(dataPathString);
					if (node.Properties["DirectCommXdStatusPath"] != null)
					{
						string xdStatusPathString = node.Properties["DirectCommXdStatusPath"];
						nodeDataPath = nodeDataPath.Append(new DataPath(xdStatusPathString));
						this.statusObserver.AddSubscription(this.nodeStatusSubscriptionId, nodeDataPath);
						this.nodeSubscriptionHash[this.nodeStatusSubscriptionId] = node;
						++this.nodeStatusSubscriptionId;
					}
				}

			}
		}

		private void UpdateRequireUIModeSubscriptions()
		{
			// The observer is null before Initialize, so nothing is subscribed yet.
			if (this.observer != null)
			{
				if (this.requireUiMode)
				{
					// Each subscription is checked before it is added or removed, so setting the
					// same value twice changes nothing.
					if (this.observer[(int)SubscriptionId.CommunicationLocked] == null)
						this.observer.AddSubscription((int)SubscriptionId.CommunicationLocked, new DataPath("UiMode.CommLocked"));
					if (this.observer[(int)SubscriptionId.Locked] == null)
						this.observer.AddSubscription((int)SubscriptionId.Locked, new DataPath("UiMode.Locked"));
				}
				else
				{
					if (this.observer[(int)SubscriptionId.CommunicationLocked] != null)
						this.observer.RemoveSubscription((int)SubscriptionId.CommunicationLocked);
					if (this.observer[(int)SubscriptionId.Locked] != null)
						this.observer.RemoveSubscription((int)SubscriptionId.Locked);
				}
			}
		}

        #endregion

		#region Event-Handler

		private void VT_SelectedNodeChanged(object sender, VirtualTreeNodeChangedEventArgs e)
		{
			// OldNode is null when there was no previous selection. For a segment, its parent is
			// also refreshed because the parent was exempt while the segment was selected.
			if (e.OldNode != null)
			{
				if (e.OldNode is ZenraFenNavigationSegmentNode)
				{
					UpdateSegmentState((ZenraFenNavigationNode)e.OldNode.Parent);
				}
				UpdateSegmentState((ZenraFenNavigationNode)e.OldNode);
			}
		}

		#endregion
	}
}
