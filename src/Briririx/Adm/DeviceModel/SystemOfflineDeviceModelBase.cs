/*
 * Holds the system-level offline device model: synchronization, communication, board,
 * identification, general, management and supply-voltage containers, plus the snapshot store. The
 * snapshot explorer port reads the snapshot store from here. Segment access goes through a virtual
 * property that has no segments unless a subclass overrides it.
 */
#region Using directives

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Snapshot;
#endregion

namespace Briririx.Adm.DeviceModel
{
	[TreenodeCommContext("Area", "System")]
	public class SystemOfflineDeviceModelBase : OfflineDeviceModelBase
	{
		public OnlineOfflineSynchronizationContainer		OnlineOfflineSynchronization;
		public DmaCommunicationInformationContainer			CommInformation;

		public Container.DmaSystem.BoardOfflineContainer Board;
		public Container.DmaSystem.DeviceIdentificationContainer DeviceIdentification;
		public Container.DmaSystem.SystemGeneralOfflineContainer General;
		public Container.DmaSystem.ManagementOfflineContainer Management;
		public Container.DmaSystem.SupplyVoltageOfflineContainer SupplyVoltage;

		/// <summary>
		/// The snapshot explorer port reads this field and passes it to new sessions as
		/// "SnapshotDataStore".
		/// </summary>
		public SnapshotStoreDeviceModel SnapshotStore;

		public virtual SegmentOfflineDeviceModelContainer[] Segment_
		{
			// Returns null by default, so code reading segments needs a subclass that overrides
			// this.
			get { return null; }
		}

	
	}
}
