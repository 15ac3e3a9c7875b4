/*
 * Bit-field record over EFStateStatus, created with a DAWritableAttribute. It overrides
 * RecordDeviceValue so that callers exchange a U16Value while the base record keeps a U32Value,
 * with the bits passed through BitShifter.ReverseBits in both directions.
 */
using System;
using BrinoLin.BasicDataTypes;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class FStateStatusRecord : VirtualBitfieldRecord
    {
        public FStateStatusRecord() : base(typeof(EFStateStatus), new PrireLin.Frameworks.DataObjects.Framework.DataObjectDecoratorAttributeBase[] { new PrireLin.Frameworks.DataObjects.DAWritableAttribute() }) { }

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // The base value must be a U32Value no larger than 65535. Any other type gives
                // null from the as cast, and a larger number makes Convert.ToUInt16 throw
                // OverflowException.
                ushort value = Convert.ToUInt16((base.RecordDeviceValue as U32Value).Value);
                return new U16Value(BitShifter.ReverseBits(value));
            }

            set
            {
                // Callers must pass a U16Value, because another type gives null from the as cast.
                // The reversed bits are stored as the U32Value that the getter expects.
                base.RecordDeviceValue = new U32Value(BitShifter.ReverseBits((value as U16Value).Value));
            }
        }

    }
}
