/*
 * Defines a data object container for one segment's online device model. It gathers four
 * sub-containers and four raw byte-array parameters as public fields. Its attributes tie it to the
 * "Area" and "Segment" tree node context.
 */
namespace Briririx.Fdh1.DeviceModel.Online
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Fdh1.DeviceModel.Structure;
    
    [DeviceModelOnlyContainer]
    [TreenodeCommContext("Area", "Segment")]
    public class Fdh1SegmentOnlineDeviceModelContainer : DataObjectContainerBase
    {
       public Fdh1SegmentGeneralOnlineContainer General;
       
       public Fdh1ResetOnlineDeviceModelContainer Reset;
       
       public FieldbusCommunicationDeviceModelContainer FieldbusCommunication;

       public SegmentSnapshotCreationContainer SnapshotCreation;
       
       /// <summary>
       /// Each of the four byte-array parameters below is marked writable and carries the
       /// NoConstraints attribute.
       /// </summary>
       [DeviceParameterWritable]
       [NoConstraints]
       public ByteArrayDataObject CONNECT_KNOWN_SEGMENT;

       [DeviceParameterWritable]
       [NoConstraints]
       public ByteArrayDataObject CURRENT_SEGMENT_LIMITS;

       [DeviceParameterWritable]
       [NoConstraints]
       public ByteArrayDataObject DEFAULT_SEGMENT_LIMITS;

       [DeviceParameterWritable]
       [NoConstraints]
       public ByteArrayDataObject NODE_TAGS;


        /// <summary>
        /// The constructor does no work of its own beyond the base constructor.
        /// </summary>
        public Fdh1SegmentOnlineDeviceModelContainer()
        {
        }

    }
}
