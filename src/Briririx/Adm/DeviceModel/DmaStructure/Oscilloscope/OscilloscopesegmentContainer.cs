namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
  using PrireLin.Frameworks.DataObjects;

  using Briririx.Adm.DeviceModel.Container.DmaSegment;

  /// <summary>
  /// One oscilloscope segment, holding its alarms and its general meta information.
  /// </summary>
  public class OscilloscopeSegmentContainer : DataObjectContainerBase
  {
    /// <summary>The <see cref ="AlarmsOnlineContainer"/> holds all information about alarms in the current DMA-structure package.</summary>
    public AlarmsOnlineContainer Alarms;
    /// <summary>
    /// The <see cref ="SegmentGeneralOnlineSessionContainer" /> holds the meta information
    /// of the segment.
    /// </summary>
    public SegmentGeneralOnlineSessionContainer General;
  } // OscilloscopeSegmentContainer
} // namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
