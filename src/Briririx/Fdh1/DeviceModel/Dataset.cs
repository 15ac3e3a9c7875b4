namespace Briririx.Fdh1.DeviceModel
{
  using Offline;
  using PrireLin.Frameworks.BaseModules;

  /// <summary>
  /// This class represents the implementation of the dataset module.
  /// </summary>
  public class Dataset : DataObjectContainerDatasetBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Dataset"/> class.
    /// </summary>
    public Dataset()
      : base(new Fdh1SystemOfflineDeviceModel(), 0)
    {
    }
  }
}
