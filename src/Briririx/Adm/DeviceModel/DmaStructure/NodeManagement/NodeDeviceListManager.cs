/*
 * Manages 32 slots that bind node addresses to the segment's per-slot node data and alarm records.
 * It subscribes to those records, and a NodeDataDistributor copies on their changes. A slot is
 * reserved by writing the address into the slot table and into each record's "Adm.NodeAddress"
 * context entry. It is released by unsubscribing its records and clearing both. SubscribeNodeData
 * and UnsubscribeNodeData bring record subscriptions in line with what configured and unconfigured
 * nodes request, and change indications decide whether values are copied or target synchronization
 * is reset.
 */
using System;
using System.Diagnostics;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
	public class NodeDeviceListManager : IDisposable
	{
		#region DECLARATIONS

		/// <summary>
		/// Slot table: entry i holds the node address (0 to 255) bound to D_NODE_DATA_DEVICE[i] and
		/// AD_NODE_ALARM_DEVICE[i], or -1 when the slot is free; every slot starts free.
		/// </summary>
		private readonly int[] _nodeDataRes;
		private readonly Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineDeviceModelContainer _segment;
		/// <summary>
		/// Hold the records currently refreshing; wherever a record is checked, its membership here
		/// is asserted to match its RefreshEnabled.
		/// </summary>
		private readonly EventUsingSubscriber _nodeDataSubscriber;
		private readonly EventUsingSubscriber _nodeAlarmSubscriber;
        private readonly NodeDataDistributor _nodeDataDistributor;
        #endregion DECLARATIONS

        #region CONSTRUCTOR
        public NodeDeviceListManager(Briririx.Adm.DeviceModel.Container.DmaSegment.SegmentOnlineDeviceModelContainer segment)
		{
			_nodeDataRes = new int[32];
            for (int i = 0; i < 32; ++i)
            {
                _nodeDataRes[i] = -1;
            }

			_segment = segment;
		    _nodeDataDistributor = new NodeDataDistributor(segment);
		    _nodeDataSubscriber = new EventUsingSubscriber();
			_nodeDataSubscriber.ChangedIndication += ChangedIndication_D_NODE_DATA_DEVICE;

			_nodeAlarmSubscriber = new EventUsingSubscriber();
			_nodeAlarmSubscriber.ChangedIndication += ChangedIndication_AD_NODE_ALARM_DEVICE;
		}

		/// <summary>
		/// Handlers are removed before disposal so this manager stops receiving indications; each
		/// subscriber then detaches from the records it still holds.
		/// </summary>
		void TeardownSubscribers()
		{
			_nodeDataSubscriber.ChangedIndication -= ChangedIndication_D_NODE_DATA_DEVICE;
			_nodeDataSubscriber.Dispose();

			_nodeAlarmSubscriber.ChangedIndication -= ChangedIndication_AD_NODE_ALARM_DEVICE;
			_nodeAlarmSubscriber.Dispose();
		}
		#endregion

		#region NODE LIST MANAGEMENT
		/// <summary>
		/// The context may only change while the record is not refreshing, which is why a slot is
		/// unsubscribed before it is released.
		/// </summary>
		void SetCommunicationContext(DataObjectBase obj, byte nodeAddress)
		{
			if(obj.RefreshEnabled) DbC.Fail(this, "Still RefreshEnabled on object: " + obj.FullQualifiedName);
			obj.SetContextEntry("Adm.NodeAddress", new U8Value(nodeAddress));
		}


		void ResetCommunicationContext(DataObjectBase obj)
		{
			if(obj.RefreshEnabled) DbC.Fail(this, "Still RefreshEnabled on object: " + obj.FullQualifiedName);
			obj.SetContextEntry("Adm.NodeAddress", null);
		}


		/// <summary>
		/// Checks that both records of a slot carry the expected address in their context, which
		/// catches a table entry that was set without its context.
		/// </summary>
		void AssertCommunicationContext(int index, byte address)
		{
			U8Value contextAddress = _segment.NodesInternal.D_NODE_DATA_DEVICE[index].Context["Adm.NodeAddress"] as U8Value;
			DbC.Assert(this, contextAddress != null, "D_NODE_DATA_DEVICE context not set");
			DbC.Assert(this, contextAddress.Value == address, "D_NODE_DATA_DEVICE context not set properly");

			contextAddress = _segment.NodesInternal.AD_NODE_ALARM_DEVICE[index].Context["Adm.NodeAddress"] as U8Value;
			DbC.Assert(this, contextAddress != null, "AD_NODE_ALARM_DEVICE context not set");
			DbC.Assert(this, contextAddress.Value == address, "AD_NODE_ALARM_DEVICE context not set properly");
		}


		/// <summary>
		/// Only a free slot or one already holding the same address is accepted; reserving a slot
		/// held by another address is a contract failure.
		/// </summary>
		void ReserveNodeDataEntry(int index, byte nodeAddress)
		{
			DbC.Assert(this, index >= 0 && index < 32, "Invalid node index: " + index);
			DbC.Assert(this, nodeAddress<=255, "Invalid node address: " + nodeAddress);
			DbC.Assert(this, _nodeDataRes[index] == -1 || _nodeDataRes[index] == nodeAddress, "NodeDataRes already used: " + index);

			// Both contexts are written only when the slot changes to a new address, so reserving
			// again for the same address writes nothing and table and context stay in step.
			if(_nodeDataRes[index] != nodeAddress)
			{
				_nodeDataRes[index] = nodeAddress;

				SetCommunicationContext(_segment.NodesInternal.D_NODE_DATA_DEVICE[index], nodeAddress);
				SetCommunicationContext(_segment.NodesInternal.AD_NODE_ALARM_DEVICE[index], nodeAddress);
			}
		}


		/// <summary>
		/// Subscriptions are dropped first because the context may only be changed on records that
		/// no longer refresh; the table entry is then freed and both contexts are cleared.
		/// </summary>
		void ReleaseNodeDataEntry(int index)
		{
			DbC.Assert(this, index >= 0 && index < 32, "Invalid node index: " + index);

			UnsubscribeNodeDataEntry(index);

			DbC.Assert(this, _nodeDataRes[index] >= 0, "NodeDataRes is not used: " + index);
			_nodeDataRes[index] = -1;

			ResetCommunicationContext(_segment.NodesInternal.D_NODE_DATA_DEVICE[index]);
			ResetCommunicationContext(_segment.NodesInternal.AD_NODE_ALARM_DEVICE[index]);
		}


		/// <summary>
		/// Example: with slot 0 holding address 5 and slot 1 free, address 5 gets slot 0 back and
		/// address 7 gets slot 1.
		/// </summary>
		public int ReserveNodeDataEntry(byte nodeAddress)
		{
			int index = FindAvailableDeviceDataIndex(nodeAddress);

			DbC.Assert(this, index >= 0 && index < 32, "No free index available in D_NODE_DATA_DEVICE.");
			ReserveNodeDataEntry(index, nodeAddress);

			return index;
		}

		/// <summary>
		/// Returns the slot of an address that is already reserved; a missing address is a contract
		/// failure.
		/// </summary>
		public int FindUnconfiguredNodeIndex(byte address)
		{
			int index = FindNodeIndex(address);
			if(index == -1) DbC.Fail(this, "Unconfigured node not found in data[]: " + address);
			return index;
		}

		/// <summary>
		/// Returns -1 when the address has no slot; for a found slot, both record contexts are
		/// asserted to carry the same address.
		/// </summary>
		int FindNodeIndex(byte address)
		{
			int index = FindExistingDeviceDataIndex(address);
			if(index != -1) 
			{
				AssertCommunicationContext(index, address);
				return index;
			}		
			return -1;
		}


		int FindExistingDeviceDataIndex(byte address)
		{
			return Array.IndexOf(_nodeDataRes, address);
		}


		/// <summary>
		/// Search order: the slot already bound to the address, then the first free slot, then the
		/// first slot whose data record is source synchronized and reports an inactive node status.
		/// </summary>
		int FindAvailableDeviceDataIndex(byte address)
		{
			int index = Array.IndexOf<int>(_nodeDataRes, address);
			if(index != -1) return index;

			index =  Array.IndexOf(_nodeDataRes, -1);
			if(index != -1) return index;

		    // Reclaiming an inactive node's slot releases it here, including its subscriptions and
		    // old context, before the caller's reserve step binds it again.
		    for (int i = 0; i < 32; i++)
		    {
		        Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject data = _segment.NodesInternal.D_NODE_DATA_DEVICE[i];
		        if (data.IsSourceSynchronized && !NodeStatus.IsActive(data.D_NODE_STATUS.Value))
		        {
		            ReleaseNodeDataEntry(i);
		            return i;
		        }
		    }
		    // Reached when all 32 slots are bound and none can be reclaimed.
		    DbC.Fail(this, "No free index available in D_NODE_DATA_DEVICE.");
			return -1;
		}


		/// <summary>
		/// True only when the address is in the reference list and its entry's STATUS has no
		/// configured node address set; an address that is not in the list gives false.
		/// </summary>
		public bool IsUnconfiguredAddressInRefList(byte address)
		{
			NodeRefListItem nrl = FindAddressInRefList(address);
			if(nrl != null)
			{
				if(!nrl.STATUS.ConfiguredNodeAddressSet) return true;
			}
			return false;
		}

		bool IsAddressInRefList(byte address)
		{
			NodeRefListItem nrl = FindAddressInRefList(address);
			return nrl != null;
		}


		NodeRefListItem FindAddressInRefList(byte address)
		{
			// The first entry with a matching ADDRESS wins, and later duplicates are not examined.
			NodeRefListItem[] nrla = _segment.NodesInternal.D_NODE_REF_LIST_DEVICE.NODE_REF_LIST.Value;
			foreach(NodeRefListItem nrl in nrla)
				if(nrl.ADDRESS == address) return nrl;
			return null;
		}

		/// <summary>
		/// Drops the slot's record subscriptions but does not free the slot, so its address and
		/// context stay bound. Each removed subscription also clears the matching synchronized
		/// flags on nodes with this address.
		/// </summary>
		void UnsubscribeNodeDataEntry(int index)
		{
			DbC.Require(this, index >= 0 && index < 32, "Invalid node index: " + index);

			int nodeAddress = _nodeDataRes[index];
			// The slot must be reserved; because reserved values lie in 0 to 255, the cast to byte
			// is exact.
			DbC.Require(this, nodeAddress != -1 && nodeAddress <= 255, "Invalid node index: " + index);
			byte address = (byte)nodeAddress;

			Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject data = _segment.NodesInternal.D_NODE_DATA_DEVICE[index];
			Briririx.Adm.DeviceModel.DataObjects.NodeAlarmDataRecordDataObject alarm = _segment.NodesInternal.AD_NODE_ALARM_DEVICE[index];

			// Membership and RefreshEnabled must agree before removal, and removal must turn
			// refresh off.
			bool refreshEnabled = _nodeDataSubscriber.Contains(data);
			DbC.Assert(this, refreshEnabled == data.RefreshEnabled, "RefreshEnabled for D_NODE_DATA_DEVICE is in invalid state");
			if(refreshEnabled)
			{
				_nodeDataSubscriber.Remove(data);
				DbC.Assert(this, data.RefreshEnabled == false, "Still refreshEnabled on D_NODE_DATA_DEVICE");
				ResetMeasuredDataSynchronized(address);
			}

			refreshEnabled = _nodeAlarmSubscriber.Contains(alarm);
			DbC.Assert(this, refreshEnabled == alarm.RefreshEnabled, "RefreshEnabled for AD_NODE_ALARM_DEVICE is in invalid state");
			if(refreshEnabled)
			{
				_nodeAlarmSubscriber.Remove(alarm);
				DbC.Assert(this, alarm.RefreshEnabled == false, "Still refreshEnabled on AD_NODE_ALARM_DEVICE");
				ResetAlarmDataSynchronized(address);
			}
		}

		/// <summary>
		/// Clears all data synchronization on configured nodes with this address, but only
		/// measured-data synchronization on unconfigured ones.
		/// </summary>
		void ResetDataSynchronized(byte address)
		{
			foreach (DmaNodeOnlineDeviceModelConfigured node in _segment.Nodes.CONFIGURED_NODES_LIST)
				if (node.General.Address.ADDRESS.Value == address) node.IsDataSynchronized = false;
			foreach (DmaNodeOnlineUnconfigured node in _segment.Nodes.UNCONFIGURED_NODES_LIST)
				if (node.General.Address.ADDRESS.Value == address) node.IsMeasuredDataSynchronized = false;
		}


		void ResetMeasuredDataSynchronized(byte address)
		{
			foreach (DmaNodeOnlineDeviceModelConfigured node in _segment.Nodes.CONFIGURED_NODES_LIST)
				if (node.General.Address.ADDRESS.Value == address)	node.IsMeasuredDataSynchronized = false;
			foreach (DmaNodeOnlineUnconfigured node in _segment.Nodes.UNCONFIGURED_NODES_LIST)
				if (node.General.Address.ADDRESS.Value == address) node.IsMeasuredDataSynchronized = false;
		}

		/// <summary>
		/// Unlike the measured-data reset, this leaves unconfigured nodes unchanged.
		/// </summary>
		void ResetAlarmDataSynchronized(byte address)
		{
			foreach (DmaNodeOnlineDeviceModelConfigured node in _segment.Nodes.CONFIGURED_NODES_LIST)
				if (node.General.Address.ADDRESS.Value == address) node.IsAlarmDataSynchronized = false;
 		}
		#endregion

		/// <summary>
		/// Frees each reserved slot whose address is no longer in the node reference list,
		/// unsubscribing its records on the way.
		/// </summary>
		public void RemoveOutdatedNodeDataContexts()
		{
			for(int i = 0; i < 32; ++i)
			{
				int address = _nodeDataRes[i];
				if(address != -1)
				{
					DbC.Assert(this, address >= 0 && address <= 255, "node data address invalid: " + address);

					byte addr = (byte)address;
					if(!IsAddressInRefList(addr)) ReleaseNodeDataEntry(i);
				}
			}
		}


		/// <summary>
		/// Returns true if any node asks for measured or alarm data, even when no slot is bound for
		/// it and nothing was subscribed.
		/// </summary>
		public bool SubscribeNodeData()
		{
			uint subscribed = 0;
			bool subscribedMeasured, subscribedAlarm;
			byte address;
			int index;
            Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject data;
            bool refreshEnabled;
            Briririx.Adm.DeviceModel.DataObjects.NodeAlarmDataRecordDataObject alarm;
		    // Configured nodes are matched to slots by address; a node without a reserved slot is
		    // still counted but is otherwise skipped.
		    foreach(DmaNodeOnlineDeviceModelConfigured nodeConf in _segment.Nodes.CONFIGURED_NODES_LIST)
			    if(nodeConf.General.Address.CONFIGURED.Value)
			    {
				    subscribedMeasured = nodeConf.IsMeasuredDataSubscribed;
				    subscribedAlarm = nodeConf.IsAlarmDataSubscribed;
				    if(subscribedMeasured || subscribedAlarm)
				    {
					    ++subscribed;
					    address = nodeConf.General.Address.ADDRESS.Value;
					    index = FindNodeIndex(address);
					    if(index >= 0)
					    {
						    if(subscribedMeasured)
						    {
							    data = _segment.NodesInternal.D_NODE_DATA_DEVICE[index];
							    DbC.Assert(this, nodeConf.General.Address.CONFIGURED.Value, "Node data is subscribed for unused configured node");

							    refreshEnabled = _nodeDataSubscriber.Contains(data);
							    DbC.Assert(this, refreshEnabled == data.RefreshEnabled, "RefreshEnabled for D_NODE_DATA_DEVICE is in invalid state");
							    // A new subscription starts from an unsynchronized state, so the
							    // node's flags are cleared first and stale data is not reported as
							    // synchronized. An existing subscription instead has its current
							    // values copied again when the source is synchronized.
							    if(!refreshEnabled)
							    {
								    if(nodeConf.IsAnyDataSynchronized) 
								    {
									    ResetDataSynchronized(address);
									    DbC.Assert(this, !nodeConf.IsAnyDataSynchronized, "Conf node data is synchronized before subscribing!");
								    }
								    _nodeDataSubscriber.Add(data);
							    }
							    else if (data.IsSourceSynchronized)
							        _nodeDataDistributor.CopyValues(data);
						    }

						    // Alarm records follow the same rule, with the address passed to the
						    // distributor explicitly.
						    if(subscribedAlarm)
						    {
							    alarm = _segment.NodesInternal.AD_NODE_ALARM_DEVICE[index];
							    refreshEnabled = _nodeAlarmSubscriber.Contains(alarm);
							    DbC.Assert(this, refreshEnabled == alarm.RefreshEnabled, "RefreshEnabled for AD_NODE_ALARM_DEVICE is in invalid state");
							    if(!refreshEnabled)
							    {
								    if(nodeConf.IsAnyDataSynchronized)
								    {
									    ResetDataSynchronized(address);
									    DbC.Assert(this, !nodeConf.IsAnyDataSynchronized, "Conf node alarmdata is synchronized before subscribing!");
								    }
								    _nodeAlarmSubscriber.Add(alarm);
							    }
							    else if (alarm.IsSourceSynchronized)
                                    _nodeDataDistributor.CopyValues(alarm, address);
						    }
					    }
				    }
			    }

		    // Unconfigured nodes are matched by position: list entry i uses slot i, and only when
		    // that slot holds the node's address.
		    for(index = 0; index < 32; index++)
		    {
			    DmaNodeOnlineUnconfigured nodeUnconf = _segment.Nodes.UNCONFIGURED_NODES_LIST[index];
			    if(nodeUnconf.IsMeasuredDataSubscribed)
			    {
				    ++subscribed;
				    if(_nodeDataRes[index] != -1 && _nodeDataRes[index] == nodeUnconf.General.Address.ADDRESS.Value)
				    {
					    data = _segment.NodesInternal.D_NODE_DATA_DEVICE[index];
					    refreshEnabled = _nodeDataSubscriber.Contains(data);
					    DbC.Assert(this, refreshEnabled == data.RefreshEnabled, "RefreshEnabled for D_NODE_DATA_DEVICE is in invalid state");
					    if(!refreshEnabled)
					    {
						    DbC.Assert(this, !nodeUnconf.IsAnyMeasuredDataSynchronized, "Unconf node data is synchronized before subscribing!");
						    _nodeDataSubscriber.Add(data);
					    }
					    else if (data.IsSourceSynchronized)
                            _nodeDataDistributor.CopyValues(data);
				    }
			    }
		    }

		    return (subscribed > 0);
		}


		/// <summary>
		/// Unsubscribes reserved slots whose address no node still subscribes, counting configured
		/// nodes only with CONFIGURED set and unconfigured nodes only with a valid list entry. The
		/// slot reservation and its context remain.
		/// </summary>
		public void UnsubscribeNodeData()
		{
            for (int i = 0; i < 32; i++)
            {
                int nodeAddress = _nodeDataRes[i];
                if (nodeAddress != -1)
                {
                    DbC.Assert(this, nodeAddress >= 0 && nodeAddress <= 255, "Invalid node address: " + nodeAddress);
                    byte addr = (byte)nodeAddress;

                    if (nodeAddress != -1 && !AddressSubscribedInConfigured(addr) && !AddressSubscribedInUnconfigured(addr))
                        UnsubscribeNodeDataEntry(i);
                }
            }
        }


		/// <summary>
		/// Matches on each record's own D_NODE_ADDRESS value rather than on the slot table, and for
		/// every matching slot copies whichever of the data and alarm records has a synchronized
		/// source.
		/// </summary>
		public void CopyDataIfSynchronized(byte address)
		{
			for(int i = 0; i < _segment.NodesInternal.D_NODE_DATA_DEVICE.Length; ++i)
			{
				Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject data = _segment.NodesInternal.D_NODE_DATA_DEVICE[i];
				if(data.D_NODE_ADDRESS.Value == address)
				{
				    if (data.IsSourceSynchronized)
                        _nodeDataDistributor.CopyValues(data);
			
					Briririx.Adm.DeviceModel.DataObjects.NodeAlarmDataRecordDataObject med = _segment.NodesInternal.AD_NODE_ALARM_DEVICE[i];
					if (med.IsSourceSynchronized)
                        _nodeDataDistributor.CopyValues(med, address);
				}
			}
		}


		bool AddressSubscribedInConfigured(byte address)
		{
			foreach(DmaNodeOnlineDeviceModelConfigured nodeConf in _segment.Nodes.CONFIGURED_NODES_LIST)
				if(nodeConf.General.Address.CONFIGURED.Value && nodeConf.General.Address.ADDRESS.Value == address)
					if(nodeConf.IsMeasuredDataSubscribed || nodeConf.IsAlarmDataSubscribed)
						return true;
			return false;
		}


		bool AddressSubscribedInUnconfigured(byte address)
		{
			foreach(DmaNodeOnlineUnconfigured nodeUnconf in _segment.Nodes.UNCONFIGURED_NODES_LIST)
				if(nodeUnconf.IsListEntryValid.Value && nodeUnconf.General.Address.ADDRESS.Value == address)
					if(nodeUnconf.IsMeasuredDataSubscribed)
						return true;
			return false;
		}

		#region Changed indication

		/// <summary>
		/// A lost source synchronization resets the device synchronization of the targets; a gained
		/// synchronization, or a value change while synchronized, copies the values.
		/// </summary>
		void ChangedIndication_D_NODE_DATA_DEVICE(object sender, IPublishingReasons reason, object argument)
		{
			bool connectionDisturbed;
			bool copyValue;
			IDataObjectBase obj = sender as IDataObjectBase;
			NodeDataMgrTiming.ChangedIndicationCalled();
			ProcessNodeDataChangedIndication(obj, reason, argument, out connectionDisturbed, out copyValue);
			if(connectionDisturbed || copyValue)
			{
				Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject data = sender as Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject;
				DbC.Assert(this, data != null, "Sender is no NodeDataRecordDataObject");
			
				if(connectionDisturbed)
				{
                    _nodeDataDistributor.ResetDeviceSynchronized(data);
				}
				else if(copyValue) 
                    _nodeDataDistributor.CopyValues(data);
			}
		}


		void ChangedIndication_AD_NODE_ALARM_DEVICE(object sender, IPublishingReasons reason, object argument)
		{
			bool connectionDisturbed;
			bool copyValue;
			IDataObjectBase obj = sender as IDataObjectBase;
			NodeDataMgrTiming.ChangedIndicationCalled();
			ProcessNodeDataChangedIndication(obj, reason, argument, out connectionDisturbed, out copyValue);
			if(connectionDisturbed || copyValue)
			{
				Briririx.Adm.DeviceModel.DataObjects.NodeAlarmDataRecordDataObject data = sender as Briririx.Adm.DeviceModel.DataObjects.NodeAlarmDataRecordDataObject;
				if(connectionDisturbed)
				{
					_nodeDataDistributor.ResetDeviceSynchronized(data);
				}
				else if(copyValue)
				{
                    // An alarm record finds its slot through an "AD_NODE_ALARM_DEVICE" U32 context
                    // entry, and the slot table then supplies the node address for the copy.
                    U32Value indexV = data.Context["AD_NODE_ALARM_DEVICE"] as U32Value;
                    DbC.Assert(this, indexV != null, "No index found in context");
                    DbC.Assert(this, indexV.Value < 32, "Invalid index in AD_NODE_ALARM_DEVICE");
                    int address = _nodeDataRes[indexV.Value];
                    DbC.Assert(this, address >= 0, "Address for AD_NODE_ALARM_DEVICE not set");
				
					byte addr = (byte)address;
                    _nodeDataDistributor.CopyValues(data, addr);
				}
			}
		}

        /// <summary>
        /// Debug-only check: because of the Conditional attribute, calls to it are left out of
        /// builds without DEBUG. It asserts that the targets of every record whose source is not
        /// synchronized are not device synchronized.
        /// </summary>
        [Conditional("DEBUG")]
		void CheckNodeDataTargetsNotDeviceSynchronized()
		{
			foreach(Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject med in  _segment.NodesInternal.D_NODE_DATA_DEVICE) 
				if(!med.IsSourceSynchronized)
                    _nodeDataDistributor.AssertTargetsNotDeviceSynchronized(med);

			foreach(Briririx.Adm.DeviceModel.DataObjects.NodeAlarmDataRecordDataObject med in  _segment.NodesInternal.AD_NODE_ALARM_DEVICE)
				if(!med.IsSourceSynchronized)
                    _nodeDataDistributor.AssertTargetsNotDeviceSynchronized(med);
		}

		/// <summary>
		/// Derives the action from the old flags passed in argument and the current state. For
		/// example, a change from not synchronized to synchronized gives copyValue, and a change
		/// from synchronized to not synchronized gives connectionDisturbed. The two outputs never
		/// both come out true, because a disturbed connection means the source is not synchronized,
		/// while the value rule needs it synchronized.
		/// </summary>
		void ProcessNodeDataChangedIndication(IDataObjectBase sender, IPublishingReasons reason, object argument, out bool connectionDisturbed, out bool copyValue)
		{
			copyValue = false;
			connectionDisturbed = false;
			bool isSourceSynchronized = ((IDataObjectStateWritable)sender).IsSourceSynchronized;

			if(reason.FlagsChanged)
			{
				DbC.Assert(this, argument != null, "No old flags!");
				DbC.Assert(this, argument is EDataObjectFlags, "No old flags!");

				EDataObjectFlags ofls = (EDataObjectFlags)argument;
                bool ossOld = DataObjectFlagsValue.SourceSynchronized(ofls);

				if(ossOld != isSourceSynchronized)
					if(isSourceSynchronized) copyValue = true;
					else connectionDisturbed = true;
			}
    
			// A value change counts only while the source is synchronized; if the flags also
			// changed to synchronized, copyValue is already set.
			if(copyValue == false && reason.ValueChanged)
			{
				if(isSourceSynchronized) copyValue = true;
			}
		}
		#endregion

		/// <summary>
		/// Configured nodes without a bound slot lose measured synchronization except for status;
		/// nodes whose CONFIGURED is false lose all data synchronization.
		/// </summary>
		public void CheckConfiguredNodeDataSynchronized()
		{
			foreach(DmaNodeOnlineDeviceModelConfigured nodeConf in _segment.Nodes.CONFIGURED_NODES_LIST)
				if(nodeConf.General.Address.CONFIGURED.Value)
				{
					int index = FindNodeIndex(nodeConf.General.Address.ADDRESS.Value);
					if(index < 0 || index >= 32) nodeConf.IsMeasuredDataSynchronizedAllButStatus = false;
				}
				else nodeConf.IsDataSynchronized = false;
		}

	    /// <summary>
	    /// Disposing tears down both subscribers, which then detach from all records they still
	    /// hold.
	    /// </summary>
	    public void Dispose()
	    {
            Dispose(true);
            GC.SuppressFinalize(this);
	    }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                TeardownSubscribers();
            }
        }
    }
}
