/*
 * Defines the session-only containers that a snapshot explorer works on. The concrete session
 * supplies four segment containers through Segment_, while the base returns null. The base holds
 * the explorer, snapshot store, management, general, board and identification containers. Its
 * interface members forward to the explorer, to the snapshot store's import counters and to the
 * inherited environment information.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Adm.DeviceModel.SnapshotExplorer;

namespace Briririx.Adm.DeviceModel
{
	[SessionOnlyContainer]
	public class SnapshotExplorerSession : SnapshotExplorerSessionBase
	{
		/// <summary>
		/// The attribute is given 4 for this array. The array itself is not created in this class.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DataObjectContainerArray(4)]
		public SnapshotExplorerSegmentContainer[] Segment;

		public override SnapshotExplorerSegmentContainer[] Segment_
		{
			get { return Segment; }
		}
	}

	[SessionOnlyContainer]
	public class SnapshotExplorerSessionBase : OfflineSessionBase,
		ISnapshotExplorerSessionBase
	{
		public SnapshotExplorerContainer SnapshotExplorer;
		public Briririx.Adm.DeviceModel.Snapshot.SnapshotStoreSession SnapshotStore;
		public Briririx.Adm.DeviceModel.Container.DmaSystem.ManagementOfflineSessionContainer Management;
		public Briririx.Adm.DeviceModel.Container.DmaSystem.SystemGeneralOfflineContainer General;
		public Briririx.Adm.DeviceModel.Container.DmaSystem.BoardOfflineSessionContainer Board;
		public Briririx.Adm.DeviceModel.Container.DmaSystem.DeviceIdentificationContainer DeviceIdentification;

		public virtual SnapshotExplorerSegmentContainer[] Segment_
		{
			// The base has no segments. Callers must handle null unless a subclass such as
			// SnapshotExplorerSession overrides this.
			get { return null; }
		}

		public void Initialize()
		{
			// Passes the whole session, so the explorer can reach the sibling containers declared
			// here.
			SnapshotExplorer.Initialize(this);
		}

		#region ISnapshotExplorerSessionBase Members
		SnapshotExplorerContainer ISnapshotExplorerSessionBase.SnapshotExplorer
		{
			get { return SnapshotExplorer; }
		}

		U32DataObject ISnapshotExplorerSessionBase.ImportCounter
		{
			// Both counters are read live from SnapshotStore on each access rather than being
			// stored in the session.
			get { return SnapshotStore.ImportCounter; }
		}

		U32DataObject ISnapshotExplorerSessionBase.ImportCounterMax
		{
			get { return SnapshotStore.ImportCounterMax; }
		}


		PrireLin.Frameworks.DataObjects.DefaultTrees.EnvironmentInformationContainer ISnapshotExplorerSessionBase.EnvironmentInformation
		{
			get { return this.EnvironmentInformation; }
		}	
		#endregion
	}
}
