
/*
 * Exposes a snapshot-explorer session built on SystemOfflineSession through
 * ISnapshotExplorerSessionBase, and forwards the import counters from the contained
 * SnapshotStoreSession. SnapshotStoreSession holds those counters, an array of snapshot segments
 * and an XML document of relay output reports.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.SnapshotExplorer;
using Briririx.Shared.DataObjects;
using Briririx.DataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure {
	[SessionOnlyContainer]
	public class SnapshotExplorerSession : SystemOfflineSession, ISnapshotExplorerSessionBase {
		public SnapshotExplorerContainer SnapshotExplorer;
		public SnapshotStoreSession SnapshotStore;

		#region ISnapshotExplorerSessionBase Members

		SnapshotExplorerContainer ISnapshotExplorerSessionBase.SnapshotExplorer {
			get { return SnapshotExplorer; }
		}

		/// <summary>
		/// Both counters are read through SnapshotStore, so that field must be populated before
		/// these interface members are used.
		/// </summary>
		U32DataObject ISnapshotExplorerSessionBase.ImportCounter {
			get { return SnapshotStore.ImportCounter; }
		}

		U32DataObject ISnapshotExplorerSessionBase.ImportCounterMax {
			get { return SnapshotStore.ImportCounterMax; }
		}

		PrireLin.Frameworks.DataObjects.DefaultTrees.EnvironmentInformationContainer ISnapshotExplorerSessionBase.EnvironmentInformation {
			get { return EnvironmentInformation; }
		}

		/// <summary>
		/// Hands this session, seen through the interface, to the explorer container.
		/// </summary>
		public void Initialize() {
			SnapshotExplorer.Initialize(this);
		}

		#endregion

	}

}

namespace Briririx.ZenraFen.DeviceModel.Structure {

	[SessionOnlyContainer]
	public class SnapshotStoreSession : DataObjectContainerBase {
        [NoConstraints]
		public U32DataObject ImportCounter;

        [NoConstraints]
		public U32DataObject ImportCounterMax;

		/// <summary>
		/// Segment is declared as a container array of 64 SnapshotStoreSegmentSession entries.
		/// </summary>
		[DataObjectContainerArray(64)]
		public Briririx.Adm.DeviceModel.Snapshot.SnapshotStoreSegmentSession[] Segment;

        [NoConstraints]
        public XmlDocumentDataObject RelayOutputReports;
	}

}
