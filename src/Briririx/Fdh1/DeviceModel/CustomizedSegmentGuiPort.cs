/*
 * Offline port for customized commissioning, built around a new CustomizedSegmentSession.
 * LoadPersistence marks the dataset as Customized and copies topology and limits from BaseSnapshot
 * into the dataset. SavePersistence copies them back and then stores the serialized report as the
 * dataset's base snapshot.
 */
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Fdh1.DeviceModel.CustomizedSegment;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Fdh1.DeviceModel.Offline;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
namespace Briririx.Fdh1.DeviceModel {
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
public class CustomizedSegmentGuiPort : OfflineGuiPort {
    public CustomizedSegmentGuiPort()
        : base(true, (Fdh1SystemOfflineSessionBase)(new CustomizedSegmentSession())) {
    }
    protected override void LoadPersistence() {
		this.Dataset.CommissioningType.Value = CommissioningTypeEnum.Customized;
		SnapshotSystemHelper.SetTopologyData(this.Dataset.SnapshotTopology, BaseSnapshot.TopologyInfo);
		this.Dataset.Limits.SetLimits(BaseSnapshot);
    }
    protected override void SavePersistence() {
		// Topology and limits are written into BaseSnapshot before the report is serialized in the
		// last step.
		BaseSnapshot.TopologyInfo = SnapshotSystemHelper.GetTopologyData(this.Dataset.SnapshotTopology);
		this.Dataset.Limits.StoreLimits(BaseSnapshot);
		// The new value keeps the previous value's Revision, so the old value is read first; a
		// null Value would throw here.
		this.Dataset.BaseSnapshot.Value = new Fdh1BaseSnapshotValue(SnapshotReader.Serialize(BaseSnapshot.SerializableReport), this.Dataset.BaseSnapshot.Value.Revision);
    }
}
}
