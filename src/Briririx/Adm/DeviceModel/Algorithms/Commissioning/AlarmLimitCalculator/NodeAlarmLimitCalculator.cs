/*
 * For each fully measured field device in the snapshot, copies its signal-level min/max values,
 * alarm limits, tag, device IDs and address into the commissioning node container at the same
 * index. It then computes that node's alarm limits and coupler alarm/warning switches, and writes
 * the maintenance-required limits and switch states back into the device's quality data. The
 * indices of all processed devices are published as a byte list. Session objects are reset before
 * the loop, and each device goes through copy-in, calculate and copy-back in that order. Field
 * devices and containers must line up index for index.
 */
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using System.Collections;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.AlarmLimitCalculator {
	public class NodeAlarmLimitCalculator : AlarmLimitCalculatorBase {
		/// <summary>
		/// Indexed by the field device position in the store, so it needs at least as many entries
		/// as there are field devices.
		/// </summary>
		private readonly CommissioningNodeContainer[] _commissioningNode;
		/// <summary>
		/// Receives the indices of the devices handled in the last CalculateAlarmLimits run.
		/// </summary>
		private readonly ByteArrayDataObject _configuredNodesIndexList;

		public NodeAlarmLimitCalculator(CommissioningNodeContainer[] commissioningNode
			, ByteArrayDataObject configuredNodesIndexList) {
			_commissioningNode = commissioningNode;
			_configuredNodesIndexList = configuredNodesIndexList;
		}
		public override void CalculateAlarmLimits(SnapshotDataStore dataStore) {
			NodesDataStore nodeDataStore = dataStore.Segment.Nodes;
			TopologyInformation topologyInformation = dataStore.TopologyInfo;
			// Runs before the loop, so containers of devices skipped this time are not left
			// holding values from an earlier calculation.
			ResetSessionLimitObjects();

			FieldDeviceDataStore[] fieldDevices = nodeDataStore.Fielddevice;
			ArrayList list = new ArrayList(fieldDevices.Length);

			// The same index selects the store entry and the container, and it is what gets
			// recorded in the list.
			for (byte index = 0; index < fieldDevices.Length; ++index) {
				if (!nodeDataStore.Fielddevice[index].IsFullyMeasured())
					continue;

				CopyStoreToSession(fieldDevices[index], index);

				CalculateNodeAlarmLimits(fieldDevices[index], index, topologyInformation);

				CopyLimitsToStore(fieldDevices[index].Quality, index);

				list.Add(index);
			}

			// The list holds boxed bytes, so it converts to a byte array. For example, if only
			// devices 0 and 2 are fully measured, the result is {0, 2}, and it is empty if none
			// are.
			_configuredNodesIndexList.Value = list.ToArray(typeof(byte)) as byte[];
		}
		/// <summary>
		/// Applies the SetDefaultVisitorNotSessionModified visitor to the whole tree of every node
		/// container.
		/// </summary>
		public override void ResetSessionLimitObjects() {
			SetDefaultVisitorNotSessionModified visitor = new SetDefaultVisitorNotSessionModified();
			foreach (CommissioningNodeContainer node in _commissioningNode)
				node.Treenode.VisitHierarchy(visitor);
		}
		private void CopyStoreToSession(FieldDeviceDataStore fdds, byte index) {
			CopyMinMaxValues(fdds.D_NODE_SIGNAL_LEVEL, _commissioningNode[index]);
			CopyAlarmLimits(fdds.Quality.D_NODE_SIGNAL_LEVEL.Item, _commissioningNode[index]);

			_commissioningNode[index].DeviceTag.SetVariantValueAndFlags(new StringValue(fdds.Tag)
				, EDataObjectFlags.None, EDataObjectFlags.Insecure);
			_commissioningNode[index].DeviceId.SetVariantValueAndFlags(new StringValue(fdds.DeviceID)
				, EDataObjectFlags.None, EDataObjectFlags.Insecure);
			_commissioningNode[index].DeviceIdInternal.SetVariantValueAndFlags(new StringValue(fdds.DeviceID)
				, EDataObjectFlags.None, EDataObjectFlags.Insecure);

			// Unlike the string values, the address also has its Unapplicable flag cleared.
			_commissioningNode[index].Address.SetVariantValueAndFlags(new U8Value(fdds.Address)
				, EDataObjectFlags.None, EDataObjectFlags.Insecure|EDataObjectFlags.Unapplicable);
		}
		private void CalculateNodeAlarmLimits(FieldDeviceDataStore fdds, byte index, TopologyInformation topologyInformation) {
			CalculateAlarmLimits(_commissioningNode[index], true);

			bool alarmEnabled = false;
			bool warningEnabled = false;
			// Both switches stay off unless topology is ignored or the barrier type supports
			// diagnostics. In that case each switch is on only when its coupler count is zero. For
			// example, CouplerAlarms = 0 with CouplerWarnings = 2 gives alarm on and warning off.
			if (topologyInformation.IgnoreTopology || 
				FiBaTypeEnumList.SupportsDiagnostics(topologyInformation.FieldBarrierType)) {

					if (fdds.CouplerAlarms == 0)
						alarmEnabled = true;
					if (fdds.CouplerWarnings == 0)
						warningEnabled = true;
			}

			_commissioningNode[index].CouplerAlarmConfig.ALARM_ON_OFF.SetVariantValueAndFlags(new BooleanValue(alarmEnabled)
				, EDataObjectFlags.None, EDataObjectFlags.Insecure);
			_commissioningNode[index].CouplerAlarmConfig.WARNING_ON_OFF.SetVariantValueAndFlags(new BooleanValue(warningEnabled)
				, EDataObjectFlags.None, EDataObjectFlags.Insecure);
		}
		private void CopyLimitsToStore(NodeQuality quality, byte index) {
			SetMaintenanceRequiredLimits(_commissioningNode[index],quality.D_NODE_SIGNAL_LEVEL.Item);
			// The values are read back from the container, so this must run after
			// CalculateNodeAlarmLimits. The warning switch maps to MR and the alarm switch to OOS.
			quality.CouplerMREnabled = _commissioningNode[index].CouplerAlarmConfig.WARNING_ON_OFF.Value;
			quality.CouplerOOSEnabled = _commissioningNode[index].CouplerAlarmConfig.ALARM_ON_OFF.Value;
		}
	}
}
