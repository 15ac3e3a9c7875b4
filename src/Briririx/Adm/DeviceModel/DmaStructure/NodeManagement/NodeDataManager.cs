/*
 * Keeps a segment's derived node data in step with the device-side node lists: it listens to the
 * node reference list, the configured-nodes device list, NODES_SHORT_LIST, the H1-enable and
 * UI-mode objects, node tags, node configuration, and each node's measured and alarm data.
 * DecorationFinished must run once before anything else: it resolves the UI-mode objects, creates
 * the list and tag managers and then wires all listeners. Each change handler feeds a few shared
 * steps: reserving unconfigured-node slots from the reference list, marking configured nodes
 * present or absent in it, rebuilding NODES_SHORT_LIST, and switching refresh of the device lists
 * on or off. _deviceListsRefreshEnabled remembers the current refresh state, so the refresh
 * requests are only issued when that state changes.
 */
using System;

using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;


using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using System.Diagnostics;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
    public class NodeDataManager:IDisposable
    {
        /// <summary>
        /// Segment container whose node lists, internal device lists and General objects are read
        /// and written by every handler.
        /// </summary>
        private readonly SegmentOnlineDeviceModelContainer _segment;
    
        private EventListeningSubscriber _refListSubscriber;
        private EventListeningSubscriber _confListSubscriber;
        /// <summary>
        /// Watches the measured and alarm data objects of all nodes for (No)RefreshDesired, that
        /// is, for consumers subscribing to or leaving node data.
        /// </summary>
        private EventListeningSubscriber _nodeDataSubscriptionChangedListener;
        private EventListeningSubscriber _nodesShortListSubscriptionChangedListener;
        /// <summary>
        /// Watches C_H1_ENABLE and both UI-mode objects; its Targets are also the objects whose
        /// refresh is switched together with the device lists.
        /// </summary>
        private EventListeningSubscriber _additionalNodeShortListObjectsSubscriber;

        private NodeDeviceListManager _nodeDeviceListManager;

        private ProtocolRevisionRecordDataObject _protocolRevision;
        /// <summary>
        /// Segment number taken from the container context; passed into the node diagnosis rule.
        /// </summary>
        private readonly uint _segmentIndex;
        private U8DataObject _objUiModeSegment;
        private BooleanDataObject _objUiModeEnabled;
        private NodeConfigIndicationSubscriber _nodeConfigChangedIndicationListener;
        private EventListeningSubscriber _nodeTagSubscriber;
        private NodesShortListTagManager _shortListTagMgr;
        /// <summary>
        /// True while refresh has been requested on the device lists; it makes
        /// RefAndConfListSubscribe and RefAndConfListUnsubscribe act only on a real transition.
        /// </summary>
        private bool _deviceListsRefreshEnabled;

        /// <summary>
        /// The context entry "Segment" must be a U32Value; otherwise the cast yields null and
        /// reading Value throws.
        /// </summary>
        public NodeDataManager(SegmentOnlineDeviceModelContainer segment)
        {
            DbC.RequireParameterNotNull(this, segment);
            _segment = segment;
            _segmentIndex = (_segment.Context["Segment"] as U32Value).Value;
        }

        /// <summary>
        /// Must be called before any change indication can arrive, because the handlers use the
        /// objects and managers set up here.
        /// </summary>
        public void DecorationFinished()
        {                  
            _protocolRevision = _segment.Treenode.Parent.FindDataObject("DeviceIdentification.PROTOCOL_REVISION") as ProtocolRevisionRecordDataObject;
            DbC.Assert(this, _protocolRevision != null, "ProtocolRevisionRecordDataObject not found!");

            // The UI-mode objects are looked up under this segment's own tree node, not under the
            // parent like the protocol revision.
            _objUiModeSegment = _segment.Treenode.FindDataObject("$.UIMode.SegmentId") as U8DataObject;
            DbC.Assert(this, _objUiModeSegment != null, "U8DataObject not found!");

            _objUiModeEnabled = _segment.Treenode.FindDataObject("$.UIMode.Enabled") as BooleanDataObject;
            DbC.Assert(this, _objUiModeEnabled != null, "U8DataObject not found!");

            // Both managers are created before the listeners, because every handler wired below
            // calls into them.
            _nodeDeviceListManager = new NodeDeviceListManager(_segment);
            _shortListTagMgr = new NodesShortListTagManager(_segment);

            SetupDeviceListListeners();
        }

        /// <summary>
        /// Creates one subscriber per watched source and attaches the matching handler; node-level
        /// subscribers collect their targets from the current node lists.
        /// </summary>
        private void SetupDeviceListListeners()
        {
            LogTrace.Method.Enter(this, "SetupDeviceListListeners");

            _refListSubscriber = new EventListeningSubscriber(_segment.NodesInternal.D_NODE_REF_LIST_DEVICE);
            _refListSubscriber.ChangedIndication += ChangedIndication_D_NODE_REF_LIST_DEVICE;

            _confListSubscriber = new EventListeningSubscriber(_segment.NodesInternal.CONFIGURED_NODES_LIST_DEVICE);
            _confListSubscriber.ChangedIndication += ChangedIndication_CONFIGURED_NODES_LIST_DEVICE;

            _nodesShortListSubscriptionChangedListener = new EventListeningSubscriber(_segment.Nodes.NODES_SHORT_LIST);
            _nodesShortListSubscriptionChangedListener.ChangedIndication += ChangedIndication_NODES_SHORT_LIST;

            // A single subscriber covers H1 enable and both UI-mode objects, since any of them
            // changes the short-list content or its diagnosis states.
            _additionalNodeShortListObjectsSubscriber = new EventListeningSubscriber(_segment.General.C_H1_ENABLE, _objUiModeSegment, _objUiModeEnabled);
            _additionalNodeShortListObjectsSubscriber.ChangedIndication += ChangedIndication_AdditionalNodesShortListObjects;

            // Tag and node-data subscribers start empty and get their targets in the loops below.
            _nodeTagSubscriber = new EventListeningSubscriber();
            _nodeTagSubscriber.ChangedIndication += ChangedIndication_NodeTag;

            _nodeDataSubscriptionChangedListener = new EventListeningSubscriber();
            _nodeDataSubscriptionChangedListener.ChangedIndication += ChangedIndication_VirtualNodeData;

            // Configured nodes contribute their tag plus measured and alarm objects; unconfigured
            // nodes below contribute only measured objects and no tag.
            foreach (DmaNodeOnlineDeviceModelConfigured configuredNode in _segment.Nodes.CONFIGURED_NODES_LIST)
            {
                _nodeTagSubscriber.Add(configuredNode.RAW_DATA.TAG);
                foreach (var dataObject in configuredNode.GetMeasuredDataObjects())
                    _nodeDataSubscriptionChangedListener.Add(dataObject);
                foreach (var alarmObject in configuredNode.GetAlarmDataObjects())
                    _nodeDataSubscriptionChangedListener.Add(alarmObject);
            }


            foreach (DmaNodeOnlineUnconfigured unconfiguredNode in _segment.Nodes.UNCONFIGURED_NODES_LIST)
            {
                foreach (var dataObject in unconfiguredNode.GetMeasuredDataObjects())
                    _nodeDataSubscriptionChangedListener.Add(dataObject);
            }
            
            // Listens to configuration changes across all configured nodes.
            _nodeConfigChangedIndicationListener = new NodeConfigIndicationSubscriber(_segment.Nodes.CONFIGURED_NODES_LIST);
            _nodeConfigChangedIndicationListener.ChangedIndication += ChangedIndication_NodeConfig;
            
            LogTrace.Method.TerminateNormally(this, "SetupDeviceListListeners");
        }
        /// <summary>
        /// Each handler is removed before its subscriber is disposed, so no indication can reach
        /// this object during teardown; the fields are nulled afterwards.
        /// </summary>
        private void TeardownDeviceListListeners()
        {
            LogTrace.Method.Enter(this, "TeardownDeviceListListeners");

            _nodeConfigChangedIndicationListener.ChangedIndication -= ChangedIndication_NodeConfig;
            _nodeConfigChangedIndicationListener.Dispose();
            _nodeConfigChangedIndicationListener = null;

            _nodeDataSubscriptionChangedListener.ChangedIndication -= ChangedIndication_VirtualNodeData;
            _nodeDataSubscriptionChangedListener.Dispose();
            _nodeDataSubscriptionChangedListener = null;

            _nodesShortListSubscriptionChangedListener.ChangedIndication -= ChangedIndication_NODES_SHORT_LIST;
            _nodesShortListSubscriptionChangedListener.Dispose();
            _nodesShortListSubscriptionChangedListener = null;

            _nodeTagSubscriber.ChangedIndication -= ChangedIndication_NodeTag;
            _nodeTagSubscriber.Dispose();
            _nodeTagSubscriber = null;

            _additionalNodeShortListObjectsSubscriber.ChangedIndication -= ChangedIndication_AdditionalNodesShortListObjects;
            _additionalNodeShortListObjectsSubscriber.Dispose();
            _additionalNodeShortListObjectsSubscriber = null;

            _refListSubscriber.ChangedIndication -= ChangedIndication_D_NODE_REF_LIST_DEVICE;
            _refListSubscriber.Dispose();
            _refListSubscriber = null;

            _confListSubscriber.ChangedIndication -= ChangedIndication_CONFIGURED_NODES_LIST_DEVICE;
            _confListSubscriber.Dispose();
            _confListSubscriber = null;

            LogTrace.Method.TerminateNormally(this, "TeardownDeviceListListeners");
        }

        /// <summary>
        /// Issues RefreshDesired on both device lists and on every H1/UI-mode target only on the
        /// false-to-true transition; repeated calls do nothing. Each target must implement
        /// IRefreshRelation for the cast to succeed.
        /// </summary>
        private void RefAndConfListSubscribe()
        {
            LogTrace.Method.Enter(this, "RefAndConfListSubscribe");
            if (!_deviceListsRefreshEnabled)
            {
                LogTrace.Trace(this, "RefreshDesired on Ref/ConfListDevice");
                _deviceListsRefreshEnabled = true;
                _segment.NodesInternal.D_NODE_REF_LIST_DEVICE.RefreshDesired();
                _segment.NodesInternal.CONFIGURED_NODES_LIST_DEVICE.RefreshDesired();
                foreach (IDataObjectBase dataObject in _additionalNodeShortListObjectsSubscriber.Targets)
                    ((IRefreshRelation) dataObject).RefreshDesired();
            }
            LogTrace.Method.TerminateNormally(this, "RefAndConfListSubscribe");
        }

        /// <summary>
        /// Counterpart of RefAndConfListSubscribe: NoRefreshDesired is sent only when refresh was
        /// on, so repeated calls send nothing.
        /// </summary>
        private void RefAndConfListUnsubscribe()
        {
            LogTrace.Method.Enter(this, "RefAndConfListUnsubscribe");
            if (_deviceListsRefreshEnabled)
            {
                LogTrace.Trace(this, "NoRefreshDesired on Ref/ConfListDevice");
                _deviceListsRefreshEnabled = false;
                _segment.NodesInternal.D_NODE_REF_LIST_DEVICE.NoRefreshDesired();
                _segment.NodesInternal.CONFIGURED_NODES_LIST_DEVICE.NoRefreshDesired();
                foreach (IDataObjectBase dataObject in _additionalNodeShortListObjectsSubscriber.Targets)
                    ((IRefreshRelation)dataObject).NoRefreshDesired();
            }
            LogTrace.Method.TerminateNormally(this, "RefAndConfListUnsubscribe");
        }

        /// <summary>
        /// Only value or flag changes matter here; subscription changes on these objects are
        /// ignored.
        /// </summary>
        private void ChangedIndication_AdditionalNodesShortListObjects(object sender, IPublishingReasons reason, object argument)
        {
            if (!reason.ValueChanged && !reason.FlagsChanged)
                return;

            LogTrace.Method.Enter(this, "ChangedIndication_AdditionalNodesShortListObjects");
            NodeDataMgrTiming.ChangedIndicationCalled();

            LogTrace.Trace(this, "C_H1_ENABLE raised ValueChanged or FlagsChanged");

            CreateShortList();
            
            LogTrace.Method.TerminateNormally(this, "ChangedIndication_AdditionalNodesShortListObjects");
        }

        /// <summary>
        /// Reacts only to consumers subscribing to or leaving the short list. The list is rebuilt
        /// first (it is built only while RefreshEnabled holds), then the device-list refresh is
        /// re-evaluated, since the short list needs both device lists.
        /// </summary>
        private void ChangedIndication_NODES_SHORT_LIST(object sender, IPublishingReasons reason, object argument)
        {
            if (!reason.RefreshDesired && !reason.NoRefreshDesired)
                return;

            LogTrace.Method.Enter(this, "ChangedIndication_NODES_SHORT_LIST");
            NodeDataMgrTiming.ChangedIndicationCalled();

            LogTrace.Trace(this, "NODES_SHORT_LIST raised (No)RefreshDesired");

            CreateShortList();
            TriggerNodeDataSubscriptionChanged();
            
            LogTrace.Method.TerminateNormally(this, "ChangedIndication_NODES_SHORT_LIST");
        }

        /// <summary>
        /// A changed node configuration can change which node data is needed, which configured
        /// nodes count as in the reference list, and the short-list content, so all three steps
        /// run.
        /// </summary>
        private void ChangedIndication_NodeConfig(object sender, IPublishingReasons reason, object argument)
        {
            if (!reason.FlagsChanged && !reason.ValueChanged)
                return;

            LogTrace.Method.Enter(this, "ChangedIndication_NodeConfig", sender);
            NodeDataMgrTiming.ChangedIndicationCalled();

            LogTrace.Trace(this, "NodeConfig raised Flags/ValueChanged");

            TriggerNodeDataSubscriptionChanged();

            SetupNodeDataForConfiguredNodesNotInRefList();

            CreateShortList();
            LogTrace.Method.TerminateNormally(this, "ChangedIndication_NodeConfig");
        }

        private void ChangedIndication_NodeTag(object sender, IPublishingReasons reason, object argument)
        {
            if (!reason.FlagsChanged && !reason.ValueChanged)
                return;

            LogTrace.Method.Enter(this, "ChangedIndication_NodeTag", sender);
            NodeDataMgrTiming.ChangedIndicationCalled();

            LogTrace.Trace(this, "NodeTag raised Flags/ValueChanged");

            CreateShortList();

            LogTrace.Method.TerminateNormally(this, "ChangedIndication_NodeTag");
        }

        /// <summary>
        /// A consumer subscribed to or left some node data object. After re-evaluating the
        /// subscriptions, the sender's current device data is copied into that node when it is
        /// already synchronized.
        /// </summary>
        private void ChangedIndication_VirtualNodeData(object sender, IPublishingReasons reason, object argument)
        {
            if (!reason.RefreshDesired && !reason.NoRefreshDesired)
                return;

            LogTrace.Method.Enter(this, "ChangedIndication_VirtualNodeData");
            NodeDataMgrTiming.ChangedIndicationCalled();
            LogTrace.Trace(this, "VirtualNodeData raised (No)RefreshDesired");

            TriggerNodeDataSubscriptionChanged();

            SetupNodeDataForConfiguredNodesNotInRefList();

            var subscriber = sender as IDataObjectBase;
            DbC.Require(this, subscriber != null, "Sender is no IDataObjectBase");

            CopySynchronizedDataAfterSubscribing(subscriber);

            LogTrace.Method.TerminateNormally(this, "ChangedIndication_VirtualNodeData");
        }
        /// <summary>
        /// Full update after the reference list changed. Unconfigured slots are set up first, so
        /// CreateShortList sees the slots written here when it looks up unconfigured indices; then
        /// membership, short list and subscriptions follow, and synchronization is checked again at
        /// the end.
        /// </summary>
        private void ChangedIndication_D_NODE_REF_LIST_DEVICE(object sender, IPublishingReasons reason, object argument)
        {
            if (!reason.ValueChanged && !reason.FlagsChanged)
                return;

            LogTrace.Method.Enter(this, "ChangedIndication_D_NODE_REF_LIST_DEVICE");
            // The sender must be a non-null data object; a null sender or one of another type
            // fails the contract.
            DbC.RequireParameterNotNull(this, sender);
            var dataObject = sender as IDataObjectBase;
            DbC.RequireParameterNotNull(this, dataObject);
            NodeDataMgrTiming.ChangedIndicationCalled();

            LogTrace.Trace(this, "D_NODE_REF_LIST_DEVICE changed (value or flags)");

            SetupDataDeviceAndUnconfiguredNodesList();
            SetupNodeDataForConfiguredNodesNotInRefList();
            CreateShortList();
            TriggerNodeDataSubscriptionChanged();

            _nodeDeviceListManager.CheckConfiguredNodeDataSynchronized();

            LogTrace.Method.TerminateNormally(this, "ChangedIndication_D_NODE_REF_LIST_DEVICE");
        }
        /// <summary>
        /// The configured-nodes device list affects the short list and the reference-list
        /// membership of configured nodes, but not the unconfigured slots.
        /// </summary>
        private void ChangedIndication_CONFIGURED_NODES_LIST_DEVICE(object sender, IPublishingReasons reason, object argument)
        {
            if (!reason.ValueChanged && !reason.FlagsChanged)
                return;

            LogTrace.Method.Enter(this, "ChangedIndication_CONFIGURED_NODES_LIST_DEVICE");
            NodeDataMgrTiming.ChangedIndicationCalled();

            DbC.RequireParameterNotNull(this, sender);
            var dataObject = sender as IDataObjectBase;
            DbC.RequireParameterNotNull(this, dataObject);
            LogTrace.Trace(this, "CONFIGURED_NODES_LIST_DEVICE changed (value or flags)");

            CreateShortList();
            SetupNodeDataForConfiguredNodesNotInRefList();

            LogTrace.Method.TerminateNormally(this, "ChangedIndication_CONFIGURED_NODES_LIST_DEVICE");
        }

        /// <summary>
        /// Finds the node owning the sender through its context: a CONFIGURED_NODES_LIST index
        /// token is checked first, then an UNCONFIGURED_NODES_LIST token. The node's bus address is
        /// handed to the list manager. When neither token exists, nothing is copied.
        /// </summary>
        private void CopySynchronizedDataAfterSubscribing(IDataObjectBase sender)
        {
            var context = sender.Context;
            object token = context["CONFIGURED_NODES_LIST"];
            if (token != null)
            {
                // The token must be a U32Value; its value is used directly as the index into the
                // node list.
                uint index = (token as U32Value).Value;
                var deviceAddress = _segment.Nodes.CONFIGURED_NODES_LIST[index].General.Address.ADDRESS.Value;
                _nodeDeviceListManager.CopyDataIfSynchronized(deviceAddress);
                return;
            }

            token = context["UNCONFIGURED_NODES_LIST"];
            if (token != null)
            {
                uint index = (token as U32Value).Value;
                var deviceAddress = _segment.Nodes.UNCONFIGURED_NODES_LIST[index].General.Address.ADDRESS.Value;
                _nodeDeviceListManager.CopyDataIfSynchronized(deviceAddress);
                return;
            }
        }

        /// <summary>
        /// Re-evaluates node-data subscriptions through the list manager. Device-list refresh stays
        /// on when SubscribeNodeData returns true or the short list is refresh-enabled. Example:
        /// SubscribeNodeData returns false and nobody subscribes to NODES_SHORT_LIST, so
        /// RefAndConfListUnsubscribe runs, which acts only if refresh was on.
        /// </summary>
        private void TriggerNodeDataSubscriptionChanged()
        {
            LogTrace.Method.Enter(this, "TriggerNodeDataSubscriptionChanged");

            var oldDeviceListsRefreshEnabled = _nodeDeviceListManager.SubscribeNodeData();
            _nodeDeviceListManager.UnsubscribeNodeData();

            if (oldDeviceListsRefreshEnabled || _segment.Nodes.NODES_SHORT_LIST.RefreshEnabled)
                RefAndConfListSubscribe();
            else
                RefAndConfListUnsubscribe();

            LogTrace.Method.TerminateNormally(this, "TriggerNodeDataSubscriptionChanged");
        }

        /// <summary>
        /// While the reference list is not synchronized its value is replaced by an empty array, so
        /// the reservation loop below reserves nothing. The later steps then work from an empty
        /// reference list.
        /// </summary>
        private void SetupDataDeviceAndUnconfiguredNodesList()
        {
            LogTrace.Method.Enter(this, "SetupDataDeviceAndUnconfiguredNodesList");

            if (!_segment.NodesInternal.D_NODE_REF_LIST_DEVICE.IsSourceSynchronized)
                _segment.NodesInternal.D_NODE_REF_LIST_DEVICE.NODE_REF_LIST.Value = new NodeRefListItem[0];

            _nodeDeviceListManager.CheckConfiguredNodeDataSynchronized();
            _nodeDeviceListManager.RemoveOutdatedNodeDataContexts();
         
            ReserveDataIndicesForNodesInRefList();
            ResetDisappearedUnconfiguredNodes();


            LogTrace.Method.TerminateNormally(this, "SetupDataDeviceAndUnconfiguredNodesList");
        }

        /// <summary>
        /// Every reference-list address gets a node data entry. Configured nodes only reserve it.
        /// For unconfigured nodes, the returned index selects the UNCONFIGURED_NODES_LIST slot.
        /// </summary>
        private void ReserveDataIndicesForNodesInRefList()
        {
            LogTrace.Method.Enter(this, "ReserveDataIndicesForNodesInRefList");

            foreach (var listItem in _segment.NodesInternal.D_NODE_REF_LIST_DEVICE.NODE_REF_LIST.Value)
            {
                if (listItem.STATUS.ConfiguredNodeAddressSet)
                {
                    _nodeDeviceListManager.ReserveNodeDataEntry(listItem.ADDRESS);
                    continue;
                }

                var index = _nodeDeviceListManager.ReserveNodeDataEntry(listItem.ADDRESS);
                var unconfiguredNode = _segment.Nodes.UNCONFIGURED_NODES_LIST[index];
                // The slot is written only when it holds another address or none. Example: address
                // 20 reserves index 3 and slot 3 still holds 17, so slot 3 becomes address 20 and
                // is marked valid; if it already held 20, nothing is written.
                if (unconfiguredNode.General.Address.ADDRESS.Value != listItem.ADDRESS || unconfiguredNode.General.Address.ADDRESS.IsNotApplicable)
                {
                    LogTrace.Trace(this, @"UNCONFIGURED_NODES_LIST: new entry added: " + listItem.ADDRESS + @" @ " + index);
                    unconfiguredNode.General.Address.ADDRESS.Value = listItem.ADDRESS;
                    unconfiguredNode.IsListEntryValid.Value = true;
                    // Writing the value must also clear the not-applicable state of the flag.
                    DbC.Assert(this, unconfiguredNode.IsListEntryValid.IsApplicable, "unconfigured IsListEntryValid: Inverting IsNotApplicable does not work");
                }
            }
            LogTrace.Method.TerminateNormally(this, "ReserveDataIndicesForNodesInRefList");
            
        }

    
        /// <summary>
        /// Scans the first 32 unconfigured slots. Each valid slot whose address is no longer an
        /// unconfigured reference-list entry is invalidated, its subtree is marked not
        /// device-synchronized, and then reset to defaults.
        /// </summary>
        private void ResetDisappearedUnconfiguredNodes()
        {
            LogTrace.Method.Enter(this, "ResetDisappearedUnconfiguredNodes");

            for (int index = 0; index < 32; index++)
            {
                var unconfiguredNode = _segment.Nodes.UNCONFIGURED_NODES_LIST[index];
                if (!unconfiguredNode.IsListEntryValid.Value || _nodeDeviceListManager.IsUnconfiguredAddressInRefList(unconfiguredNode.General.Address.ADDRESS.Value))
                    continue;

                LogTrace.Trace(this, @"UNCONFIGURED_NODES_LIST: entry removed: " + unconfiguredNode.General.Address.ADDRESS.Value + @" @ " + index);
                // The entry is marked invalid before the visitors run; the assert below checks
                // that resetting to defaults keeps it invalid.
                unconfiguredNode.IsListEntryValid.Value = false;
                var setDeviceSynchronizedVisitor = new SetDeviceSynchronizedVisitor(false);
                unconfiguredNode.Treenode.VisitHierarchy(setDeviceSynchronizedVisitor);
                var setDefaultVisitor = new SetDefaultVisitor();
                unconfiguredNode.Treenode.VisitHierarchy(setDefaultVisitor);
            
                DbC.Assert(this, !unconfiguredNode.IsListEntryValid.Value, "IsListEntryValid: SetDefaultVisitor changed my value");
            }
            LogTrace.Method.TerminateNormally(this, "ResetDisappearedUnconfiguredNodes");
        }

        /// <summary>
        /// Builds the short list only when both device lists and H1 enable are source-synchronized
        /// and the short list is refresh-enabled. Otherwise the short list is marked unsynchronized
        /// and its tag subscriptions are dropped.
        /// </summary>
        private void CreateShortList()
        {
            LogTrace.Method.Enter(this, "CreateShortList");

            if (_segment.NodesInternal.D_NODE_REF_LIST_DEVICE.IsSourceSynchronized &&
                _segment.NodesInternal.CONFIGURED_NODES_LIST_DEVICE.IsSourceSynchronized &&
                _segment.General.C_H1_ENABLE.IsSourceSynchronized &&
                _segment.Nodes.NODES_SHORT_LIST.RefreshEnabled)
            {
                var shortList = new TempShortList();
                // With H1 disabled the temporary list stays empty, and an empty short list is
                // still published.
                if (_segment.General.C_H1_ENABLE.Value)
                {
                    // Configured items are entered first, keyed by address. A reference-list entry
                    // for the same address only replaces STATUS. Example: configured node 5 plus
                    // reference entry 5 gives one item built from the configured entry with the
                    // reference status.
                    foreach (ConfiguredNodesListDeviceItem item in _segment.NodesInternal.CONFIGURED_NODES_LIST_DEVICE.Value)
                    {
                        var node = new NodesShortListItem(item);
                        shortList[item.ADDRESS] = node;
                    }

                    foreach (NodeRefListItem item in _segment.NodesInternal.D_NODE_REF_LIST_DEVICE.NODE_REF_LIST.Value)
                    {
                        DbC.Assert(this, item.STATUS.DescriptionValid, "Found node with DescriptionValid == false in D_NODE_REF_LIST_DEVICE ??");
                        // Stays -1 for nodes with a configured address; otherwise it holds the
                        // node's slot in UNCONFIGURED_NODES_LIST.
                        int unconfiguredIndex = -1;
                        if (!item.STATUS.ConfiguredNodeAddressSet)
                            unconfiguredIndex = _nodeDeviceListManager.FindUnconfiguredNodeIndex(item.ADDRESS);

                        var existingNode = shortList[item.ADDRESS];
                        if (existingNode != null)
                            existingNode.STATUS = item.STATUS;
                        else
                        {
                            // ReSharper disable once InconsistentNaming
                            var shortListItem = new NodesShortListItem(item, unconfiguredIndex);
                            shortList[item.ADDRESS] = shortListItem;
                        }
                    }
                }

                var shortListValues = shortList.GetList();

                // Berechne Diagnosen nach der Vollständigkeit
                foreach (var shortListItem in shortListValues)
                    shortListItem.DiagState = CalculateNodeDiagState(shortListItem.STATUS);

                _shortListTagMgr.NodesShortListGetTags(shortListValues);

                // Writes the device value only when the content differs or the short list is not
                // yet synchronized, which avoids needless change indications.
                if (ShortListChanged(shortListValues) || !_segment.Nodes.NODES_SHORT_LIST.IsSourceSynchronized)
                    _segment.Nodes.NODES_SHORT_LIST.DeviceValue = new GenericListValue<NodesShortListItem>(shortListValues);
            }
            else
            {
                _segment.Nodes.NODES_SHORT_LIST.IsSourceSynchronized = false;
                _shortListTagMgr.UnsubscribeNodesShortListTags();
            }
            LogTrace.Method.TerminateNormally(this, "CreateShortList");
        }

        /// <summary>
        /// Counts only entries that match the address and have the configured-address flag; an
        /// unconfigured node on the same address does not count.
        /// </summary>
        private static bool IsConfiguredNodeInRefList(GenericListDataObject<NodeRefListItem> refList, byte address)
        {
            foreach (var item in refList.Value)
            {
                if (item.ADDRESS == address && item.STATUS.ConfiguredNodeAddressSet)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps each configured node's IsListEntryInRefList flag and status in line with the
        /// reference list. Flags are written only when they differ, so unchanged values raise no
        /// change indications.
        /// </summary>
        private void SetupNodeDataForConfiguredNodesNotInRefList()
        {
            // Without a synchronized reference list, no configured node can be confirmed: all are
            // marked absent and their status record unsynchronized.
            if (!_segment.NodesInternal.D_NODE_REF_LIST_DEVICE.IsSourceSynchronized)
            {
                foreach (DmaNodeOnlineDeviceModelConfigured item in _segment.Nodes.CONFIGURED_NODES_LIST)
                {
                    if (item.IsListEntryInRefList.Value)
                        item.IsListEntryInRefList.Value = false;
                    if (item.General.STATUS.RecordIsSourceSynchronized)
                        item.General.STATUS.RecordIsSourceSynchronized = false;
                }
                return;
            }
            foreach (DmaNodeOnlineDeviceModelConfigured item in _segment.Nodes.CONFIGURED_NODES_LIST)
            {
                // Invalid entries only lose the membership flag; their status is left alone.
                if (!item.IsListEntryValid.Value)
                {
                    if (item.IsListEntryInRefList.Value)
                        item.IsListEntryInRefList.Value = false;
                    continue;
                }

                var isFound = IsConfiguredNodeInRefList(_segment.NodesInternal.D_NODE_REF_LIST_DEVICE.NODE_REF_LIST, item.Address);
            
                if (item.IsListEntryInRefList.Value != isFound)
                    item.IsListEntryInRefList.Value = isFound;

                if (!isFound)
                {
                    // Nur auf NO_NODE_DESCR_AVAIL setzen, wenn nicht STATUS_ONLY_CONFIGURED gesetzt werden soll
                    var status = item.General.STATUS.DeviceValue as NodeStatus;
                    // A synchronized status that already reports only-configured is kept; any
                    // other status of an absent node becomes NO_NODE_DESCR_AVAIL.
                    if (item.General.STATUS.IsSourceSynchronized && status.OnlyConfiguredSet)
                        continue;

                    var statusDevice = new NodeStatusDevice(NodeStatus.NodeStateEnum.NO_NODE_DESCR_AVAIL);
                    item.General.STATUS.DeviceValue = statusDevice;
                }
            }   
        }


        /// <summary>
        /// Compares item by item in list order, so the same items in another order count as a
        /// change. When the lengths differ, or at the first unequal pair, the list counts as
        /// changed. A diff is traced only when trace logging is enabled.
        /// </summary>
        private bool ShortListChanged(NodesShortListItem[] newNodesShortList)
        {
            var oldNodesShortList = _segment.Nodes.NODES_SHORT_LIST.Value;
            if (oldNodesShortList.Length == newNodesShortList.Length)
            {
                var equalItems = true;
                for (var i = 0; i < oldNodesShortList.Length; i++)
                {
                    var oldItem = oldNodesShortList[i];
                    var newItem = newNodesShortList[i];
                    if (!oldItem.Equals(newItem))
                    {
                        equalItems = false;
                        break;
                    }
                }
                if (equalItems)
                    return false;
            }
            if (Log.IsEnabledFor.Trace(this))
            {
                if (!oldNodesShortList.Equals(newNodesShortList))
                {
                    var traceMessage = @"NODES_SHORT_LIST changed: " + GetNodesShortListDiff(oldNodesShortList, newNodesShortList);
                    LogTrace.Trace(this, traceMessage);
                }
            }
            return true;
        }

        // Changes since old list:
        // '+' means adding or new node
        // '-' means deleted node
        // '~' means changed node
        // x(<old>-><new>) means changed node state: old to new
        string GetNodesShortListDiff(NodesShortListItem[] oldList, NodesShortListItem[] newList)
        {
            // Builds the trace text in three passes over the lists: removed addresses, then
            // changed status, then added addresses. Example: old {3, 5}, new {5 with another
            // status, 7} gives "-3; ~5 (old -> new); +7; ".
            string diff = string.Empty;
            foreach (var oldNode in oldList)
            {
                var matchingNewNode = GetNode(oldNode.ADDRESS, newList);
                if (matchingNewNode == null)
                    diff += @"-" + oldNode.ADDRESS + @"; ";
            }
            foreach (var oldNode in oldList)
            {
                var matchingNewNode = GetNode(oldNode.ADDRESS, newList);
                if (matchingNewNode != null && !oldNode.STATUS.Equals(matchingNewNode.STATUS))
                    diff += @"~" + oldNode.ADDRESS + @" (" + oldNode.STATUS + @" -> " + matchingNewNode.STATUS + @"); ";
            }
            foreach (var newNode in newList)
            {
                var matchingOldNode = GetNode(newNode.ADDRESS, oldList);
                if (matchingOldNode == null)
                    diff += @"+" + newNode.ADDRESS + @"; ";
            }
            return diff;
        }

        /// <summary>
        /// Linear search returning the first node with the address, or null when none matches.
        /// </summary>
        NodesShortListItem GetNode(byte address, NodesShortListItem[] list)
        {
            foreach (var node in list)
            {
                if (node.ADDRESS == address)
                    return node;
            }
            return null;
        }
        /// <summary>
        /// Yields Ok unless both UI-mode objects hold secure values; only then does the segment
        /// diagnosis rule evaluate the status with segment index and UI mode. The enum is returned
        /// as its integer value.
        /// </summary>
        private int CalculateNodeDiagState(NodeStatus nodeStatus)
        {
            ExtendedNamurStatus returnValue = ExtendedNamurStatus.Ok;

            if (!_objUiModeSegment.IsInsecure && !_objUiModeEnabled.IsInsecure)
            {
                returnValue = DiagnosticSegmentStateCalculationRule.CalculateConfiguredNodeStatus(_segmentIndex, _objUiModeSegment.Value, _objUiModeEnabled.Value, nodeStatus);
            }
            return (int)returnValue;
        }

        #region Implement Idisposable

        /// <summary>
        /// Runs the managed cleanup and suppresses finalization of this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed cleanup only: the list manager is disposed first, then all listeners are torn
        /// down. This requires DecorationFinished to have run, since the fields are set there.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _nodeDeviceListManager.Dispose();
                TeardownDeviceListListeners();
            }
        }

        #endregion
    }
}
