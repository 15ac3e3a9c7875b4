using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
/// <summary>
/// Unpacks a segment status bit field into the individual boolean alarm, warning and out-of-service
/// objects of the TBAdmSegmentOnlineContainer that owns the sender. ChangedIndication finds that
/// container through the sender's parent tree node. On a value change it copies each mapped bit. On
/// a flag change it passes the sender's source-synchronized state to every mapped object through
/// SetSourceSynchronized. It holds no state of its own, so one instance can serve any
/// bit-enumeration sender placed under such a container.
/// </summary>
public class SegmentSubscriber : ISyncSubscriber
	{

		
		#region ISyncSubscriber Members

		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			BitEnumerationDataObject dataObj = sender as BitEnumerationDataObject;
			// The sender must be a BitEnumerationDataObject whose parent is a DataObjectTreeNode
			// belonging to a TBAdmSegmentOnlineContainer; otherwise a cast yields null and the
			// next member access throws.
			TBAdmSegmentOnlineContainer container = (((dataObj as DataObjectBase).Parent as DataObjectTreeNode).Container as TBAdmSegmentOnlineContainer);

			if (reason.ValueChanged)
			{
				// Each line tests one bit; e.g. value 0x0000000C sets H1_U AlarmHighState (0x4)
				// and WarningHighState (0x8) and clears every other mapped state.
				container.H1_U.AlarmHighState.Value = (dataObj.Value & 0x00000004u) != 0;
				container.H1_U.AlarmLowState.Value = (dataObj.Value & 0x00000020u) != 0;

				container.H1_U.WarningHighState.Value = (dataObj.Value & 0x00000008u) != 0;
				container.H1_U.WarningLowState.Value = (dataObj.Value & 0x00000010u) != 0;

				container.H1_I.WarningHighState.Value = (dataObj.Value & 0x00000040u) != 0;
				container.H1_I.WarningLowState.Value = (dataObj.Value & 0x00000080u) != 0;

				container.H1_DC_UNBALANCE.AlarmHighState.Value = (dataObj.Value & 0x00000100u) != 0;
				container.H1_DC_UNBALANCE.AlarmLowState.Value = (dataObj.Value & 0x00000800u) != 0;

				container.H1_DC_UNBALANCE.WarningHighState.Value = (dataObj.Value & 0x00000200u) != 0;
				container.H1_DC_UNBALANCE.WarningLowState.Value = (dataObj.Value & 0x00000400u) != 0;

				// For the min and max signal levels the alarm bit is the higher one of each pair
				// (0x8000 and 0x1000), so their bit order differs from the H1_U pairs.
				container.H1_SIGNAL_LEVEL_MIN.AlarmLowState.Value	 = (dataObj.Value & 0x00008000u) != 0;
				container.H1_SIGNAL_LEVEL_MIN.WarningLowState.Value = (dataObj.Value & 0x00004000u) != 0;

				container.H1_SIGNAL_LEVEL_MAX.AlarmHighState.Value	 = (dataObj.Value & 0x00001000u) != 0;
				container.H1_SIGNAL_LEVEL_MAX.WarningHighState.Value = (dataObj.Value & 0x00002000u) != 0;

            	container.H1_NOISE_LEVEL.AlarmHighState.Value		= (dataObj.Value & 0x00010000u) != 0;
            	container.H1_NOISE_LEVEL.WarningHighState.Value		= (dataObj.Value & 0x00020000u) != 0;


                container.H1_JITTER_LEVEL.AlarmHighState.Value		= (dataObj.Value & 0x00040000u) != 0;
                container.H1_JITTER_LEVEL.WarningHighState.Value		= (dataObj.Value & 0x00080000u) != 0;

				// Bits 0x1, 0x2 and 0x00400000 drive the three out-of-service flags; bits not
				// tested here, such as 0x00100000, 0x00200000 and those above 0x00400000, have no
				// effect.
				container.PS_A_OOS.Value			= (dataObj.Value & 0x00000001u) != 0;
				container.PS_B_OOS.Value			= (dataObj.Value & 0x00000002u) != 0;
				container.TRUNK_ALARM_OOS.Value		= (dataObj.Value & 0x00400000u) != 0;
			}

			// Checked independently of ValueChanged, so one notification can update both values
			// and synchronization.
			if (reason.FlagsChanged)
				SetSourceSynchronized(container, (dataObj as DataObjectBase).IsSourceSynchronized);
		}

		/// <summary>
		/// Public, so it can also be called with any container and state, not only from
		/// ChangedIndication.
		/// </summary>
		public void SetSourceSynchronized(TBAdmSegmentOnlineContainer container, bool sourceSynchronized)
		{
			// Lists the same 21 objects that ChangedIndication writes; an object added there must
			// also be added here to follow the sender's synchronization.
			DataObjectBase[] arrayDataObj = new DataObjectBase[]
				{
				container.PS_A_OOS,
				container.PS_B_OOS,
				container.TRUNK_ALARM_OOS,

				container.H1_U.AlarmHighState,
				container.H1_U.AlarmLowState,
				container.H1_U.WarningHighState,
				container.H1_U.WarningLowState,

				container.H1_I.WarningHighState,
				container.H1_I.WarningLowState,

				container.H1_DC_UNBALANCE.AlarmHighState,
				container.H1_DC_UNBALANCE.AlarmLowState,
				container.H1_DC_UNBALANCE.WarningHighState,
				container.H1_DC_UNBALANCE.WarningLowState,

				container.H1_SIGNAL_LEVEL_MIN.AlarmLowState,
				container.H1_SIGNAL_LEVEL_MIN.WarningLowState,

				container.H1_SIGNAL_LEVEL_MAX.AlarmHighState,
				container.H1_SIGNAL_LEVEL_MAX.WarningHighState,

                container.H1_NOISE_LEVEL.AlarmHighState,
				container.H1_NOISE_LEVEL.WarningHighState,

                container.H1_JITTER_LEVEL.AlarmHighState,
				container.H1_JITTER_LEVEL.WarningHighState,
				};


			foreach (DataObjectBase dataObj in arrayDataObj)
				dataObj.IsSourceSynchronized = sourceSynchronized;
		}

		#endregion
	}
}
