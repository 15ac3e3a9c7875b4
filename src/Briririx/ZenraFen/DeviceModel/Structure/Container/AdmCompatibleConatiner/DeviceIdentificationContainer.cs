/*
 * Declares the device identification parameters as fields of a data object container, with
 * attributes that give their context, display text and value conversion.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner
{
    /// <summary>
    /// These context entries are set once on the class rather than on each field: the System area,
    /// and IgnoreImplicitCommunication set to true.
    /// </summary>
    [TreenodeCommContext("Area", "System")]
    [TreenodeContextEntry("IgnoreImplicitCommunication", true)]
    public class DeviceIdentificationContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Held as a record type rather than a string, and given no device filter.
        /// </summary>
        [DeviceParameter()]
        public ProtocolRevisionRecordDataObject PROTOCOL_REVISION;

        [DeviceParameter]
        [ConstantDeviceFilter(typeof(ByteArrayToASCIIString))]
        [NoConstraints]
        public StringDataObject SW_REVISION;

        /// <summary>
        /// Only this field has the MayFail context entry.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "DeviceIdentification_PRODUCT_CODE.Label", "7355a40d-75e3-433e-9fb6-d94e59ea349e", @"Product Code", @"Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "DeviceIdentification_PRODUCT_CODE.Help", "6a1d59b7-1213-4223-98fc-31949e68cced", @"Product Code", @"Device Model Parameter")]
        [NoConstraints]
        [DeviceParameter]
        [ConstantDeviceFilter(typeof(ByteArrayToASCIIString))]
        [ConstantContextEntry("MayFail", true)]
        public StringDataObject PRODUCT_CODE;

        /// <summary>
        /// Uses the ByteArrayToASCIIString device filter, as SW_REVISION and PRODUCT_CODE do.
        /// </summary>
        [DeviceParameter]
        [ConstantDeviceFilter(typeof(ByteArrayToASCIIString))]
        [ConstantLabel("Briririx.Adm.DeviceModel", "DeviceIdentification_SERIAL_NUMBER.Label", "0ff6c60b-6bbf-4eb5-a5a0-74a36426723d", @"Serial Number", @"Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "DeviceIdentification_SERIAL_NUMBER.Help", "74098045-6ac5-48c1-a61f-0d29d384a3c4", @"Serial Number", @"Device Model Parameter")]
        [NoConstraints]

        public StringDataObject SERIAL_NUMBER;
    }
}
