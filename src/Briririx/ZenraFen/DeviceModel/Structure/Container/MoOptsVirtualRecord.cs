/*
 * Bit-field record over EMoOpts, created DA-writable. Its RecordDeviceValue converts between a
 * 16-bit device value and the 32-bit base value with ReverseBits, the same conversion
 * FStateStatusRecord uses.
 */
using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class MoOptsVirtualRecord : VirtualBitfieldRecord
    {
        public MoOptsVirtualRecord() : base(typeof(PrireLin.Services.ProtocolSpecific.FF.EMoOpts), new DataObjectDecoratorAttributeBase[]{new PrireLin.Frameworks.DataObjects.DAWritableAttribute()}) { }

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Values above 65535 make Convert.ToUInt16 throw OverflowException.
                ushort value = Convert.ToUInt16((base.RecordDeviceValue as U32Value).Value);
                return new U16Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits(value));
            }

            set
            {
                
                // The setter accepts only a U16Value and widens the reversed bits back into a
                // U32Value.
                base.RecordDeviceValue = new U32Value(PrireLin.Infrastructure.Helper.BitShifter.ReverseBits((value as U16Value).Value));

            }
        }
    }
}
