/*
 * Tracks, for the 32 configured node slots of one segment, whether this manager holds a refresh
 * request on each node's TAG. NodesShortListGetTags drops requests for slots no longer configured
 * in the short list, adds requests for new ones, and copies synchronized TAG values into the list
 * items. While a slot is subscribed, RefreshCountChanged watches its TAG's refresh count. When the
 * count is exactly 1, the node's RAW_DATA priority is set Low; when it leaves 1 or reaches 0, the
 * Priority entry is cleared again. UnsubscribeNodesShortListTags releases every slot and undoes
 * any lowered priority.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
    /// <summary>
    /// Subscribes/unsubscribes the node TAGs for nodes in the node short list.
    /// </summary>
    /// <remarks>
    /// This class handles the number of refresh subscriptions to the TAG tags. It takes
    /// the refreshes of real configures nodes and the nodes in the node short list into account!
    /// </remarks>
    public class NodesShortListTagManager
    {
        #region Private Fields

        private readonly Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineDeviceModelContainer _segment;
        /// <summary>
        /// One entry per configured node slot, 0 to 31. It is true while this manager holds a
        /// refresh request on that slot's TAG, so each TAG is subscribed at most once.
        /// </summary>
        private readonly bool[] _tagSubscribed = new bool[32];
        /// <summary>
        /// True while this manager has set the slot's RAW_DATA priority to Low. UnsubscribeTag
        /// resets it, and SubscribeTag asserts it is false.
        /// </summary>
        private readonly bool[] _lowPrio = new bool[32];

        #endregion

        #region Ctor

        public NodesShortListTagManager(Adm.DeviceModel.Container.DmaSegment.SegmentOnlineDeviceModelContainer segment)
        {
            _segment = segment;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Unsubscribes the TAG for all tracked TAGs.
        /// </summary>
        public void UnsubscribeNodesShortListTags()
        {
            LogTrace.Method.Enter(this, "UnsubscribeNodesShortListTags");

            // Releases every subscribed slot regardless of any list. Each flag is cleared before
            // UnsubscribeTag drops the request and any low priority.
            for (int i = 0; i < 32; i++)
                if (_tagSubscribed[i])
                {
                    _tagSubscribed[i] = false;

                    var rawDataObject = _segment.Nodes.CONFIGURED_NODES_LIST[i].RAW_DATA;

                    UnsubscribeTag(
                        i,
                        rawDataObject.TAG,
                        rawDataObject);
                }

            LogTrace.Method.TerminateNormally(this, "UnsubscribeNodesShortListTags");
        }

        /// <summary>
        /// Returns true only when some item has this index and a configured node address set. A
        /// negative index or an empty list gives false. Example: items {INDEX 5 set, INDEX 7 not
        /// set} give false for 7.
        /// </summary>
        private bool IsConfiguredInShortList(int index, NodesShortListItem[] nodesShortList)
        {
            if (index >= 0)
            {
                foreach (var item in nodesShortList)
                    if ((item.INDEX == index) && item.STATUS.ConfiguredNodeAddressSet)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Subscribes the TAG for all shortlist nodes and unsubscribes it for not
        /// shortlisted nodes.
        /// </summary>
        /// <param name="nodesShortList">Node shortlist</param>
        public void NodesShortListGetTags(NodesShortListItem[] nodesShortList)
        {
            // Example: with slots 3 and 5 subscribed and configured entries for 5 and 7, slot 3 is
            // released, 5 stays, and 7 is subscribed; TAG values are then copied for 5 and 7 once
            // synchronized. An empty list releases every slot, and a null list throws.
            LogTrace.Method.Enter(this, "NodesShortListGetTags", nodesShortList);

            // unsubscribe other nodes
            for (int i = 0; i < 32; i++)
                if (_tagSubscribed[i]
                    && !IsConfiguredInShortList(i, nodesShortList))
                {
                    _tagSubscribed[i] = false;

                    var rawDataObject = _segment.Nodes.CONFIGURED_NODES_LIST[i].RAW_DATA;

                    UnsubscribeTag(
                        i,
                        rawDataObject.TAG,
                        rawDataObject);
                }

            // check for new or existing short list entries
            foreach (var nodeListItem in nodesShortList)
                if (nodeListItem.STATUS.ConfiguredNodeAddressSet)
                {
                    // nodeListItem is configured node
                    int index = nodeListItem.INDEX;

                    // reject invalid indices
                    if (index >= 0 && index < 32)
                    {
                        // Indices outside 0 to 31 never get here. Entries that share an index
                        // reuse one subscription, and each receives the TAG.
                        var rawDataObject = _segment.Nodes.CONFIGURED_NODES_LIST[index].RAW_DATA;

                        if (!_tagSubscribed[index])
                        {
                            _tagSubscribed[index] = true;

                            SubscribeTag(
                                index,
                                rawDataObject.TAG,
                                rawDataObject);
                        }

                        // A TAG that is not synchronized yet, as a just-subscribed one may be,
                        // leaves the item's TAG unchanged until a later call copies it.
                        if (rawDataObject.TAG.IsSourceSynchronized)
                        {
                            LogTrace.Trace(this, "Copying TAG into short list for index " + index);
                            nodeListItem.TAG = rawDataObject.TAG.Value;
                        }
                    }
                }

            LogTrace.Method.TerminateNormally(this, "NodesShortListGetTags");
        }

        #endregion

        #region Private Methods

        private void SubscribeTag(
            int index,
            RefreshCountingStringDataObject tagObj,
            DataObjectBase rawDataObj)
        {
            LogTrace.Method.Enter(this, "SubscribeTag", tagObj, rawDataObj);

            // UnsubscribeTag resets this flag, so a true value here means a slot was left at low
            // priority.
            DbC.Assert(this, !_lowPrio[index], "Priority was not set back on unsubscribe!");

            // The handler is attached before RefreshDesired, so a count change caused by this
            // request already reaches it; if the count goes from 0 to 1, the RAW_DATA priority is
            // lowered.
            tagObj.RefreshCountChanged += RefreshCountChanged;
            tagObj.RefreshDesired();

            LogTrace.Method.TerminateNormally(this, "SubscribeTag");
        }

        private void UnsubscribeTag(
            int index,
            RefreshCountingStringDataObject tagObj,
            DataObjectBase rawDataObj)
        {
            LogTrace.Method.Enter(this, "UnsubscribeTag", tagObj, rawDataObj);

            // This manager's own request should still be counted, so the count must be at least 1
            // here.
            DbC.Assert(this, tagObj.RefreshCount >= 1, "RefreshCount is invalid when unsubscribing node TAG");

            // Detached before NoRefreshDesired, so a count change from this release no longer
            // reaches the handler; the priority is therefore restored explicitly below.
            tagObj.RefreshCountChanged -= RefreshCountChanged;
            tagObj.NoRefreshDesired();

            // maybe we have to undo priority changes
            if (_lowPrio[index])
            {
                _lowPrio[index] = false;

                // Context captured before the priority change and passed with the notification
                // below.
                var oldContext = rawDataObj.Context;

                ChangePrioLowToNormal(rawDataObj);

                if (rawDataObj.RefreshEnabled)
                    rawDataObj.FireSubscriber(PublishingReasons.CreateContextChanged, oldContext);
            }

            LogTrace.Method.TerminateNormally(this, "UnsubscribeTag");
        }

        private void ChangePrioNormalToLow(DataObjectBase obj)
        {
            LogTrace.Method.Enter(this, "ChangePrioNormalToLow", obj);

            var oldContext = obj.Context;

            // A missing Priority entry counts as normal, because ChangePrioLowToNormal restores
            // normal by clearing the entry.
            var oldPrio = obj.Context["Priority"];

            DbC.Assert(this, oldPrio == null || (CommunicationContext.Priority)oldPrio == CommunicationContext.Priority.Normal,
                "oldPrio is not null or Normal");

            obj.SetContextEntry("Priority",
                            CommunicationContext.Priority.Low);

            // Subscribers are told of the context change only while refresh is enabled, and they
            // get the old context for comparison.
            if (obj.RefreshEnabled)
                obj.FireSubscriber(PublishingReasons.CreateContextChanged, oldContext);

            LogTrace.Method.TerminateNormally(this, "ChangePrioNormalToLow");
        }

        private void ChangePrioLowToNormal(DataObjectBase obj)
        {
            LogTrace.Method.Enter(this, "ChangePrioLowToNormal", obj);

            var oldContext = obj.Context;

            var oldPrio = obj.Context["Priority"];

            DbC.Assert(this, oldPrio != null, "oldPrio is null");
            DbC.Assert(this, (CommunicationContext.Priority)oldPrio == CommunicationContext.Priority.Low, "oldPrio is not Low");

            // Normal is expressed by a null entry rather than the Normal value; the assertion in
            // ChangePrioNormalToLow accepts either.
            obj.SetContextEntry("Priority", null);

            if (obj.RefreshEnabled)
                obj.FireSubscriber(PublishingReasons.CreateContextChanged, oldContext);

            LogTrace.Method.TerminateNormally(this, "ChangePrioLowToNormal");
        }

        private void RefreshCountChanged(IDataObjectBase senderObject, int oldRefreshCount)
        {
            LogTrace.Method.Enter(this, "RefreshCountChanged", senderObject);

            var tagObj = senderObject as RefreshCountingStringDataObject;
            DbC.Require(this, tagObj != null, "senderObject is null or invalid");

            // The TAG's context must carry the node index under CONFIGURED_NODES_LIST. If it is
            // missing or not a U32Value, reading Value throws, and an index of 32 or more overruns
            // the 32-slot arrays.
            uint nodeIndex = (tagObj.Context["CONFIGURED_NODES_LIST"] as U32Value).Value;

            var rawDataObj = _segment.Nodes.CONFIGURED_NODES_LIST[nodeIndex].RAW_DATA;

            DbC.Require(this, rawDataObj != null, "senderObject.Parent is null or not a record!");

            // Worked cases: 0 to 1 or 2 to 1 sets Low. 1 to 2 or 1 to 0 restores normal through
            // the oldRefreshCount test or the zero test. 3 to 2 changes nothing. The _lowPrio flag
            // keeps each change from being applied twice.
            if (tagObj.RefreshCount == 1)
            {
                if (!_lowPrio[nodeIndex])
                {
                    _lowPrio[nodeIndex] = true;
                    ChangePrioNormalToLow(rawDataObj);
                }
            }
            else if ((tagObj.RefreshCount == 0) || (oldRefreshCount == 1))
            {
                if (_lowPrio[nodeIndex])
                {
                    _lowPrio[nodeIndex] = false;
                    ChangePrioLowToNormal(rawDataObj);
                }
            }

            LogTrace.Method.TerminateNormally(this, "RefreshCountChanged");
        }

        #endregion
    }
}
