/*
 * Base container for one configured field device, grouping its address, tag and coupler error
 * record; each maps to a device parameter whose name is built from a pattern with a {0}
 * placeholder, and all three are read at the slow refresh rate.
 */
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [TreenodeCommContext("Area", "ConfiguredFielddevice")]
    public abstract class TBAdmFDConfiguredContainerBase : DataObjectContainerBase
    {
        /// <summary>
        /// Writable only while the block is out of service (OOS), persisted with the session, and
        /// declared without constraints, so no range check is attached to the address here.
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.DEVICE_SET_ADDRESS", "6fc304b6-276f-416d-ad60-1c8fbb9fb7ff", "Device Address", "Label Nodes Device Set Address")]
        [DeviceParameterWritable("DEVICE_{0}_SET_ADDRESS", DeviceAccessFilter = typeof(FDStaticDeviceAccessFilter))]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Slow)]
        [NoConstraints]
        [Persistent]
        public U8DataObject DEVICE_SET_ADDRESS;

        /// <summary>
        /// Tags are limited to 0 to 16 characters by the regex entry, enforced by the constraint
        /// with Always usage; the device filters are ordered by index, first turning raw bytes into
        /// an ASCII string, then padding or trimming on the right to 16 characters.
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.DEVICE_TAG", "284c2782-cb11-4776-9aff-243ca2983bfa", "Device Tag", "Label Nodes Device Tag")]
        [DeviceParameterWritable("DEVICE_{0}_TAG", DeviceAccessFilter = typeof(FDStaticDeviceAccessFilter))]
        [ConstantStringValidationRegex(".*", 0, 16)]
        [ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
        [ConstantDeviceFilter(1, typeof(StringPadAndTrimRight), 16)]
        [Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.Always)]
        [Persistent]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Slow)]
        public StringDataObject DEVICE_TAG;

        /// <summary>
        /// Unlike the address and tag, this record carries no block-mode write restriction and is
        /// not marked Persistent.
        /// </summary>
        [DeviceParameterWritable("DEVICE_{0}_COUPLER_ERROR", DeviceAccessFilter = typeof(FDStaticDeviceAccessFilter))]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Slow)]
        public DeviceCouplerErrorRecord DEVICE_COUPLER_ERROR;
    }
}
