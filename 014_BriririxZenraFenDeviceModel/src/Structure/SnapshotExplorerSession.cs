using BrinoLin.Frameworks.Base.TypeAndAttribute.Multiplicity;
using BrinoLin.Frameworks.Base.TypeAndAttribute.TypeConverter;
using BrinoLin.Frameworks.Dependency.Types.DirectAccess;
using BrinoLin.Frameworks.Dependency.Types.DirectAccess.Attribute;
using BrinoLin.Frameworks.Dependency.Types.RecordOrder.Attribute;
using BrinoLin.Frameworks.Dependency.Types.RecordOrder;
using BrinoLin.Infrastructure.TypeAndAttribute.TypeConverter;
using BrinoLin.Infrastructure.DataTypes;
using BrinoLin.Services.Test.Simulation.MasterSimulator;
using Briririx.Adm.DeviceModel.CommunicationHandling;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.CommDTM;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.TransformationHelper;
using PrireLin.Frameworks.DataObjects.TransformationHelper.Converterfunctions;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.Converterfunctions;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.ValueAdapterEnumeration;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.ValueAdapterComplex2UnsignedInteger;
using PrireLin.Frameworks.DataObjects.Parameterset.TransformationHelper.UniversalConverter;
using PrireLin.Frameworks.Dependency.Types.ExecutionOrder.Attributes;
using PrireLin.Frameworks.DataObjects.OfflineDataObjectNavigation;
using PrireLin.Frameworks.DataObjects.OfflineDataObjectNavigation.ListOfFunctions;
using PrireLin.Frameworks.DateObjects.DefaultTrees;
using PrireLin.Frameworks.Multiplicity;
using PrireLin.Frameworks.DataObjects.Framework.LocalizedDataObject;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.BaseModules.Commissioning;

using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.SnapshotExplorer;
using PrireLin.Frameworks.DataObjects.OfflineValidation;
using Briririx.Shared.DataObjects;
using Briririx.ZenraFen.DeviceModel.CommDtm;
using Briririx.ZenraFen.DeviceModel.Logbook;
using Briririx.DataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure {
	/// <summary>
	/// Session-only container that joins the snapshot explorer with its snapshot store.
	/// </summary>
	[SessionOnlyContainer]
	public class SnapshotExplorerSession : SystemOfflineSession, ISnapshotExplorerSessionBase {
		public SnapshotExplorerContainer SnapshotExplorer;
		public SnapshotStoreSession SnapshotStore;

		#region ISnapshotExplorerSessionBase Members

		SnapshotExplorerContainer ISnapshotExplorerSessionBase.SnapshotExplorer {
			get { return SnapshotExplorer; }
		}

		/// <summary>
		/// Import counters come from the store, so explorer and store always report the same
		/// values.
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
		/// Must run after decoration; SnapshotExplorer is null before, and the call would then
		/// throw.
		/// </summary>
		public void Initialize() {
			SnapshotExplorer.Initialize(this);
		}

		#endregion

	}

}

namespace Briririx.ZenraFen.DeviceModel.Structure {

	/// <summary>
	/// Session-side snapshot storage holding a fixed array of 64 segments.
	/// </summary>
	[SessionOnlyContainer]
	public class SnapshotStoreSession : DataObjectContainerBase {
        [NoConstraints]
		public U32DataObject ImportCounter;

        [NoConstraints]
		public U32DataObject ImportCounterMax;

		/// <summary>
		/// Always 64 segments, indexed 0 to 63.
		/// </summary>
		[DataObjectContainerArray(64)]
		public Briririx.Adm.DeviceModel.Snapshot.SnapshotStoreSegmentSession[] Segment;

        [NoConstraints]
        public XmlDocumentDataObject RelayOutputReports;
	}

}
