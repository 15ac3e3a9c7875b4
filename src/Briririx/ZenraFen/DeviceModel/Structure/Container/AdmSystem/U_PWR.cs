/*
 * Containers for voltage readings. An abstract container holds one double data object, Actual,
 * converted from a device float, shown with one decimal and in volts, and with no constraints. A
 * session-only subclass adds nothing, and two concrete containers bind Actual to the device
 * parameter "U_PWR_PRI" or "U_PWR_SEC", each with its own label and help string.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSystem
{
  using global::PrireLin.Frameworks.DataObjects;
  using global::PrireLin.Services.Units;

  [DeviceModelOnlyContainer]
  public abstract class U_PWR_Container: DataObjectContainerBase
  {
    /// <summary>
    /// The device float is widened to double, and the format string rounds the display; for
    /// example, 23.46 shows as "23.5".
    /// </summary>
    [ConstantDeviceFilter(typeof(global::PrireLin.Frameworks.DataObjects.Filters.FloatToDouble)), NoConstraints]
    [ConstantFormatString("{0:0.0}"),ConstantUnit(UnitEnum.V)]
    public PrireLin.Frameworks.DataObjects.DoubleDataObject Actual;
  }


  [SessionOnlyContainer]
  public abstract class U_PWR_SessionContainer: U_PWR_Container
  {
  }

  /// <summary>
  /// Binds the inherited Actual field to the primary parameter, with its label and help resources.
  /// </summary>
  [ApplyTo("Actual", typeof(DeviceParameterAttribute), "U_PWR_PRI")]
  [ApplyTo("Actual", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_PRI", "03910929-50a5-43b3-a497-65ab9f094b51", "U_PWR_PRI", "Device Parameter")]
  [ApplyTo("Actual", typeof(ConstantHelpAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_PRI.Help", "b1693548-f324-498b-801d-d194599d0ca7", "U_PWR_PRI", "Device Parameter Help")]
  public class U_PWR_PRI_SessionContainer: U_PWR_SessionContainer
  {
      public U_PWR_PRI_SessionContainer()
      {
      }
  }

  /// <summary>
  /// Same binding as the primary container, but for the secondary parameter.
  /// </summary>
  [ApplyTo("Actual", typeof(DeviceParameterAttribute), "U_PWR_SEC")]
  [ApplyTo("Actual", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_SEC", "63452b5c-4f08-4730-ba7a-f20fe3aac311", "U_PWR_SEC", "Device Parameter")]
  [ApplyTo("Actual", typeof(ConstantHelpAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_SEC.Help", "1643b8b1-41f7-4ab0-a86d-b453178f92f2", "U_PWR_SEC", "Device Parameter Help")]
  public class U_PWR_SEC_SessionContainer : U_PWR_SessionContainer
  {
  }
}
