/*
 * Groups the commissioning and tag-import values as attribute-declared fields with no methods.
 * Only the command is declared with DeviceParameterWritable; the other four use DeviceParameter.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Units;

using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
    [DeviceModelOnlyContainer()]
    public class TbAdmCommissioningOnlineContainer : DataObjectContainerBase {
        /// <summary>
        /// The command enumeration defaults to 0 and carries an IgnoreImplicitCommunication context
        /// entry set to true.
        /// </summary>
        [ConstantContextEntry("IgnoreImplicitCommunication", true)]
        [DeviceParameterWritable()]
        [DynamicEnumerationDefault(0)]
        [ConstantDeviceFilter(typeof(U8ToI32))]
        [NoConstraints()]
        [DynamicEnumerationEnum(typeof(CommissioningCommandEnum))]
        public EnumerationDataObject COMMISSIONING_CMD;

        [DeviceParameter()]
        [NoConstraints()]
        public U8DataObject COMMISSIONING_PROGRESS;

        /// <summary>
        /// Enumeration values come from the device as bytes converted by U8ToI32 and default to 0.
        /// </summary>
        [DeviceParameter()]
        [DynamicEnumerationEnum(typeof(CommissioningStatusEnum))]
        [DynamicEnumerationDefault(0)]
        [ConstantDeviceFilter(typeof(U8ToI32))]
        [NoConstraints()]
        public EnumerationDataObject COMMISSIONING_STATUS;

        /// <summary>
        /// Uses the same byte-to-enumeration mapping as the status, over TagImportStateEnum.
        /// </summary>
        [DeviceParameter()]
        [DynamicEnumerationEnum(typeof(Briririx.DataTypes.TagImportStateEnum))]
        [DynamicEnumerationDefault(0)]
        [ConstantDeviceFilter(typeof(U8ToI32))]
        [NoConstraints()]
        public EnumerationDataObject TAGIMPORT_STATE;

        /// <summary>
        /// A raw byte value with no filter or constraints, like the commissioning progress.
        /// </summary>
        [DeviceParameter()]
        [NoConstraints()]
        public U8DataObject TAGIMPORT_PROGRESS;
    }
}
