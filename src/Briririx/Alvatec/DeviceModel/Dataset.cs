/*
 * Dataset whose data container is a new AlvatecOfflineDeviceModel. Container casts it back, so the
 * ports can reach its Topology.
 */
using Briririx.Alvatec.DeviceModel.Structure;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.BaseModules;

namespace Briririx.Alvatec.DeviceModel {
  public class Dataset : DataObjectContainerDatasetBase {
    public Dataset()
      : base(new AlvatecOfflineDeviceModel(), 0) {
    }

    public AlvatecOfflineDeviceModel Container {
      get { return DataObjectContainer as AlvatecOfflineDeviceModel; }
    }
  }
}
