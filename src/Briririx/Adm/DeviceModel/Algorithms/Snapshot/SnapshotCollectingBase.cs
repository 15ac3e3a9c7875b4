/*
 * Base for snapshot collectors bound to one segment of a system device model: it checks and stores
 * the segment index and timing settings, and manages which device, segment and node data objects
 * are asked to refresh. ActivateDeviceParameters builds the subscription arrays on first use,
 * activates the segment topology limits and calls RefreshDesired on every collected object;
 * DeactivateDeviceParameters reverses this with NoRefreshDesired and clears the arrays. The arrays
 * are state shared between these calls and derived classes, so the order must be activate, then
 * deactivate, then Dispose, which asserts the arrays were cleared.
 */
using System;
using System.Collections;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;

using Briririx.Adm.DeviceModel.Container.DmaSegment;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// Derived classes drive the activate/deactivate cycle through the protected methods and read
	/// the stored delays, timeout and timer server, which this class only keeps.
	/// </summary>
	public abstract class SnapshotCollectingBase : IDisposable
	{
		#region Constructors

		#region SnapshotCollectingBase

		/// <summary>
		/// How the three timing values are used is left to derived classes; here they must only be
		/// zero or more.
		/// </summary>
		protected SnapshotCollectingBase(int segmentId, SystemOnlineDeviceModelBase system, IModuleTimerServer moduleTimerServer, int monitoringDelay, int nodeTimeout, int snapshotDelay)
		{
			// A null system or timer server fails here, before Segment_ is dereferenced by the
			// bound checks below.
			DbC.RequireParameterNotNull(this, system, moduleTimerServer);

			// The index is checked against the actual bounds of Segment_, so a non-zero-based
			// array works too; with a four-element zero-based array the valid ids are 0 through 3,
			// and 4 fails the contract.
			DbC.Require(this, segmentId >= system.Segment_.GetLowerBound(0), "Segment number shall be >= " + system.Segment_.GetLowerBound(0));
			DbC.Require(this, segmentId <= system.Segment_.GetUpperBound(0), "Segment number shall be <= " + system.Segment_.GetUpperBound(0));
			DbC.Require(this, monitoringDelay >= 0, "MonitoringDelay shall be greater than or equal to 0");
			DbC.Require(this, nodeTimeout >= 0, "NodeTimeout shall be greater than or equal to 0");
			DbC.Require(this, snapshotDelay >= 0, "SnapshotDelay shall be greater than or equal to 0");

			_segmentId = segmentId;
			_system = system;
			_moduleTimerServer = moduleTimerServer;
			_monitoringDelay = monitoringDelay;
			_nodeTimeout = nodeTimeout;
			_snapshotDelay = snapshotDelay;
		}

		#endregion

		#endregion

		#region Destructors / Disposers

		#region Dispose

		/// <summary>
		/// Runs the disposing path, then tells the runtime not to finalize this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Only the disposing path checks anything: it asserts that DeactivateDeviceParameters has
		/// cleared the device array, so disposing a collector that is still active trips the
		/// assertion. Only _subscribedDataObjects is checked, because DeactivateDeviceParameters
		/// clears the node array together with it.
		/// </summary>
		public virtual void Dispose(bool disposing)
		{
			if (disposing)
				DbC.Assert(this, this._subscribedDataObjects == null, "DeactivateDeviceParameters() not called before ending SnapshotCollectingBase", null);
		}

		#endregion

		#endregion

		#region Services

		#region AreAllDataObjectsDeviceSynchronized

		/// <summary>
		/// Returns false as soon as one object is applicable but not source-synchronized; objects
		/// that are not applicable are ignored, and an empty array gives true. The foreach casts
		/// each element to IDataObjectStateWritable, so an element that does not implement it
		/// throws InvalidCastException, and a null array throws NullReferenceException.
		/// </summary>
		public static bool AreAllDataObjectsDeviceSynchronized(IDataObjectBase[] dataObjects)
		{
			foreach (IDataObjectStateWritable dataObject in dataObjects)
				if (!dataObject.IsSourceSynchronized && dataObject.IsApplicable)
					return false;

			return true;
		}

		#endregion

		#region BuildDataObjectsListForDeviceParameters

		/// <summary>
		/// Gathers the system-level supply, management, board and identification objects plus the
		/// segment's general, alarm, statistics, measured and module objects into one array, and
		/// per-node objects into a second. Nodes are read from the configured and unconfigured
		/// lists as they stand at call time; nodes that appear later are only picked up when the
		/// arrays are rebuilt after a deactivation.
		/// </summary>
		private void BuildDataObjectsListForDeviceParameters()
		{
			ArrayList subscribedDeviceDataObjectsList = new ArrayList();
			ArrayList subscribedNodeDataObjectsList = new ArrayList();

            // Looked up once by the index the constructor validated.
            SegmentOnlineDeviceModelContainer segmentContainer = _system.Segment_[_segmentId];

			#region subscribedDeviceDataObjectsList

			subscribedDeviceDataObjectsList.AddRange(new IDataObjectBase[]
			                                         	{
			                                         		_system.SupplyVoltage.U_PWR_PRI.Actual,
			                                         		_system.SupplyVoltage.U_PWR_PRI.AlarmHigh,
			                                         		_system.SupplyVoltage.U_PWR_PRI.AlarmHighConfig,
			                                         		_system.SupplyVoltage.U_PWR_PRI.AlarmLow,
			                                         		_system.SupplyVoltage.U_PWR_PRI.AlarmLowConfig,
			                                         		_system.SupplyVoltage.U_PWR_PRI.AlarmLowLimit,
			                                         		_system.SupplyVoltage.U_PWR_PRI.AlarmHighLimit,
			                                         		_system.SupplyVoltage.U_PWR_PRI.WarningLowLimit,
			                                         		_system.SupplyVoltage.U_PWR_PRI.WarningHighLimit,

			                                         		_system.SupplyVoltage.U_PWR_SEC.Actual,
			                                         		_system.SupplyVoltage.U_PWR_SEC.AlarmHigh,
			                                         		_system.SupplyVoltage.U_PWR_SEC.AlarmHighConfig,
			                                         		_system.SupplyVoltage.U_PWR_SEC.AlarmLow,
			                                         		_system.SupplyVoltage.U_PWR_SEC.AlarmLowConfig,
			                                         		_system.SupplyVoltage.U_PWR_SEC.AlarmLowLimit,
			                                         		_system.SupplyVoltage.U_PWR_SEC.AlarmHighLimit,
			                                         		_system.SupplyVoltage.U_PWR_SEC.WarningLowLimit,
			                                         		_system.SupplyVoltage.U_PWR_SEC.WarningHighLimit,

			                                         		_system.Management.D_ACTUAL_TIME,
			                                         		_system.Management.D_LAST_TIME_SYNC,
			                                         		_system.Management.D_FIELDBUS_TYPE,
			                                         		_system.Management.D_TEMPERATURE,

			                                         		_system.Configuration.D_ST_REV,

			                                         		_system.Management.C_FIELDBUS_TYPE,
			                                         		_system.Alarm.D_ALARM_STATUS,

			                                         		_system.Board.D_BOARD_TYPE,
			                                         		_system.Board.D_BOARD_RED,
			                                         		_system.Board.C_BOARD_TYPE,
			                                         		_system.Board.A_BOARD_CFG_MISMATCH.Alarm,
			                                         		_system.Board.A_BOARD_CFG_MISMATCH.AlarmConfig,
			                                         		_system.Board.C_BOARD_RED,
			                                         		_system.Board.A_BOARD_RED_MISMATCH.Alarm,
			                                         		_system.Board.A_BOARD_RED_MISMATCH.AlarmConfig,

                                                            _system.DeviceIdentification.SERIAL_NUMBER,
                                                            _system.DeviceIdentification.SW_REVISION,
                                                            _system.DeviceIdentification.PROTOCOL_REVISION
			                                         	});

		    // These come from the container chosen by _segmentId, so a collector only asks for its
		    // own segment's data.
		    subscribedDeviceDataObjectsList.AddRange(
				new IDataObjectBase[]
				{
					segmentContainer.General.RAW_DATA,
					segmentContainer.General.Tag,
					segmentContainer.General.C_H1_ENABLE,

					segmentContainer.Module.C_H1_MODULE_TYPE_A,
					segmentContainer.Module.C_H1_MODULE_TYPE_B,

					segmentContainer.Alarms.H1_LL_NODE_MISSING.Alarm,
					segmentContainer.Alarms.H1_LL_NODE_MISSING.AlarmConfig,
					segmentContainer.Alarms.H1_LL_NODE_UNKNOWN.Alarm,
					segmentContainer.Alarms.H1_LL_NODE_UNKNOWN.AlarmConfig,
                    
                    segmentContainer.Statistics.D_H1_RECEIVED_FRAMES,
                    segmentContainer.Statistics.D_H1_CRC_ERRORS,
                    segmentContainer.Statistics.D_H1_FRAMING_ERRORS,
                    segmentContainer.FFStatistics.D_H1_FF_PN_B01,
                    segmentContainer.FFStatistics.D_H1_FF_PN_V_MID,
                    segmentContainer.FFStatistics.D_H1_FF_PN_V_MRD,
                    segmentContainer.FFStatistics.D_H1_FF_PN_V_ST,

                    segmentContainer.Alarms.H1_LL_NODE_MISSING.Alarm,
					segmentContainer.Alarms.H1_LL_NODE_MISSING.AlarmConfig,
					segmentContainer.Alarms.H1_LL_NODE_UNKNOWN.Alarm,
					segmentContainer.Alarms.H1_LL_NODE_UNKNOWN.AlarmConfig,
                    
                    segmentContainer.General.D_H1_COMMUNICATION_ACTIVE.Actual,

					segmentContainer.General.D_H1_TRUNKALARM_DETECTED.Actual,
					segmentContainer.Alarms.A_H1_TRUNKALARM.Alarm,
					segmentContainer.Alarms.A_H1_TRUNKALARM.AlarmConfig,

					segmentContainer.MeasuredData.H1_U.Actual,
					segmentContainer.MeasuredData.H1_U.AlarmHigh,
					segmentContainer.MeasuredData.H1_U.AlarmHighConfig,
					segmentContainer.MeasuredData.H1_U.AlarmLow,
					segmentContainer.MeasuredData.H1_U.AlarmLowConfig,
					segmentContainer.MeasuredData.H1_U.WarningLowLimit,
					segmentContainer.MeasuredData.H1_U.WarningHighLimit,

					segmentContainer.MeasuredData.H1_DC_UNBALANCE.Actual,
					segmentContainer.MeasuredData.H1_DC_UNBALANCE.AlarmHigh,
					segmentContainer.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig,
					segmentContainer.MeasuredData.H1_DC_UNBALANCE.AlarmLow,
					segmentContainer.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig,
					segmentContainer.MeasuredData.H1_DC_UNBALANCE.WarningLowLimit,
					segmentContainer.MeasuredData.H1_DC_UNBALANCE.WarningHighLimit,

					segmentContainer.MeasuredData.H1_NOISE_LEVEL.Actual,
					segmentContainer.MeasuredData.H1_NOISE_LEVEL.AlarmHigh,
					segmentContainer.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig,
					segmentContainer.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit,

					segmentContainer.MeasuredData.H1_JITTER_LEVEL.Actual,
					segmentContainer.MeasuredData.H1_JITTER_LEVEL.AlarmHigh,
					segmentContainer.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig,
					segmentContainer.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit,
					
					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MIN.Actual,
					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow,
					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig,
					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit,

					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MAX.Actual,
					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh,
					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig,
					segmentContainer.MeasuredData.H1_SIGNAL_LEVEL_MAX.WarningHighLimit,

					segmentContainer.MeasuredData.H1_I.Actual,
					segmentContainer.MeasuredData.H1_I.AlarmHigh,
					segmentContainer.MeasuredData.H1_I.AlarmHighConfig,
					segmentContainer.MeasuredData.H1_I.AlarmLow,
					segmentContainer.MeasuredData.H1_I.AlarmLowConfig,
					segmentContainer.MeasuredData.H1_I.WarningHighLimit,

					segmentContainer.Module.D_H1_MODULE_FAILURE_A,
					segmentContainer.Module.A_H1_MODULE_FAILURE_A.Alarm,
					segmentContainer.Module.A_H1_MODULE_FAILURE_A.AlarmConfig,

					segmentContainer.Module.D_H1_MODULE_FAILURE_B,
					segmentContainer.Module.A_H1_MODULE_FAILURE_B.Alarm,
					segmentContainer.Module.A_H1_MODULE_FAILURE_B.AlarmConfig,

					segmentContainer.Module.D_H1_MODULE_TYPE_A,
					segmentContainer.Module.A_H1_MODULE_MISMATCH_A.Alarm,
					segmentContainer.Module.A_H1_MODULE_MISMATCH_A.AlarmConfig,

					segmentContainer.Module.D_H1_MODULE_TYPE_B,
					segmentContainer.Module.A_H1_MODULE_MISMATCH_B.Alarm,
					segmentContainer.Module.A_H1_MODULE_MISMATCH_B.AlarmConfig,

					segmentContainer.Module.A_H1_MODULE_MISMATCH.Alarm,
					segmentContainer.Module.A_H1_MODULE_MISMATCH.AlarmConfig,
				});

		    // NODES_SHORT_LIST is the one node-related object kept in the device array rather than
		    // in the per-node array.
		    subscribedDeviceDataObjectsList.Add(segmentContainer.Nodes.NODES_SHORT_LIST);

		    //nodeComposite data: needs RawData to examine present node list
			foreach (DmaNodeOnlineDeviceModelConfigured configuedNode in segmentContainer.Nodes.CONFIGURED_NODES_LIST)
			{
				// Each configured node adds the same block of 18 objects, so the node array grows
				// by 18 per configured node.
				subscribedNodeDataObjectsList.AddRange(
					new IDataObjectBase[]
					{
						configuedNode.RAW_DATA,
						configuedNode.RAW_DATA.TAG,
						configuedNode.General.Address,
						configuedNode.General.LIVE_LIST_APPEARANCES,
						configuedNode.General.FF_TOKEN_MISSES,
						configuedNode.General.STATUS,
						configuedNode.General.POLARITY,

						configuedNode.MeasuredData.NOISE_LEVEL.Actual,
						configuedNode.MeasuredData.JITTER_LEVEL.Actual,
						configuedNode.MeasuredData.SIGNAL_LEVEL.Actual,
						configuedNode.MeasuredData.SIGNAL_LEVEL.AlarmHigh,
						configuedNode.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig,
						configuedNode.MeasuredData.SIGNAL_LEVEL.AlarmLow,
						configuedNode.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig,
						configuedNode.MeasuredData.SIGNAL_LEVEL.WarningLowLimit,
						configuedNode.MeasuredData.SIGNAL_LEVEL.WarningHighLimit,

						configuedNode.MeasuredData.COUPLER.Alarm,
						configuedNode.MeasuredData.COUPLER.AlarmConfig
					});
			}
			// Unconfigured nodes add a smaller block of 8 objects, with no raw data and no alarm
			// settings; for example, 2 configured and 3 unconfigured nodes give a node array of
			// 2×18 + 3×8 = 60 entries.
			foreach (DmaNodeOnlineUnconfigured unconfigedNode in segmentContainer.Nodes.UNCONFIGURED_NODES_LIST)
			{
				subscribedNodeDataObjectsList.AddRange(
					new IDataObjectBase[]
					{
						unconfigedNode.General.Address.ADDRESS,
						unconfigedNode.General.LIVE_LIST_APPEARANCES,
						unconfigedNode.General.FF_TOKEN_MISSES,
						unconfigedNode.General.STATUS,
						unconfigedNode.General.POLARITY,

						unconfigedNode.MeasuredData.NOISE_LEVEL.Actual,
						unconfigedNode.MeasuredData.JITTER_LEVEL.Actual,
						unconfigedNode.MeasuredData.SIGNAL_LEVEL.Actual
					});
			}

			// The list entries are copied into fixed arrays sized to their counts; activation and
			// deactivation walk these arrays, not the lists.
			_subscribedDataObjects = new IDataObjectBase[subscribedDeviceDataObjectsList.Count];
			subscribedDeviceDataObjectsList.CopyTo(_subscribedDataObjects);

			_subscribedNodeDataObjects = new IDataObjectBase[subscribedNodeDataObjectsList.Count];
			subscribedNodeDataObjectsList.CopyTo(_subscribedNodeDataObjects);

			#endregion
		}

		#endregion

		#region ActivateDeviceParameters

		/// <summary>
		/// Topology limits are activated with the segment raw data, the external board type and the
		/// active-node count before any refresh request is made. The arrays are built only when
		/// either one is null, so a second call without a deactivation between reuses the first
		/// arrays and does not see node list changes.
		/// </summary>
		protected void ActivateDeviceParameters()
		{
			// The start time feeds only the debug log of how long activation took.
			DateTime startTime = DateTime.Now;
			
			#region Activate TopologyLimits

		    SegmentOnlineDeviceModelContainer segmentContainer = _system.Segment_[_segmentId];
            segmentContainer.TopologyLimits.Activate(
                segmentContainer.General.RAW_DATA,
				_system.Board.D_EXT_BOARD_TYPE,
                segmentContainer.NodeManagement.D_H1_NUM_ACTIVE_NODES);

			#endregion

			if (this._subscribedDataObjects == null || this._subscribedNodeDataObjects == null)
				this.BuildDataObjectsListForDeviceParameters();

			#region RequestDeviceData

			// Each object is cast to IRefreshRelation; an entry that does not implement it throws
			// InvalidCastException and leaves the entries after it without a refresh request.
			foreach (IDataObjectBase deviceParameter in this._subscribedDataObjects)
				((IRefreshRelation)deviceParameter).RefreshDesired();

			foreach (IDataObjectBase nodeParameter in this._subscribedNodeDataObjects)
				((IRefreshRelation)nodeParameter).RefreshDesired();

			// Subscription is handled by service parameters

			#endregion

			Log.Debug(this, "ActivateDeviceParameters() Duration[ms]: " + DateTime.Now.Subtract(startTime).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));
		}

		#endregion

		#region DeactivateDeviceParameters

		/// <summary>
		/// Must follow ActivateDeviceParameters, since both arrays are required to be non-null. It
		/// undoes activation in the same order, topology limits first and then NoRefreshDesired on
		/// each object, and then nulls the arrays; this lets Dispose pass its check and makes the
		/// next activation rebuild the arrays from the current node lists.
		/// </summary>
		protected void DeactivateDeviceParameters()
		{
			DbC.RequireMemberNotNull(this, this._subscribedDataObjects);
			DbC.RequireMemberNotNull(this, this._subscribedNodeDataObjects);

			DateTime startTime = DateTime.Now;

			#region Deactivate TopologyLimits

            SegmentOnlineDeviceModelContainer segmentContainer = _system.Segment_[_segmentId];
            segmentContainer.TopologyLimits.Deactivate();
			
			#endregion

			#region ReleaseDeviceData

			foreach (IDataObjectBase deviceParameter in this._subscribedDataObjects)
				((IRefreshRelation)deviceParameter).NoRefreshDesired();

			foreach (IDataObjectBase nodeParameter in this._subscribedNodeDataObjects)
				((IRefreshRelation)nodeParameter).NoRefreshDesired();

			// Unsubscription is handled by service parameters

			#endregion

			Log.Debug(this, "DeactivateDeviceParameters() Duration[ms]: " + DateTime.Now.Subtract(startTime).TotalMilliseconds + " - " + DateTime.Now.ToString("HH:mm:ss,ffff"));

			#region Clean Up

			// Clearing happens only after every release call; if one throws, the arrays stay set
			// and the check in Dispose fails.
			_subscribedDataObjects = null;
			_subscribedNodeDataObjects = null;

			#endregion
		}

		#endregion

		#endregion

		#region Properties

		#region SegmentId

		public int SegmentId { get { return this._segmentId; } }

		#endregion

		#endregion

		#region Fields

		#region _segmentId

		protected readonly int _segmentId;

		#endregion

		#region _system

		protected readonly SystemOnlineDeviceModelBase _system;

		#endregion

		#region _moduleTimerServer

		/// <summary>
		/// Stored for derived classes; this class does not call it.
		/// </summary>
		protected readonly IModuleTimerServer _moduleTimerServer;

		#endregion

		#region _subscribedDataObjects

		/// <summary>
		/// Null while inactive; set by BuildDataObjectsListForDeviceParameters, cleared by
		/// DeactivateDeviceParameters, and checked by Dispose.
		/// </summary>
		protected IDataObjectBase[] _subscribedDataObjects;

		#endregion

		#region _subscribedNodeDataObjects

		/// <summary>
		/// Per-node objects, with the same lifecycle as _subscribedDataObjects.
		/// </summary>
		protected IDataObjectBase[] _subscribedNodeDataObjects;

		#endregion

		#region _monitoringDelay

		/// <summary>
		/// This value and the next two are checked to be zero or more in the constructor and are
		/// not read by this class.
		/// </summary>
		protected readonly int _monitoringDelay;

		#endregion

		#region _nodeTimeout

		protected readonly int _nodeTimeout;

		#endregion

		#region _snapshotDelay

		protected readonly int _snapshotDelay;

		#endregion

		#endregion
	}
}
