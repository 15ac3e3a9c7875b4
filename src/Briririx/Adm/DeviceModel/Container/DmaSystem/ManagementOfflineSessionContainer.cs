/*
 * Session-only container that exposes the fieldbus type as a non-extendable enumeration data
 * object. The object has localized help and label texts, no constraints, and a session management
 * base target of C_FIELDBUS_TYPE.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes;


namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    [SessionOnlyContainer]
    public class ManagementOfflineSessionContainer : ManagementOfflineContainer
    {
        [ConstantHelp( "Briririx.Adm.DeviceModel", "D_FIELDBUS_TYPE.Help", "bcbc7605-a0e6-4b02-a708-984f18567f75", "Fieldbus Type", "Device Model Parameter" )]
        [ConstantLabel( "Briririx.Adm.DeviceModel", "D_FIELDBUS_TYPE.Label", "d5b0f718-85f3-4bfc-b07f-5b2e423fd3e4", "Fieldbus Type", "Device Model Parameter" )]
        [SessionManagementBaseTarget("C_FIELDBUS_TYPE")]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> D_FIELDBUS_TYPE;
    }
}
