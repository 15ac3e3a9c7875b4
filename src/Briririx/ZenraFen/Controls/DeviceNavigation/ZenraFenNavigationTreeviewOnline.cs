/*
 * Provides device navigation tree views that only accept input while a connection is online and
 * that show a live status icon on each node. The abstract base follows the information manager's
 * connection state, which toggles Enabled, and writes the selected address to the data manager.
 * The concrete class builds one observer during Initialize, subscribes that observer to one status
 * data path per qualifying node, and records which node owns each subscription ID. Initialize must
 * come before Release, since each Release undoes what Initialize registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

using Xceed.Grid.Editors;

using Briririx.DataTypes.ZenraFen;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Infrastructure.Helper;



namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	public abstract class ZenraFenNavigationTreeviewOnlineBase : ZenraFenNavigationTreeviewOffline
	{
		#region Initialization

		public ZenraFenNavigationTreeviewOnlineBase()
		{
			CommonInitialize();
		}

		public ZenraFenNavigationTreeviewOnlineBase(IContainer components) : base(components)
		{
			CommonInitialize();
		}

		public ZenraFenNavigationTreeviewOnlineBase (System.Type callerType) : base(callerType)
		{
			CommonInitialize();
		}

		private void CommonInitialize()
		{
			// Stays disabled until Initialize reports the actual connection state.
			this.Enabled = false;
		}

		#region Direct GUI Interactions

		public override void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
		{
			base.Initialize(dataManager, interactionManager, informationManager, resourceManager);
			// The handler is called right after subscribing, so Enabled matches the current state
			// without waiting for the first change event.
			informationManager.ConnectionStateChanged += new ConnectionStateChangedEventHandler(informationManager_ConnectionStateChanged);
			this.connectionInformationManager = informationManager;
			informationManager_ConnectionStateChanged(this, new ConnectionStateChangedEventArgs(informationManager.ConnectionState, ConnectionState.Offline));
		}

		private IInformationManager connectionInformationManager;

		public override void Release(ReleaseReason reason)
		{
			if (this.connectionInformationManager != null)
			{
				// A new delegate over the same target and method compares equal, so this removes
				// the handler added in Initialize.
				this.connectionInformationManager.ConnectionStateChanged -= new ConnectionStateChangedEventHandler(informationManager_ConnectionStateChanged);
				this.connectionInformationManager = null;
			}
			base.Release(reason);
		}

    	#endregion


		// States passed from IInformationManager
		private PrireLin.Frameworks.GUIBase.ConnectionState connectionState;

		private void informationManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
		{
			this.connectionState = e.ConnectionState;
			this.UpdateEnableState();
		}

		#region User Interactions
		protected override void OnAdmSelectionChanged(bool admAddressChanged, bool segmentIndexChanged)
		{
			base.OnAdmSelectionChanged (admAddressChanged, segmentIndexChanged);
			if (admAddressChanged)
			{
				int admAddress = AdmAddress;
				// Negative addresses are clamped, so -1 is written as 0.
				if (admAddress < 0)
					admAddress = 0;
				dataManager.Write(815, new DataPath("AdmAddress"), new U8Value((byte)admAddress), null);
            }
		}
		#endregion

		#endregion

		protected override string BlockTagDescriptor
		{
			get { return "BlockTagOnline"; }
		}

		protected virtual void UpdateEnableState()
		{
			// Any state other than Online disables the control, including intermediate states.
			this.Enabled = this.connectionState == PrireLin.Frameworks.GUIBase.ConnectionState.Online;
		}

		#region Direct GUI Interaction Member

		protected PrireLin.Frameworks.GUIBase.ConnectionState ConnectionState
		{
			get { return this.connectionState; }
		}

		#endregion

	}

	public partial class ZenraFenNavigationTreeviewOnline : ZenraFenNavigationTreeviewOnlineBase
	{

		#region Fields

		/// <summary>
		/// Next subscription ID to assign: it starts at 0 and rises by one for each subscribed
		/// node, in tree traversal order.
		/// </summary>
		private int nodeStatusSubscriptionId;
		private Observer observer;


		#endregion // Fields

		/// <summary>
		/// Maps subscription ID to its node, so an observer update can be routed back to the node
		/// it concerns.
		/// </summary>
		private Hashtable nodeSubscriptionHash = new Hashtable();
		/// <summary>
		/// Maps node to its last status value, which UpdateNodeIcon reads.
		/// </summary>
		private Hashtable nodeStatus = new Hashtable();
		#region Initialization

		public ZenraFenNavigationTreeviewOnline()
		{
			CommonInitialize();
		}
		public ZenraFenNavigationTreeviewOnline(IContainer components) : base(components)
		{
			CommonInitialize();
		}

		public ZenraFenNavigationTreeviewOnline(System.Type callerType) : base(callerType)
		{
			CommonInitialize();
		}

		private void CommonInitialize()
		{
			this.Enabled = false;
		}

		#region Direct GUI Interactions

		public override void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
		{
			base.Initialize(dataManager, interactionManager, informationManager, resourceManager);
			// The base Initialize runs first because the node setup below reads dataManager and
			// the tree.
			observer = new PrireLin.Frameworks.GUIBase.Observer(this);
			this.InitializeOnlineTreeNodes();
			// Subscriptions are registered before the Update handler is attached, the observer is
			// enabled and the observer is added to the data manager.
			observer.Update += new ObserverUpdateEventHandler(this.Observer_Update);
			observer.Enabled = true;

			this.dataManager.AddObserver(this.observer);
		}

		// Release all native resources that are hold by this instance.
		public override void Release(ReleaseReason reason)
		{
			this.observer.Release();
			base.Release(reason);
		}
		
		#endregion

		private void InitializeOnlineTreeNodes()
		{
			// Two icon maps, keyed by enum value, are built once and shared by every node of the
			// matching kind.
			HybridDictionary xdStatusIconList = BuildImageList(typeof (TreeExpertSystemStatusEnum), "12px") ;
			HybridDictionary blockStatusIconList = BuildImageList(typeof (BlockOverallStatusEnum), "12px") ;

			foreach (ZenraFenNavigationNode processCtrlModuleNode in this.VT.RootNode.GetAllSubNodes())
			{
				// The first matching property key wins: XdStatusPath nodes get expert-system
				// status icons, the other three error kinds get block status icons, and nodes with
				// none of these get no icon map.
				if (processCtrlModuleNode.Properties.Contains("XdStatusPath"))
				{
					processCtrlModuleNode.Initialize(xdStatusIconList);
				}
				else if (processCtrlModuleNode.Properties.Contains("BlockErrorPath"))
				{
					processCtrlModuleNode.Initialize(blockStatusIconList);
				}
				else if (processCtrlModuleNode.Properties.Contains("ResourceBlockErrorPath"))
				{
					processCtrlModuleNode.Initialize(blockStatusIconList);
				}
				else if (processCtrlModuleNode.Properties.Contains("XdErrorPath"))
				{
					processCtrlModuleNode.Initialize(blockStatusIconList);
				}
				else
				{
					processCtrlModuleNode.Initialize(null);
				}

				// Only nodes with a DataPath can subscribe, and they need one of the four status
				// keys in the same precedence order.
				if (processCtrlModuleNode.Properties["DataPath"] != null)
				{
					string dataPath = processCtrlModuleNode.Properties["DataPath"];
					DataPath nodeDataPath = new DataPath(dataPath);
					bool addSubscription = true;

					if (processCtrlModuleNode.Properties["XdStatusPath"] != null)
					{
						string XdStatusPath = processCtrlModuleNode.Properties["XdStatusPath"];
						// The status path is appended to the node's own path, so it is resolved
						// relative to that node.
						nodeDataPath = nodeDataPath.Append(new DataPath(XdStatusPath));
					}
					else if (processCtrlModuleNode.Properties["BlockErrorPath"] != null)
					{
						string BlockErrorPath = processCtrlModuleNode.Properties["BlockErrorPath"];
						nodeDataPath = nodeDataPath.Append(new DataPath(BlockErrorPath));
					}
					else if (processCtrlModuleNode.Properties["ResourceBlockErrorPath"] != null)
					{
						string ResourceBlockErrorPath = processCtrlModuleNode.Properties["ResourceBlockErrorPath"];
						// Unlike the other three kinds, this path replaces the node path instead
						// of being appended to it.
						nodeDataPath = new DataPath(ResourceBlockErrorPath);
					}
					else if (processCtrlModuleNode.Properties["XdErrorPath"] != null)
					{
						string XdErrorPath = processCtrlModuleNode.Properties["XdErrorPath"];
						nodeDataPath = nodeDataPath.Append(new DataPath(XdErrorPath));
					}
					else
					{
						// no enum value --> no subscription needed
						addSubscription = false;
					}

					if (addSubscription)
					{
						// For example, if the first and third nodes qualify, they get IDs 0 and 1,
						// and the second node gets none.
						observer.AddSubscription(nodeStatusSubscriptionId, nodeDataPath);
						nodeSubscriptionHash[nodeStatusSubscriptionId] = processCtrlModuleNode;
						nodeStatusSubscriptionId++;
					}
				}
			}
		}

		private void UpdateNodeIcon(ZenraFenNavigationNode node)
		{
			// Nodes with no recorded status, or a null status, keep their current icon.
			if (this.nodeStatus.ContainsKey(node))
			{
				if (nodeStatus[node] != null)
				{
					node.UpdateNodeIcon(nodeStatus[node]);
				}
			}
		}

		#region helper member

		private System.Collections.Specialized.HybridDictionary BuildImageList(System.Type enumType, string size)
		{
			IList<PrireLin.DataTypes.EnumerationListEntry> enumerationList = EnumListGenerator.CreateEnumerationList(enumType);

			HybridDictionary imageList = new HybridDictionary();
			foreach (PrireLin.DataTypes.EnumerationListEntry entry in enumerationList)
			{
				// Each enumeration entry maps its value to its image at the requested size.
				// HybridDictionary.Add throws if two entries share a value.
				imageList.Add(entry.Value.Value, resourceManager.GetImage(entry.Image.Value, size));
			}

			return imageList;
		}

		#endregion
		#endregion


	}
}
