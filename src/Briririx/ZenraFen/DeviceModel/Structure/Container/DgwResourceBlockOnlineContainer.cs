namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Filters;

  /// <summary>
  /// Logic container for clean configuration and parameter set (stored to device)
  /// </summary>
  public class DgwResourceBlockOnlineContainer : DgwResourceBlockOfflineContainer
  {
    /// <summary>
    /// ip address
    /// </summary>
    [DeviceParameter, NoConstraints]
    [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.IpAddress", "30ffd13b-ecd6-4ce0-8963-86fe04226094", "IP Address", "Label IP Address")]
    [ConstantDeviceFilter(typeof(ByteArrayToASCIIString))]
    public StringDataObject IP_ADDRESS;

    /// <summary>
    /// Restart device
    /// </summary>
    [DAWritable, NoConstraints]
    [DeviceParameterWritable, ConstantLabel("RESTART")]
    [ConstantHelp("1 = Run (default)\r\n42 = Immediate Restart with Defaults (MINEMEX internal)")]
    public U8DataObject RESTART;

    /// <summary>
    /// device ip status and traffic data
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject ADM_XD_STATUS;

    /// <summary>
    /// firewall settings
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject FB_INFO;

    /// <summary>
    /// telnet settings
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject TB_INFO;

    /// <summary>
    /// segment mode status
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SEGMENT_MODE_INFO;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MIN_1;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MIN_2;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MIN_3;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MIN_4;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MAX_1;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MAX_2;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MAX_3;

    /// <summary>
    /// Measurement Read Value
    /// </summary>
    [DeviceParameter, NoConstraints]
    public ByteArrayDataObject SNAPSHOT_MAX_4;
  }
}
