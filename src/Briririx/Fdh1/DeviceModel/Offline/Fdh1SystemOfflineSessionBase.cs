/*
 * Abstract base for an offline session holding a persisted base snapshot value plus management,
 * topology and segment-limit containers; subclasses supply Activate and Deactivate.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Fdh1.DeviceModel.Structure;
using Briririx.DataTypes.Fdh1;

namespace Briririx.Fdh1.DeviceModel.Offline
{
	[SessionOnlyContainer]
	public abstract class Fdh1SystemOfflineSessionBase : OfflineSessionBase
	{
		[Persistent]
		[NoConstraints]
		public GenericValueDataObject<Fdh1BaseSnapshotValue> BaseSnapshot;

		public ManagementOfflineContainer Management;
		public Fdh1SnapshotTopology SnapshotTopology;
		public SegmentLimitsContainer Limits;

        public abstract void Activate();
        public abstract void Deactivate();
	}
}
