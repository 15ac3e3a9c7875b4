/*
 * Adds four fields to the inherited communication information container. The port string and the
 * protocol revision minor byte carry constant defaults and are also exposed under top-level
 * context keys. Within this class, only the port is marked DAWritable.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class Fdh1CommunicationInformationContainer : DmaCommunicationInformationContainer
    {
        /// <summary>
        /// Used ComPort of the FDH-1.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        [ConstantStringDefault("USB_VID=10C4_PID=8862_SERNR=")]
        [ToplevelContextInformation("AlvatecPort.ComPort")]
        public StringDataObject ComPort;

        [NoConstraints]
        public StringDataObject SegmentUuid;

        [NoConstraints]
        public StringDataObject SegmentTag;

        [NoConstraints]
        [ConstantU8Default(2)]
        [ToplevelContextInformation("Fdh1.ProtocolRevisionMinor")]
        public U8DataObject DtmProtocolRevisionMinor;
    }
}
