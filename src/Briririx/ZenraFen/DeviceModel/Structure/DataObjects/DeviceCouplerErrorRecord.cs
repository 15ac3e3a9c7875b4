/*
 * Exposes two coupler flags as persistent booleans and packs them into one byte for device
 * exchange, passing the bits through BitShifter.ReverseBits in both directions.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class DeviceCouplerErrorRecord : SimpleRecordDataObjectBase
    {
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.CouplerAlarmRecord.MaintenanceRequired", "10583a1c-518c-4014-93b5-14067cc2cf84", "Maintenance Required", "Setting Coupler Warning")]
        [NoConstraints]
        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        public BooleanDataObject MaintenanceRequired;

        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.CouplerAlarmRecord.OutOfSpecification", "1644e643-61cf-43d4-a1c9-0ba2fad5214b", "Out of Specification", "Setting Coupler Alarm")]
        [NoConstraints]
        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        public BooleanDataObject OutOfSpecification;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Mask 1 carries MaintenanceRequired and mask 2 carries OutOfSpecification; with
                // both set, val is 3 before the reversal.
                int val = MaintenanceRequired.Value ? 1 : 0;
                val |= OutOfSpecification.Value ? 2 : 0;
                return new U8Value(BitShifter.ReverseBits((byte)val));
            }

            set
            {
                // The incoming value must be a U8Value. The setter reverses before masking, the
                // opposite order to the getter, so masks 1 and 2 are tested against the layout the
                // getter built; every other bit is ignored.
                int val = BitShifter.ReverseBits((value as U8Value).Value);
                MaintenanceRequired.Value = (val & 1) != 0;
                OutOfSpecification.Value = (val & 2) != 0;
            }
        }
    }
}
