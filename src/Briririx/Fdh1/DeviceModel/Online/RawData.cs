/*
 * Online raw-data container holding only the flag for ignoring topology settings.
 */
namespace Briririx.Fdh1.DeviceModel.Online
{
  using PrireLin.Frameworks.DataObjects;
  public class RawData : DataObjectContainerBase
  {
    #region Data Points
    #region IgnoreTopologySettings
    [NoConstraints]
    public BooleanDataObject IgnoreTopologySettings;
    #endregion
    #endregion
  }
}
