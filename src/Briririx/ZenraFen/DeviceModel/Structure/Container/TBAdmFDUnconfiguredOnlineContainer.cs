/*
 * Holds what the device reports online for one unconfigured field device: its address, signal
 * level, jitter, a status record, and an overall status derived from that record. Each device
 * parameter names this class as its DeviceAccessFilter. FilterDeviceParameterName fills the "{0}"
 * in a name from the context's "FDUnconfigured" entry, and FilterContext strips that entry from
 * the context. With context["FDUnconfigured"] = 3, "UNCF_DEVICE_{0}_ADDRESS" resolves to
 * "UNCF_DEVICE_3_ADDRESS".
 */
using System.Collections;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using System.Collections.Generic;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [TreenodeCommContext("Area", "UnconfiguredFielddevice")]
    public class TBAdmFDUnconfiguredOnlineContainer : DataObjectContainerBase,
        IDeviceAccessFilter
    {
        [DependencyAttribute(typeof(SetNodeApplicableWhenAdrNotNull),
            EConstraintDependencyUsage.EveryConstraint)]
        [DeviceParameter("UNCF_DEVICE_{0}_ADDRESS", DeviceAccessFilter = typeof(TBAdmFDUnconfiguredOnlineContainer))]
        [NoConstraints]
        public U8DataObject DEVICE_ADDRESS;

        [NoConstraints]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ConstantUnit(UnitEnum.dBm)]
        [DeviceParameter("UNCF_DEVICE_{0}_SIGNAL_LEVEL", DeviceAccessFilter = typeof(TBAdmFDUnconfiguredOnlineContainer))]
        public DoubleDataObject SIGNAL_LEVEL;

        [ConstantDeviceFilter(typeof(FloatToDouble))]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.JITTER", "f1ef6093-9583-4c30-b2a6-79c212262ada", "Jitter", "Node device model parameter")]
        [ConstantUnit(UnitEnum.us)]
        [DeviceParameter("UNCF_DEVICE_{0}_JITTER_LEVEL", DeviceAccessFilter = typeof(TBAdmFDUnconfiguredOnlineContainer))]
        [NoConstraints]
        public DoubleDataObject JITTER_LEVEL;

        [DeviceParameter("UNCF_DEVICE_{0}_STATUS", DeviceAccessFilter = typeof(TBAdmFDUnconfiguredOnlineContainer))]
        public Briririx.ZenraFen.DeviceModel.Structure.DataObjects.DeviceStatusRecord DEVICE_STATUS;

        /// <summary>
        /// The string argument "DEVICE_STATUS" refers to the record field above by name, so
        /// renaming that field means updating this argument too.
        /// </summary>
        [DependencyAttribute(
            typeof(ExpertSystemOverallStatusEnumRule),
            "DEVICE_STATUS"
        )]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ZenraFen.ExpertSystemStatusEnum> DeviceStatus;

        /// <summary>
        /// Removes the key from the dictionary it was given and returns that same instance, so the
        /// caller's dictionary changes as well. Under the IDictionary contract, removing an absent
        /// key leaves the dictionary unchanged.
        /// </summary>
        public IDictionary FilterContext(IDataObjectBase dataObject, IDictionary context)
        {
            context.Remove("FDUnconfigured");
           
            return context;
        }

        public string FilterDeviceParameterName(IDataObjectBase dataObject, string deviceParameterName, IDictionary context)
        {
            // The "FDUnconfigured" value fills placeholder {0}. If FilterContext has already run
            // on this same dictionary, that entry is gone, so the name must be built from a
            // context that still holds it.
            return string.Format(deviceParameterName, context["FDUnconfigured"]);
        }
    }
}
