/*
 * A snapshot store segment model that marks its report list and reports as persistent.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure
{
  using Briririx.Adm.DeviceModel.Snapshot;
  using PrireLin.Frameworks.DataObjects;

  [ApplyTo("SnapshotReportList", typeof(PersistentAttribute))]
  [ApplyTo("SnapshotReports", typeof(PersistentAttribute))]
  public class DgwSnapshotStoreSegmentDeviceModel : SnapshotStoreSegmentDeviceModel
  {
  }
}
