/*
 * Maps two alarm-configuration switches to and from one 16-bit device word. The getter builds the
 * word from the boolean fields, and the setter splits a word read from the device back into them.
 * The warning switch is also exposed through IWarningConfigRecordObject.
 */
namespace Briririx.Adm.DeviceModel.DataObjects
{
  using BrinoLin.Infrastructure.DesignByContract;
  using BrinoLin.BasicDataTypes;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Filters;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.Framework;

  /// <summary>
  /// Record data object holding the warning and alarm switches of an alarm configuration
  /// </summary>
  public class AlarmHoldingOfflineRecordDataObject : SimpleRecordDataObjectBase, IWarningConfigRecordObject
  {

    /// <summary>
    /// Indicates whether warning alm
    /// </summary>
    [DAWritable, Persistent, NoConstraints]
    public BooleanDataObject WARNING_ON_OFF;

    /// <summary>
    /// Indicates whether alarm alm
    /// </summary>
    [DAWritable, Persistent, NoConstraints, ConstantBooleanDefault(true)]
    public BooleanDataObject ALARM_ON_OFF;

    public override CoDIAValue RecordDeviceValue
    {
      get
      {
        // Both summary flags are set in every word sent to the device, whatever the switches hold.
        EnumAlarmConfigFlags value = EnumAlarmConfigFlags.WarningSummary | EnumAlarmConfigFlags.AlarmSummary;
        if (WARNING_ON_OFF.Value)
          value |= EnumAlarmConfigFlags.WarningOnOff;
        if (ALARM_ON_OFF.Value)
          value |= EnumAlarmConfigFlags.AlarmOnOff;
        // Example: warning off and alarm on gives WarningSummary | AlarmSummary | AlarmOnOff.
        return new U16Value((ushort)value);
      }
      set
      {
        EnumAlarmConfigFlags flags;
        // A value that is not a U16Value throws InvalidCastException here, and any summary bits in
        // the incoming word are ignored.
        flags = (EnumAlarmConfigFlags)((U16Value)value).Value;
        WARNING_ON_OFF.DeviceValue = new BooleanValue((flags & EnumAlarmConfigFlags.WarningOnOff) != 0);
        // The setter writes DeviceValue rather than Value, so a read from the device updates the
        // device side of each switch.
        ALARM_ON_OFF.DeviceValue = new BooleanValue((flags & EnumAlarmConfigFlags.AlarmOnOff) != 0);
      }
    }

    public BooleanDataObject WarningDataObject
    {
      get
      {
        return WARNING_ON_OFF;
      }
    }
  }
}
