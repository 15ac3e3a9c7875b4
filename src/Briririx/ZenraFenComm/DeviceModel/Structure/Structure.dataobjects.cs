using CoDIA;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;


namespace Briririx.ZenraFenComm.DeviceModel.Structure
{
  #region OnlineDeviceModel
  /// <summary>
  /// Dataset which will be used as device model (online)
  /// </summary>
  public class SystemOnlineDeviceModel : OnlineDeviceModelBase
  {

    /// <summary>
    /// Communication settings of the device.
    /// </summary>
    public SettingsContainer Settings;

  }
  #endregion

  #region OfflineDeviceModel
  /// <summary>
  /// Dataset which will be used as offline device model (offline)
  /// </summary>
  public class SystemOfflineDeviceModel : OfflineDeviceModelBase
  {
    /// <summary>
    /// Communication settings of the device.
    /// </summary>
    public SettingsContainer Settings;
  }
  #endregion



  #region SettingsContainer
  /// <summary>
  /// Communication settings shared by the offline and online models. Both models hold their own
  /// instance, so each value exists twice and is kept in step only by explicit copying.
  /// </summary>
  public class SettingsContainer : DataObjectContainerBase
  {
    /// <summary>
    /// The tag is persisted and writable through data access, and no value constraints are placed
    /// on it.
    /// </summary>
    [Persistent()]
    [DAWritable()]
    [ConstantHelp("ZenraFenComm.DeviceModel.Strings", "Settings.Tag.Help", "c299aecc-bbd7-47f5-bc4a-6b5e11d6422e", "DTM Tag Help", "None.")]
    [ConstantLabel("ZenraFenComm.DeviceModel.Strings", "Settings.Tag.Label", "9d1396aa-2e68-4bc2-88eb-fd280eb8b57f", "DTM Tag", "None")]
    [NoConstraints()]
    public StringDataObject Tag;

    /// <summary>
    /// The dependency passes constraints through from the gateway scan IP list found by the
    /// relative path. The address carries no constraint of its own, so any string is accepted,
    /// including one read from the registry.
    /// </summary>
    [Dependency(typeof(Briririx.ZenraFenComm.DeviceModel.DataObjects.ForwardIpAddressDependency), EConstraintDependencyUsage.PassThrough, "^.DgwScan.DgwIpList")]
    [ConstantLabel("ZenraFenComm.DeviceModel.Strings", "Settings.IpAddress.Label", "c622390d-ab99-486a-a7c3-bc1ee6670e41", "IP Address", "Device model parameter")]
    [NoConstraints()]
    [Persistent()]
    [ConstantHelp("ZenraFenComm.DeviceModel.Strings", "Settings.IpAddress.Help", "8988419f-625d-440a-b36b-498f867024b4", "IP Address of the device", "Device model parameter")]
    public StringDataObject IpAddress;
  }
  #endregion
}
