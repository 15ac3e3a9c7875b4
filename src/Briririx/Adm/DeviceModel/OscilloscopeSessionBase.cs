namespace Briririx.Adm.DeviceModel
{
  using System.Collections;

  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Communication;
  using PrireLin.Frameworks.DataObjects.DefaultTrees;

  using BrinoLin.Infrastructure.DesignByContract;

  using Briririx.Adm.DeviceModel.Container.DmaSystem;
  using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;

  /// <summary>
  /// Session data for the oscilloscope. Segment_ and UIMode_ return null here, so a subclass must
  /// override UIMode_ before Activate or Deactivate can run.
  /// </summary>
  [SessionOnlyContainer]
  public class OscilloscopeSessionBase : OnlineSessionBase
  {
    /// <summary>The <see cref ="DmaCommunicationInformationContainer"/> holds information about the physicial bus if the Adm device has
    /// two ports.</summary>
    public DmaCommunicationInformationContainer CommInformation;

    /// <summary>The <see cref ="AlarmOnlineContainer"/> holds all information about alarms in the current DMA-structure package.</summary>
    public AlarmOnlineContainer Alarm;
    /// <summary>The <see cref ="BoardOnlineContainer"/> holds all information about the board and its signal levels.</summary>
    public BoardOnlineContainer Board;
    /// <summary>The <see cref ="DeviceIdentificationContainer"/> holds all information about the device type.</summary>
    public DeviceIdentificationContainer DeviceIdentification;
    /// <summary>The <see cref ="SystemGeneralOnlineSessionContainer"/> holds all other general information of the session.</summary>
    public SystemGeneralOnlineSessionContainer General;
    /// <summary>The <see cref ="ManagementOnlineContainer"/> holds actual management information and additional parameters.</summary>
    public ManagementOnlineContainer Management;
    /// <summary>The <see cref ="OscilloscopeSessionContainer"/> holds all structure needed for the oscilloscope package.</summary>
    public OscilloscopeSessionContainer Oscilloscope;

    private IExplicitDataObjectCommunicationServer _explicitMainPortCommServer;
    private IExplicitDataObjectCommunicationServer _explicitCommServer;

    /// <param name="initData">The context containing information about the communication server.</param>
    /// <exception cref="DbCException"> - <paramref name="initData"/> does not contain communication server.</exception>
    public override void Initialize(IDictionary initData)
    {
      // Both servers are read with "as", so a missing key or an entry of another type leaves the
      // field null rather than throwing here.
      _explicitMainPortCommServer = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
      _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
      // Rejects the session when either server is null, before the base class initializes.
      DbC.RequireMemberNotNull(this, _explicitMainPortCommServer, _explicitCommServer);
      base.Initialize (initData);
    } // Initialize

    /// <summary>
    /// Overridden by subclasses to expose their own segment array.
    /// </summary>
    public virtual OscilloscopeSegmentContainer[] Segment_
    {
      get {return null;}
    } // Segment_

    public virtual IUIModeOnlineSessionContainer UIMode_
    {
      get {return null;}
    } // UIMode_

    /// <summary>
    /// UIMode_ is activated first; the recording then receives the communication servers before it
    /// is activated with the UI mode, the device model's oscilloscope and the fieldbus type.
    /// </summary>
    public virtual void Activate(SystemOnlineDeviceModelBase oscilloscopeDeviceModel)
    {
      UIMode_.Activate();
      OscilloscopeDescriptionProvider oscilloscopeDescriptionProvider =
          new OscilloscopeDescriptionProvider(Oscilloscope.Recording, General.IsMobile, General.Tag);

      // Must precede Recording.Activate so the recording already holds both servers when it
      // starts.
      Oscilloscope.Recording.SetExplicitCommunicationServers(_explicitMainPortCommServer, _explicitCommServer);
      Oscilloscope.Recording.Activate(UIMode_, oscilloscopeDeviceModel.Oscilloscope, Oscilloscope, Management.D_FIELDBUS_TYPE, oscilloscopeDescriptionProvider);
    }

    /// <summary>
    /// Reverse of Activate: the recording is stopped before the UI mode it was activated with.
    /// </summary>
    public virtual void Deactivate()
    {
      Oscilloscope.Recording.Deactivate();
      UIMode_.Deactivate();
    }
  } // OscilloscopeSessionBase
} // namespace
