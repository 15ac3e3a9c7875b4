namespace Briririx.Adm.DeviceModel
{
  using PrireLin.Frameworks.DataObjects;

  using Briririx.Adm.DeviceModel.Container.DmaSystem;
  using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;

  /// <summary>
  /// Concrete session whose fields back the virtual UIMode_ and Segment_ members of the base class.
  /// </summary>
  [SessionOnlyContainer]
  public class OscilloscopeSession : OscilloscopeSessionBase
  {
    /// <summary>The <see cref ="UIModeOnlineSessionContainer"/> handles the communication to synchronize
    /// the current state of the user interface with the device.</summary>
    public UIModeOnlineSessionContainer UIMode;
    /// <summary>The <see cref="OscilloscopeSegmentContainer"/> array holds the segments of the session.</summary>
    [DataObjectContainerArray(4)]
    public OscilloscopeSegmentContainer[] Segment;

    /// <summary>
    /// Returning the field makes the base Activate and Deactivate work on this UIMode.
    /// </summary>
    public override IUIModeOnlineSessionContainer UIMode_
    {
      get {return UIMode;}
    } // UIMode_

    /// <summary>
    /// Exposes the four-element Segment array to code that only knows the base class.
    /// </summary>
    public override OscilloscopeSegmentContainer[] Segment_
    {
      get {return Segment;}
    } // Segment_
  } // OscilloscopeSession
} // namespace Briririx.Adm.DeviceModel
