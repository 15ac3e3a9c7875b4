/*
 * Groups the DC unbalance supervision settings of an H1 segment. There are two warning records,
 * alarm enable flags, alarm limits and a shared hysteresis. The field names WarningLow,
 * WarningHigh and Hysteresis match the ^. paths that the warning records' dependencies use. A
 * change here therefore has to keep those names in step.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
  public class H1_DC_UNBALANCE_OfflineContainer : DataObjectContainerBase
  {
    #region DataObject-Definitions

    /// <summary>
    /// Transferred as the device parameter H1_DC_UNBALANCE_LO_MR and refreshed at start-up.
    /// </summary>
    [DeviceParameterWritable("H1_DC_UNBALANCE_LO_MR")]
    [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Startup)]
    public H1_DC_UNBALANCE_MIN_WarningConfigRecord WarningLow;


    /// <summary>
    /// Transferred as H1_DC_UNBALANCE_HI_MR. Its dynamic minimum depends on WarningLow.
    /// </summary>
    [DeviceParameterWritable("H1_DC_UNBALANCE_HI_MR")]
    [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Startup)]
    public H1_DC_UNBALANCE_MAX_WarningConfigRecord WarningHigh;

    /// <summary>
    /// Stored on the device as an unsigned byte that U8ToBoolean converts. Defaults to enabled, and
    /// is writable only while the block is in OOS mode.
    /// </summary>
    [PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode(EBlockMode.OOS)]
    [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmLowEnabled", "dbbf4871-6ee4-4767-be38-351b9153bebb", "Alarm Low Enabled", "Alarm parameter")]
    [ConstantDeviceFilter(typeof(U8ToBoolean))]
    [ConstantBooleanDefault(true)]
    [NoConstraints]
    [DeviceParameterWritable("H1_DC_UNBALANCE_LO_LO_OOS")]
    [Persistent]
    [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Startup)]
    public BooleanDataObject AlarmLowEnabled;

    /// <summary>
    /// Same handling as AlarmLowEnabled, mapped to H1_DC_UNBALANCE_HI_HI_OOS.
    /// </summary>
    [PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode(EBlockMode.OOS)]
    [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmHighEnabled", "0785d8de-d317-4b50-8490-b8fa077c0a0c", "Alarm High Enabled", "Alarm parameter")]
    [ConstantDeviceFilter(typeof(U8ToBoolean))]
    [ConstantBooleanDefault(true)]
    [NoConstraints]
    [DeviceParameterWritable("H1_DC_UNBALANCE_HI_HI_OOS")]
    [Persistent]
    [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Startup)]
    public BooleanDataObject AlarmHighEnabled;

    /// <summary>
    /// Has a default of -84, matching the low warning default, and is limited to -100..100 percent.
    /// No device parameter attribute is attached.
    /// </summary>
    [ConstantDoubleAbsMax(100D)]
    [ConstantDoubleAbsMin(-100D)]
    [ConstantDoubleDefault(-84D)]
    [NoConstraints]
    [ConstantUnit(UnitEnum.UnitPercent)]
    public DoubleDataObject AlarmLowLimit;

    /// <summary>
    /// Has a default of 84 within the same absolute percent range.
    /// </summary>
    [ConstantDoubleAbsMax(100D)]
    [ConstantDoubleDefault(84D)]
    [ConstantUnit(UnitEnum.UnitPercent)]
    [NoConstraints]
    [ConstantDoubleAbsMin(-100D)]
    public DoubleDataObject AlarmHighLimit;

    /// <summary>
    /// Both warning records read it through ^.Hysteresis when they work out their dynamic limits.
    /// The default is 20 percent.
    /// </summary>
    [ConstantDoubleDefault(20D)]
    [NoConstraints]
    [ConstantUnit(UnitEnum.UnitPercent)]
    public DoubleDataObject Hysteresis;

    #endregion
  }
}
