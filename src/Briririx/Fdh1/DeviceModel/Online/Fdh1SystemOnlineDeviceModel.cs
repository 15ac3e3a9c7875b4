/*
 * Online device model for the system area. It joins the child containers for information,
 * management, snapshots, segment, upload and other functions with the parameters exchanged with
 * the device. The attributes on each field tell the data-object framework how to handle it:
 * whether it is writable, whether it is a device parameter, which device filters convert its
 * value, and which constant context entries go with it. Decorate lets the base class run first and
 * then wires links between containers. Management receives the Information container, and the
 * snapshot reset and clear commands are routed to the segment's Reset handlers.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Fdh1.DeviceModel.Snapshot;
using Briririx.Fdh1.DeviceModel.Structure;
using Briririx.DataTypes.Fdh1;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Fdh1.DeviceModel.Management;
using Briririx.Fdh1.DeviceModel.Upload;
using Briririx.Fdh1.DeviceModel.FailureMarginTest;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;

namespace Briririx.Fdh1.DeviceModel.Online
{
  [PrireLin.Frameworks.DataObjects.TreenodeCommContext("Area", "System")]
  public class Fdh1SystemOnlineDeviceModel : OnlineDeviceModelBase
  {
    [PrireLin.Frameworks.DataObjects.DAWritable, PrireLin.Frameworks.DataObjects.NoConstraints]
    public GenericValueDataObject<Fdh1BaseSnapshotValue> BaseSnapshot;

    [PrireLin.Frameworks.DataObjects.DAWritable, PrireLin.Frameworks.DataObjects.NoConstraints]
    public PrireLin.Frameworks.DataObjects.StringDataObject LatestCommissioningLabel;

    /// <summary>
    /// The raw device value passes through the U8ToBoolean filter. The constant MayFail entry is
    /// added to this parameter's communication context.
    /// </summary>
    [PrireLin.Frameworks.DataObjects.DeviceParameterWritable, PrireLin.Frameworks.DataObjects.NoConstraints]
    [PrireLin.Frameworks.DataObjects.ConstantContextEntry("MayFail", true)]
    [PrireLin.Frameworks.DataObjects.ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U8ToBoolean))]
    public PrireLin.Frameworks.DataObjects.BooleanDataObject CONNECT_DISCONNECT_ACTIVE_CLIENT;

    [PrireLin.Frameworks.DataObjects.DeviceParameter, PrireLin.Frameworks.DataObjects.NoConstraints]
    public PrireLin.Frameworks.DataObjects.ByteArrayDataObject OOS_LIMITS;

    [PrireLin.Frameworks.DataObjects.DeviceParameter, PrireLin.Frameworks.DataObjects.NoConstraints]
    public PrireLin.Frameworks.DataObjects.ByteArrayDataObject DEVICE_MAPPING;

    /// <summary>
    /// The filters are indexed 0 and 1. The device bytes become an ASCII string, and the string is
    /// then padded or trimmed on the right with 0x20, the ASCII space character.
    /// </summary>
    [PrireLin.Frameworks.DataObjects.DeviceParameterWritable, PrireLin.Frameworks.DataObjects.NoConstraints]
    [PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Burst)]
    [PrireLin.Frameworks.DataObjects.ConstantDeviceFilter(0, typeof(PrireLin.Frameworks.DataObjects.Filters.ByteArrayToASCIIString))]
    [PrireLin.Frameworks.DataObjects.ConstantDeviceFilter(1, typeof(PrireLin.Frameworks.DataObjects.Filters.StringPadAndTrimRight), 0x20)]
    public PrireLin.Frameworks.DataObjects.StringDataObject DEVICE_TAG;

    /// <summary>
    /// This field is writable and refreshed in bursts like DEVICE_TAG, but it declares no device
    /// filter, so its value is handled as raw bytes.
    /// </summary>
    [PrireLin.Frameworks.DataObjects.DeviceParameterWritable, PrireLin.Frameworks.DataObjects.NoConstraints]
    [PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Burst)]
    public PrireLin.Frameworks.DataObjects.ByteArrayDataObject LICENSING_DATA;

    /// <summary>Device has premium license</summary>
    [PrireLin.Frameworks.DataObjects.NoConstraints]
    public PrireLin.Frameworks.DataObjects.BooleanDataObject IsPremium;

    public Fdh1InformationContainerDeviceModel Information;
    public NvManagementContainer NvManagement;
    public ManagementDeviceModelContainer Management;
    public FirmwareUpdateContainer FirmwareUpdate;
    public Fdh1CommunicationInformationContainer CommInformation;
    public DeviceIdentificationContainer DeviceIdentification;
    public Fdh1SystemGeneralContainer General;
    public Fdh1SnapshotDeviceModelContainer Snapshot;
    public Fdh1SnapshotReader SnapshotReader;
    public Fdh1SegmentOnlineDeviceModelContainer Segment;
    public OscilloscopeContainer Oscilloscope;
    public SegmentManagementContainer SegmentManagement;
    public UploadContainer Upload;

    public FailureMarginTestDeviceModelContainer FailureMarginTest;

    public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
    {
      // This call runs first. The lines below dereference Management, Snapshot, Snapshot.Diagnosis
      // and Segment.Reset, so those fields must be set by the time they run, or a
      // NullReferenceException follows.
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      this.Management.InformationContainer = Information;
      // The handlers are added with +=, so each call to Decorate subscribes them again. A later
      // reset event would then invoke DoResetSegmentMinMax once for every such call.
      this.Snapshot.ResetMinMaxEvent += new Fdh1SnapshotDeviceModelContainer.CommandDelegate(Segment.Reset.DoResetSegmentMinMax);
      this.Snapshot.ResetNodeMinMaxEvent += new Fdh1SnapshotDeviceModelContainer.CommandDelegate(Segment.Reset.DoResetNodeMinMax);
      // Clearing outdated expert messages is raised on the snapshot's Diagnosis child, not on
      // Snapshot itself, but it is still handled by the segment's Reset container.
      this.Snapshot.Diagnosis.ClearOutdatedMessagesEvent += new Fdh1SnapshotDiagnosisContainer.CommandDelegate(Segment.Reset.DoClearOutdatedExpertMessages);
    }
  }
}
