/*
 * Keeps the session's current alarm list and alarm summary in step with the device's system,
 * segment and node alarm flags. Activate and Deactivate attach and detach it as a subscriber, and
 * every notification it receives goes through ChangedIndication into Calculate, which branches on
 * the kind of sender. When the selected segment changes while enabled, Calculate discards the old
 * flag map and rebuilds it from the system and segment Prepare methods. A change of the configured
 * nodes list rebuilds the separate node map, and a secure change of a mapped Boolean flag adds or
 * removes its item in alarmList. Diagnostic state changes feed the summary, and every call ends by
 * recomputing whether the published list is source-synchronized.
 */
using System;
using System.Collections;
using Briririx.Adm.DeviceModel.Algorithms.Diagnostics;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.Algorithms.Diagnostics
{
  /// <summary>
  /// Its state lives in the two hash maps and alarmList. The same container object is the value for
  /// both its alarm key and its warning key, so a change in either flag reaches one shared list
  /// item.
  /// </summary>
  class CurrentAlarmSubscriber: ISyncSubscriber
  {
    /// <summary>
    /// Source of every data object read or written here; per-segment data is reached by indexing
    /// Segment with the segment id.
    /// </summary>
    readonly DiagnosticsSession session;

    /// <summary>
    /// Set only while the segment rebuild in Calculate runs, so a SegmentId or Enabled notification
    /// arriving during it skips the rebuild.
    /// </summary>
    bool preventRecursion = false;
    /// <summary>
    /// Maps system and segment flag objects to AlarmListDeviceContainer; paired alarm and warning
    /// keys share one container, so Count counts keys, not alarms.
    /// </summary>
    readonly Hashtable alarmsHash = new Hashtable();
    /// <summary>
    /// Holds node flags only for nodes that the configured nodes short list reports with an alarm
    /// or warning active; rebuilt from scratch whenever that list changes.
    /// </summary>
    readonly Hashtable nodeAlarmsHash = new Hashtable();
    /// <summary>
    /// Items currently active, in the order they became active; published as an array to
    /// CurrentAlarmList.
    /// </summary>
    readonly ArrayList alarmList = new ArrayList();
    /// <summary>
    /// Segment whose alarms are currently prepared; -1 differs from any byte, so the first secure,
    /// enabled selection notification always triggers a rebuild.
    /// </summary>
    int oldSegmentId = -1;


    /// <summary>
    /// Only stores the session; nothing is subscribed until Activate.
    /// </summary>
    public CurrentAlarmSubscriber(DiagnosticsSession session)
    {
      this.session = session;
    } // CurrentAlarmSubscriber


    public void Activate()
    {
      // The flags Deactivate unsubscribed are subscribed again; a new segment rebuilds them below.
      foreach (IDataObjectBase key in alarmsHash.Keys)
      {
        key.AddUsingSubscriberFireUpdate(this);
      } // foreach

      // SegmentId and Enabled use the FireUpdate variant so their current values reach Calculate
      // and the selected segment can be prepared; the general DiagnosticState uses plain
      // AddUsingSubscriber.
      session.UIMode.SegmentId.AddUsingSubscriberFireUpdate(this);
      session.UIMode.Enabled.AddUsingSubscriberFireUpdate(this);
      session.General.DiagnosticState.AddUsingSubscriber(this);
    } // Activate


    /// <summary>
    /// Removes the subscriptions Activate made; alarmsHash keeps its entries so a later Activate
    /// can subscribe the same keys again.
    /// </summary>
    public void Deactivate()
    {
      session.UIMode.SegmentId.RemoveUsingSubscriber(this);
      session.UIMode.Enabled.RemoveUsingSubscriber(this);
      session.General.DiagnosticState.RemoveUsingSubscriber(this);

      foreach (IDataObjectBase key in alarmsHash.Keys)
      {
        key.RemoveUsingSubscriber(this);
	    } // foreach
    } // Deactivate


   /// <summary>
   /// Registers the segment-independent flags: primary and secondary supply voltage low and high,
   /// whose items name the measured value, and the board configuration mismatch, which has only an
   /// alarm flag. Items use -1 for both segment and node.
   /// </summary>
   void PrepareSystemAlarms()
    {
      // supply voltage primary
      alarmsHash[session.SupplyVoltage.U_PWR_PRI.AlarmLow.ALARM_STATE]
        = alarmsHash[session.SupplyVoltage.U_PWR_PRI.AlarmLow.WARNING_STATE]
        = new AlarmListDeviceContainer(session.SupplyVoltage.U_PWR_PRI.AlarmLow.ALARM_STATE, session.SupplyVoltage.U_PWR_PRI.AlarmLow.WARNING_STATE, new AlarmListDeviceItem(-1, -1, session.SupplyVoltage.U_PWR_PRI.AlarmLow.DeviceParameterName, session.SupplyVoltage.U_PWR_PRI.Actual.FullQualifiedName));

	    // The high limit gets its own container, so low and high of the same voltage appear as
	    // separate list items.
	    alarmsHash[session.SupplyVoltage.U_PWR_PRI.AlarmHigh.ALARM_STATE]
        = alarmsHash[session.SupplyVoltage.U_PWR_PRI.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(session.SupplyVoltage.U_PWR_PRI.AlarmHigh.ALARM_STATE, session.SupplyVoltage.U_PWR_PRI.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem(-1, -1, session.SupplyVoltage.U_PWR_PRI.AlarmHigh.DeviceParameterName, session.SupplyVoltage.U_PWR_PRI.Actual.FullQualifiedName));

      // supply voltage secondary
      alarmsHash[session.SupplyVoltage.U_PWR_SEC.AlarmLow.ALARM_STATE]
        = alarmsHash[session.SupplyVoltage.U_PWR_SEC.AlarmLow.WARNING_STATE]
        = new AlarmListDeviceContainer(session.SupplyVoltage.U_PWR_SEC.AlarmLow.ALARM_STATE, session.SupplyVoltage.U_PWR_SEC.AlarmLow.WARNING_STATE, new AlarmListDeviceItem(-1, -1, session.SupplyVoltage.U_PWR_SEC.AlarmLow.DeviceParameterName, session.SupplyVoltage.U_PWR_SEC.Actual.FullQualifiedName));

	    alarmsHash[session.SupplyVoltage.U_PWR_SEC.AlarmHigh.ALARM_STATE]
        = alarmsHash[session.SupplyVoltage.U_PWR_SEC.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(session.SupplyVoltage.U_PWR_SEC.AlarmHigh.ALARM_STATE, session.SupplyVoltage.U_PWR_SEC.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem(-1, -1, session.SupplyVoltage.U_PWR_SEC.AlarmHigh.DeviceParameterName, session.SupplyVoltage.U_PWR_SEC.Actual.FullQualifiedName));

      // Null warning slot and null value reference: only the alarm flag is keyed, and the item
      // uses the object's Name.
      alarmsHash[session.Board.A_EXT_BOARD_CFG_MISMATCH.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(session.Board.A_EXT_BOARD_CFG_MISMATCH.Alarm.ALARM_STATE, null, new AlarmListDeviceItem(-1, -1, session.Board.A_EXT_BOARD_CFG_MISMATCH.Name, null));
    } // PrepareSystemAlarms


    /// <summary>
    /// Registers the per-segment flags for segmentId, tagging each item with the segment and node
    /// -1; flags with only one state key leave the other container slot null.
    /// </summary>
    void PrepareSegmentAlarms(byte segmentId)
    {
      // Indexed with the byte id; all entries below come from this one segment container.
      Adm.DeviceModel.Container.DmaSegment.SegmentOnlineSessionContainer segment = session.Segment[segmentId];

      alarmsHash[segment.Alarms.H1_LL_NODE_MISSING.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(segment.Alarms.H1_LL_NODE_MISSING.Alarm.ALARM_STATE, null, new AlarmListDeviceItem((int)segmentId, -1, segment.Alarms.H1_LL_NODE_MISSING.Alarm.DeviceParameterName, null));

      // Warning-only: the alarm slot is null and only WARNING_STATE is a key.
      alarmsHash[segment.Alarms.H1_LL_NODE_UNKNOWN.Alarm.WARNING_STATE]
        = new AlarmListDeviceContainer(null, segment.Alarms.H1_LL_NODE_UNKNOWN.Alarm.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.Alarms.H1_LL_NODE_UNKNOWN.Alarm.DeviceParameterName, null));

      alarmsHash[segment.Alarms.A_H1_TRUNKALARM.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(segment.Alarms.A_H1_TRUNKALARM.Alarm.ALARM_STATE, null, new AlarmListDeviceItem((int)segmentId, -1, segment.Alarms.A_H1_TRUNKALARM.Alarm.DeviceParameterName, null));

      alarmsHash[segment.MeasuredData.H1_DC_UNBALANCE.AlarmLow.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_DC_UNBALANCE.AlarmLow.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_DC_UNBALANCE.AlarmLow.ALARM_STATE, segment.MeasuredData.H1_DC_UNBALANCE.AlarmLow.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_DC_UNBALANCE.AlarmLow.DeviceParameterName, segment.MeasuredData.H1_DC_UNBALANCE.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_DC_UNBALANCE.AlarmHigh.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_DC_UNBALANCE.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_DC_UNBALANCE.AlarmHigh.ALARM_STATE, segment.MeasuredData.H1_DC_UNBALANCE.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_DC_UNBALANCE.AlarmHigh.DeviceParameterName, segment.MeasuredData.H1_DC_UNBALANCE.Actual.FullQualifiedName));

      // Current limits are warning-only, low and high each in its own container.
      alarmsHash[segment.MeasuredData.H1_I.AlarmLow.WARNING_STATE]
        = new AlarmListDeviceContainer(null, segment.MeasuredData.H1_I.AlarmLow.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_I.AlarmLow.DeviceParameterName, segment.MeasuredData.H1_I.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_I.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(null, segment.MeasuredData.H1_I.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_I.AlarmHigh.DeviceParameterName, segment.MeasuredData.H1_I.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_JITTER_LEVEL.AlarmHigh.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_JITTER_LEVEL.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_JITTER_LEVEL.AlarmHigh.ALARM_STATE, segment.MeasuredData.H1_JITTER_LEVEL.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_JITTER_LEVEL.AlarmHigh.DeviceParameterName, segment.MeasuredData.H1_JITTER_LEVEL.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_NOISE_LEVEL.AlarmHigh.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_NOISE_LEVEL.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_NOISE_LEVEL.AlarmHigh.ALARM_STATE, segment.MeasuredData.H1_NOISE_LEVEL.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_NOISE_LEVEL.AlarmHigh.DeviceParameterName, segment.MeasuredData.H1_NOISE_LEVEL.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh.ALARM_STATE, segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh.DeviceParameterName, segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow.ALARM_STATE, segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow.DeviceParameterName, segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_U.AlarmLow.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_U.AlarmLow.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_U.AlarmLow.ALARM_STATE, segment.MeasuredData.H1_U.AlarmLow.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_U.AlarmLow.DeviceParameterName, segment.MeasuredData.H1_U.Actual.FullQualifiedName));

      alarmsHash[segment.MeasuredData.H1_U.AlarmHigh.ALARM_STATE]
        = alarmsHash[segment.MeasuredData.H1_U.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(segment.MeasuredData.H1_U.AlarmHigh.ALARM_STATE, segment.MeasuredData.H1_U.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, -1, segment.MeasuredData.H1_U.AlarmHigh.DeviceParameterName, segment.MeasuredData.H1_U.Actual.FullQualifiedName));

      // Module failure and mismatch flags are alarm-only, with no measured value reference.
      alarmsHash[segment.Module.A_H1_MODULE_FAILURE_A.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(segment.Module.A_H1_MODULE_FAILURE_A.Alarm.ALARM_STATE, null, new AlarmListDeviceItem((int)segmentId, -1, segment.Module.A_H1_MODULE_FAILURE_A.Alarm.DeviceParameterName, null));

      alarmsHash[segment.Module.A_H1_MODULE_FAILURE_B.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(segment.Module.A_H1_MODULE_FAILURE_B.Alarm.ALARM_STATE, null, new AlarmListDeviceItem((int)segmentId, -1, segment.Module.A_H1_MODULE_FAILURE_B.Alarm.DeviceParameterName, null));

      alarmsHash[segment.Module.A_H1_MODULE_MISMATCH.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(segment.Module.A_H1_MODULE_MISMATCH.Alarm.ALARM_STATE, null, new AlarmListDeviceItem((int)segmentId, -1, segment.Module.A_H1_MODULE_MISMATCH.Alarm.DeviceParameterName, null));

      alarmsHash[segment.Module.A_H1_MODULE_MISMATCH_A.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(segment.Module.A_H1_MODULE_MISMATCH_A.Alarm.ALARM_STATE, null, new AlarmListDeviceItem((int)segmentId, -1, segment.Module.A_H1_MODULE_MISMATCH_A.Alarm.DeviceParameterName, null));

      alarmsHash[segment.Module.A_H1_MODULE_MISMATCH_B.Alarm.ALARM_STATE]
        = new AlarmListDeviceContainer(segment.Module.A_H1_MODULE_MISMATCH_B.Alarm.ALARM_STATE, null, new AlarmListDeviceItem((int)segmentId, -1, segment.Module.A_H1_MODULE_MISMATCH_B.Alarm.DeviceParameterName, null));
    } // PrepareSegmentAlarms


    /// <summary>
    /// Registers the three node-level flag pairs of one configured node in nodeAlarmsHash, tagging
    /// items with segment and node address and with fixed parameter names rather than the data
    /// object's DeviceParameterName.
    /// </summary>
    void PrepareNodeAlarms(byte segmentId, DmaNodeOnlineSessionConfigured configuredNode)
    {
      nodeAlarmsHash[configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLow.ALARM_STATE]
        = nodeAlarmsHash[configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLow.WARNING_STATE]
        = new AlarmListDeviceContainer(configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLow.ALARM_STATE, configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLow.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, (int)configuredNode.Address, "AD_NODE_LEVEL_LOW", configuredNode.MeasuredData.SIGNAL_LEVEL.Actual.FullQualifiedName));

      nodeAlarmsHash[configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHigh.ALARM_STATE]
        = nodeAlarmsHash[configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHigh.WARNING_STATE]
        = new AlarmListDeviceContainer(configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHigh.ALARM_STATE, configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHigh.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, (int)configuredNode.Address, "AD_NODE_LEVEL_HIGH", configuredNode.MeasuredData.SIGNAL_LEVEL.Actual.FullQualifiedName));

      // The coupler has no measured value, so the value reference is null.
      nodeAlarmsHash[configuredNode.MeasuredData.COUPLER.Alarm.ALARM_STATE]
        = nodeAlarmsHash[configuredNode.MeasuredData.COUPLER.Alarm.WARNING_STATE]
        = new AlarmListDeviceContainer(configuredNode.MeasuredData.COUPLER.Alarm.ALARM_STATE, configuredNode.MeasuredData.COUPLER.Alarm.WARNING_STATE, new AlarmListDeviceItem((int)segmentId, (int)configuredNode.Address, "AD_NODE_COUPLER_ALARM", null));
    } // PrepareNodeAlarms


    /// <summary>
    /// Every subscribed object lands here; reason and argument are not used, and only the sender
    /// decides the branch in Calculate.
    /// </summary>
    public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
    {
      Calculate(sender);
    } // ChangedIndication


    /// <summary>
    /// Branches on the sender: selection objects, diagnostic status objects, the node short list,
    /// or a Boolean flag. A sender matching none of these still reaches the synchronization recount
    /// at the end.
    /// </summary>
    public void Calculate(object sender)
    {
      // Read before branching because the status, node and sync parts also index the segment by
      // the current selection.
      byte segmentId = session.UIMode.SegmentId.Value;
      bool enabled = session.UIMode.Enabled.Value;

      // recursion is prevented because several variables are checked
      if (sender == session.UIMode.SegmentId || sender == session.UIMode.Enabled)
      {
        // Both selection values must be secure; otherwise nothing is rebuilt and oldSegmentId
        // stays, so the next secure notification retries.
        if (!session.UIMode.SegmentId.IsInsecure && !session.UIMode.Enabled.IsInsecure && !preventRecursion)
        {
          preventRecursion = true;

          // Example: with old segment 2, selecting 3 while Enabled is true rebuilds. Selecting 3
          // while disabled leaves oldSegmentId at 2, so turning Enabled on later rebuilds for 3.
          // Disabling and re-enabling on the same segment rebuilds nothing.
          if (oldSegmentId != segmentId)
          {
            if (enabled)
            { // previously prepared
              // A non-empty map means a segment was prepared before, so its subscriptions are
              // detached before the map is cleared; the keys are still needed to unsubscribe.
              if (alarmsHash.Count > 0)
              { // erase internal data
                session.Segment[oldSegmentId].Nodes.ConfiguredNodesShortList.RemoveUsingSubscriber(this);
                session.Segment[oldSegmentId].General.DiagnosticState.RemoveUsingSubscriber(this);
                // The summary stays unsynchronized until a diagnostic status notification
                // recomputes it.
                session.CurrentAlarmSummary.IsSourceSynchronized = false;

	              foreach (IDataObjectBase key in alarmsHash.Keys)
                {
                  key.RemoveUsingSubscriber(this);
                } // foreach

                alarmList.Clear();
                alarmsHash.Clear();
              } // if

              // clear alarm list
              session.CurrentAlarmList.Value = alarmList.ToArray(typeof(AlarmListDeviceItem)) as AlarmListDeviceItem[];
              // Publishes alarmList, which was emptied above if a segment was prepared, before the
              // new flags are subscribed; the recount at the end of this call sets the final
              // synchronized state.
              session.CurrentAlarmList.IsSourceSynchronized = false;

              // remember current segment
              oldSegmentId = segmentId;

              // System flags are registered again because the Clear above also removed them.
              PrepareSystemAlarms();
              PrepareSegmentAlarms(segmentId);

	            // Subscribing with FireUpdate lets each flag's current state come back through the
	            // Boolean branch, which fills alarmList; preventRecursion is still set, but that
	            // branch does not check it.
	            foreach (IDataObjectBase key in alarmsHash.Keys)
              {
                key.AddUsingSubscriberFireUpdate(this);
              } // foreach

              // subscribe segment data
              session.Segment[segmentId].General.DiagnosticState.AddUsingSubscriberFireUpdate(this);
              // The node list is subscribed last; its notification rebuilds nodeAlarmsHash for
              // this segment.
              session.Segment[segmentId].Nodes.ConfiguredNodesShortList.AddUsingSubscriberFireUpdate(this);
            } // if
          } // if

          // Reset even when no rebuild happened, so only this block is ever guarded.
          preventRecursion = false;
        } // if
      } // if

      // system or segment diagnostic status changed
      else if (sender is ExtendedNamurStatusDataObject)
      {
        // Either object may be the sender; both are re-read so the summary reflects the worse of
        // the system and the selected segment.
        ExtendedNamurStatus generalStatus = session.General.DiagnosticState.Value;
        ExtendedNamurStatus segmentStatus = session.Segment[segmentId].General.DiagnosticState.Value;

        // Takes the larger numeric enum value, so severity follows the enum's order; Normal and
        // any value not listed fall to the default.
        switch (Math.Max((int)generalStatus, (int)segmentStatus))
        {
          case (int)ExtendedNamurStatus.Warning:
            session.CurrentAlarmSummary.Value = ExtendedNamurStatus.Warning;
            break;

          case (int)ExtendedNamurStatus.OffSpec:
            session.CurrentAlarmSummary.Value = ExtendedNamurStatus.OffSpec;
            break;

          case (int)ExtendedNamurStatus.OutOfOperation:
            session.CurrentAlarmSummary.Value = ExtendedNamurStatus.OutOfOperation;
            break;

          default:
            session.CurrentAlarmSummary.Value = ExtendedNamurStatus.Normal;
            break;
        } // switch

        // Synchronized only when both status sources are secure.
        session.CurrentAlarmSummary.IsSourceSynchronized = !session.Segment[segmentId].General.DiagnosticState.IsInsecure && !session.General.DiagnosticState.IsInsecure;
      } // ExtendedNamurStatusDataObject

      // node alarms changed
      else if (sender is GenericListDataObject<NodesShortListItem>)
      {
        GenericListDataObject<NodesShortListItem> configuredNodesShortList = sender as GenericListDataObject<NodesShortListItem>;

        // An insecure list is ignored, leaving the previous node alarms in place.
        if (!configuredNodesShortList.IsInsecure)
        {
          NodesShortListItem[] updatedNodeList = configuredNodesShortList.Value;

    	    // Paired keys share a container, so Remove runs twice for it; the second call finds
    	    // nothing, and ArrayList.Remove leaves the list unchanged.
    	    foreach (IDataObjectBase node in nodeAlarmsHash.Keys)
          { // destroy all node alarms
            node.RemoveUsingSubscriber(this);

            AlarmListDeviceContainer container = (nodeAlarmsHash[node] as AlarmListDeviceContainer);
            alarmList.Remove(container.AlarmListItem);
          } // foreach

          nodeAlarmsHash.Clear();

          // Only nodes flagged with an alarm or warning get containers; a node that becomes active
          // later is picked up on the next list change. INDEX selects the entry in
          // CONFIGURED_NODES_LIST.
          foreach (NodesShortListItem node in updatedNodeList)
          {
            if (node.STATUS.AlarmActive || node.STATUS.WarningActive)
            {
              DmaNodeOnlineSessionConfigured configuredNode = session.Segment[segmentId].Nodes.CONFIGURED_NODES_LIST[node.INDEX];

              PrepareNodeAlarms(segmentId, configuredNode);
            } // if
     	    } // foreach

      	  // FireUpdate brings each new flag's state back through the Boolean branch, adding active
      	  // node items to alarmList.
      	  foreach (IDataObjectBase key in nodeAlarmsHash.Keys)
          { // recreate node alarms
            key.AddUsingSubscriberFireUpdate(this);
	        } // foreach

          // clear and rebuild alarm list
          session.CurrentAlarmList.Value = alarmList.ToArray(typeof(AlarmListDeviceItem)) as AlarmListDeviceItem[];
        } // if
      } // GenericListDataObject

      // alarm or warning changed
      else if (sender is BooleanDataObject && !(sender as BooleanDataObject).IsInsecure)
      {
        // Looks in the system and segment map first, then the node map; Hashtable returns null for
        // a missing key, so an unmapped flag changes nothing.
        AlarmListDeviceContainer container;
        if (alarmsHash.ContainsKey(sender))
          container = alarmsHash[sender] as AlarmListDeviceContainer;
        else
          container = nodeAlarmsHash[sender] as AlarmListDeviceContainer;

        if (container != null)
        {
          // Because alarm and warning share a container, a flag change on an item already listed
          // either removes it when both are inactive or refreshes its type, for example when the
          // alarm clears while the warning stays set.
          if (alarmList.Contains(container.AlarmListItem))
          {
            if (!container.AlarmOrWarningActive())
              alarmList.Remove(container.AlarmListItem);
            else
            {
              container.UpdateAlarmType();
              // Publishing an empty array first makes the value pass through different content
              // before the full list below, even though the set of items is unchanged.
              session.CurrentAlarmList.Value = new AlarmListDeviceItem[0];
            } // if
          } // if
          else
          {
            if (container.AlarmOrWarningActive())
            {
              container.UpdateAlarmType();
              alarmList.Add(container.AlarmListItem);
            } // if
          } // if

          // A fresh array each time, in the order the items were added.
          session.CurrentAlarmList.Value = alarmList.ToArray(typeof(AlarmListDeviceItem)) as AlarmListDeviceItem[];
        } // if
      } // if

      // Runs after every branch and is true only if every applicable flag in both maps is
      // synchronized and the selected segment's node list is secure. Example: one applicable flag
      // unsynchronized gives false, while empty maps with a secure list give true.
      bool isSourceSynchronized = true;
	    foreach (IDataObjectBase node in nodeAlarmsHash.Keys)
      {
        // Flags marked not applicable do not count either way.
        if (!node.IsNotApplicable)
          isSourceSynchronized &= node.IsSourceSynchronized;
	    } // foreach

      foreach (IDataObjectBase key in alarmsHash.Keys)
      {
        if (!key.IsNotApplicable)
          isSourceSynchronized &= key.IsSourceSynchronized;
      } // foreach

      isSourceSynchronized &= !session.Segment[segmentId].Nodes.ConfiguredNodesShortList.IsInsecure;
      session.CurrentAlarmList.IsSourceSynchronized = isSourceSynchronized;
    } // Calculate
  } // CurrentAlarmSubscriber
} // namespace Briririx.Adm.DeviceModel.Algorithms.Diagnostics
