/*
 * Groups segment commissioning state online, with a check switch kept persistent and enabled by
 * default.
 */
namespace Briririx.Fdh1.DeviceModel.Online
{
  using PrireLin.Frameworks.DataObjects;
  [DeviceModelOnlyContainer]
  public class Fdh1SegmentGeneralOnlineContainerBase : DataObjectContainerBase
  {
    [NoConstraints]
    public BooleanDataObject IsCommissioned;

    [NoConstraints]
    public LocalizedStringDataObject CommissioningInfo;

    /// <summary>
    /// Starts out true when nothing is persisted.
    /// </summary>
    [OnlinePersistent]
    [NoConstraints]
    [ConstantBooleanDefault(true)]
    public BooleanDataObject CommissionedCheckEnabled;
  }
}
