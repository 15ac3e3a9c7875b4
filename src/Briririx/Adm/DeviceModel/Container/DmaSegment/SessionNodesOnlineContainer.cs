/*
 * Keeps the session view of one segment's nodes: 32 configured and 32 unconfigured node slots, a
 * management container, and two short lists of addresses that Dependency rules rebuild from
 * NODES_SHORT_LIST and other values. The public methods move addresses into the configured array
 * through the base class's FindAvailableIndex and AddNewConfiguredNodeToConfiguredNodesList. They
 * also clear configured slots whose address is no longer active in NODES_SHORT_LIST. Decorate runs
 * base decoration first and only then passes this container to Management.
 */
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
  public class SessionNodesOnlineContainer : NodesOnlineContainerBase {
    /// <summary>
    /// RemoveAllInactiveConfiguredNodes reads slots 0 to 31 directly, so the array length must
    /// match this maxItems of 32.
    /// </summary>
    [DataObjectContainerArray(maxItems: 32, memberName: "Adm.NodeIndex")]
    public DmaNodeOnlineSessionConfigured[] CONFIGURED_NODES_LIST;

    [DataObjectContainerArray(maxItems: 32)]
    public DmaNodeOnlineSessionUnconfigured[] UNCONFIGURED_NODES_LIST;

    public ConfiguredNodesHandlingOnlineSessionContainer Management;

    /// <summary>
    /// Read from the short list of unconfigured nodes or when forced to re-read the UnconfiguredNodesList
    /// </summary>
    [VirtualDeviceParameter]
    [NoConstraints]
    [Dependency(ruleType: typeof(SessionUnconfiguredNodesShortListCreatorDependency),
      argumentMap: new[] {
        "NODES_SHORT_LIST",
        "ConfiguredNodesShortList"
      })]
    public GenericListDataObject<NodesShortListItem> SessionUnconfiguredNodesShortList;
    
    /// <summary>
    /// Read from the unconfigured nodes list (this new list reflects possible modifications of the configured 
    /// nodes (inserted or deleted address).
    /// </summary>
    [VirtualDeviceParameter]
    [NoConstraints]
    [DAWritable]
    [Dependency(
      ruleType: typeof(ConfiguredNodesShortListOnlineCreatorDependency),
      argumentMap: new[] { "NODES_SHORT_LIST", "$.UIMode.SegmentId", "$.UIMode.Enabled" })]
    public GenericListDataObject<NodesShortListItem> ConfiguredNodesShortList;

    /// <summary>
    /// Hands the session-typed array to the base class under its base element type through array
    /// covariance. Storing a node of any other type through this property would throw
    /// ArrayTypeMismatchException.
    /// </summary>
    protected override DmaNodeConfigured[] CONFIGURED_NODES_LIST_PROP {
      get { return CONFIGURED_NODES_LIST; }
    }

    /// <summary>
    /// An address counts as used if the base check finds it or if it appears in
    /// SessionUnconfiguredNodesShortList. For example, address 17 that is listed only in that
    /// session list still returns true.
    /// </summary>
    protected override bool IsAddressUsedInShortLists(byte address) {
      if (base.IsAddressUsedInShortLists(address)) return true; 
      
      foreach (NodesShortListItem item in SessionUnconfiguredNodesShortList.Value) {
        if (item.ADDRESS == address) return true;
      }

      return false;
    }
    
    /// <summary>
    /// Management is given this container only after base decoration has run.
    /// </summary>
    public override void Decorate(string name, bool forceInternal,
      DecorationFinishedHandler initializationFinished, bool isSession) {
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      // make sure the management container gets the real node container 
      Management.SetNodesContainer(this);
    }

    /// <summary>
    /// Looks only at slots whose CONFIGURED flag is set. A slot is removed when its address has no
    /// entry in NODES_SHORT_LIST that is both present and active, so an address missing from that
    /// list is removed as well.
    /// </summary>
    public void RemoveAllInactiveConfiguredNodes() {
      for (int i = 0; i < 32; i++) {
        DmaNodeOnlineSessionConfigured node = CONFIGURED_NODES_LIST[i];
        if (node.General.PropAddress.CONFIGURED.Value) {
          byte address = node.General.PropAddress.ADDRESS.Value;
          if (!NodeIsActiveInShortList(address)) RemoveConfiguredNodeByIndex(i);
        }
      }
    }

    /// <summary>
    /// Places the node in the first index that FindAvailableIndex returns, and returns false when
    /// that index is -1. Unlike AddConfiguredNodeFromUnconfiguredIfNotAlreadyConfigured, it does
    /// not check whether the address is already configured.
    /// </summary>
    public bool AddConfiguredNodeFromUnconfigured(byte address) {
      int index = FindAvailableIndex();
      if (index == -1) return false;

      AddNewConfiguredNodeToConfiguredNodesList(index, address);
      
      return true;
    }
    
    /// <summary>
    /// Inactive entries are skipped. The bool result is ignored, so a full array or an already
    /// configured address does not stop the loop.
    /// </summary>
    public void AddAllActiveUnconfiguredNodesToConfiguration() {
      foreach (NodesShortListItem item in SessionUnconfiguredNodesShortList.Value) {
        if (item.STATUS.NodeActive) {
          AddConfiguredNodeFromUnconfiguredIfNotAlreadyConfigured(item.ADDRESS);
        }
      }
    }

    /// <summary>
    /// Same as above, but it takes every entry whatever its active status.
    /// </summary>
    public void AddAllUnconfiguredNodesToConfiguration() {
      foreach (NodesShortListItem item in SessionUnconfiguredNodesShortList.Value) {
        AddConfiguredNodeFromUnconfiguredIfNotAlreadyConfigured(item.ADDRESS);
      }
    }

    /// <summary>
    /// Checks for a free slot before checking for duplicates, and the duplicate check uses
    /// ConfiguredNodesShortList rather than the array. A false result can therefore mean either
    /// "full" or "already listed", and callers cannot tell which.
    /// </summary>
    public bool AddConfiguredNodeFromUnconfiguredIfNotAlreadyConfigured(byte address) {
      int index = FindAvailableIndex();
      if (index == -1) return false;

      foreach (NodesShortListItem item in ConfiguredNodesShortList.Value) {
        if (item.ADDRESS == address) return false;
      }

      AddNewConfiguredNodeToConfiguredNodesList(index, address);

      return true;
    }

    /// <summary>
    /// Returns true only when an entry has this address and is also marked active. An entry that is
    /// present but inactive gives false.
    /// </summary>
    private bool NodeIsActiveInShortList(byte address) {
      foreach (NodesShortListItem item in NODES_SHORT_LIST.Value) {
        if (item.ADDRESS == address && item.STATUS.NodeActive) return true;
      }
      return false;
    }
  }
}
