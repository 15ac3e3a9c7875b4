using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
  /// <summary>
  /// This class implements the instrument control method description Oscilloscope Recording. See the method description document.
  /// It uses the data objects whose type ist prefixed OSCILLOSCOPE_.
  /// </summary>
  /// @OSCI
  [DeviceModelOnlyContainer]
  public class OscilloscopeRecordingContainer : DataObjectContainerBase
  {


    /// <summary>
    /// @OSCI(REC)
    /// Starts a recording and specifies the trigger segment and if a new recording should be started in run mode.
    /// </summary>
    [DeviceParameterWritable(ImplicitReadAfterWrite = true)]
    [ConstantContextEntry("MayFail", true)]
    [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshableImmediateOnly)]
    public OsciStartRecordDataObject C_OSZI_START;

    /// <summary>
    /// @OSCI(RES)
    /// The state of the current recording. An active recording is scanning, a recording in the run mode restarts after a rising trigger event.
    /// </summary>
    [DeviceParameter]
    [ConstantDeviceFilter(typeof(U16ToI32))]
    [NoConstraints]
    public GenericNonExtendableEnumerationDataObject<OsciDeviceState> D_OSZI_STATE;

    /// <summary>
    /// Gives a rough indication, where on the channel the sampling started (whole recording time).
    /// </summary>
    [NoConstraints]
    [ConstantDeviceFilter(typeof(U16ToI32))]
    [DeviceParameter]
    [AttributeDependencyAttribute("EnumerationList", typeof(OsciTriggerResultEnumRule), new string[] { "$.Management.C_FIELDBUS_TYPE" })]
    public NonExtendableEnumerationDataObject D_OSZI_TRIGGER_RESULT;

    /// <summary>
    /// @OSCI(TRES)
    /// Gives the exact position of the recording from which the recording goes 50% into the past and 50% into the future (whole recording time).
    /// </summary>
    [NoConstraints]
    [DeviceParameter]
    public U16DataObject D_OSZI_TRIGGER_ADDRESS;

    /// <summary>
    /// This is the real sample number, at which the trigger condition was true.
    /// If a recording is restarted no new recording gets stored, until the next trigger hit will occur.
    /// </summary>
    [NoConstraints]
    [DeviceParameter]
    public U16DataObject D_OSZI_TRIGGER_POSITION;

    /// <summary>
    /// The 32 bit (unsigned int) version of aboce trigger pos. This is the only correct trigger pos value that is able to adress 30x 125ms samples.
    /// </summary>
    [RequiredCapabilities(16UL)]
    [NoConstraints]
    [DeviceParameter]
    public U32DataObject D_OSZI_TRIGGER_POSITION_32;

    /// <summary>
    /// @OSCI(RES)
    /// The number of recorded bytes per sample.
    /// </summary>
    [RequiredCapabilities(1UL)]
    [NoConstraints]
    [DeviceParameter]
    public U16DataObject D_OSZI_BYTE_COUNT;

    /// <summary>
    /// The 32bit (unsigned int) version of the ByteCount. Old devices have to have some support for up to 30x 125ms samples.
    /// </summary>
    [NoConstraints]
    [DeviceParameter]
    [RequiredCapabilities(16UL)]
    public U32DataObject D_OSZI_BYTE_COUNT_32;

    /// <summary>
    /// @OSCI(RES)
    /// The measurement results of the recording as a single record of two bytes. December 2007: Now six single results available.
    /// </summary>
    [RequiredCapabilities(1UL)]
    [DeviceParameter]
    public OsciMeasurementRecordDataObject D_OSZI_MEASUREMENT;

    /// <summary>
    /// The results of the 6 measurements as single result values
    /// </summary>
    [DeviceParameter]
    [DynamicBitEnumerationEnum(typeof(OsciMeasurementTriggerResult))]
    [ConstantDeviceFilter(typeof(U16ToU32))]
    [NoConstraints]
    [DynamicBitEnumerationDefault(0U)]
    [RequiredCapabilities(8UL)]
    public NonExtendableBitEnumerationDataObject D_OSZI_MEASUREMENT_TRIGGER_RESULT;

    /// <summary>
    /// This flag protects against asynchronous settings changes while the recording starts.
    /// </summary>
    [NoConstraints]
    public BooleanDataObject RecordingLocked;
    
  }
}
