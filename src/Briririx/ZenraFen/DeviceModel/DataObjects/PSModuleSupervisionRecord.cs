/*
 * Packs two power-supply supervision flags into one U8 device value and unpacks it again. PS_A
 * uses mask 0x01 and PS_B uses 0x02 before the byte goes through BitShifter.ReverseBits. The
 * setter calls ReverseBits first and then tests the same two masks, so reading and writing share
 * one bit layout.
 */
using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.DataObjects {
    public class PSModuleSupervisionRecord : SimpleRecordDataObjectBase {
        [PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantBooleanDefault(true)]
		[Persistent]	
        [NoConstraints]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "PSModuleSupervisionRecord.PS_A", "cee83a9b-2bf5-4ccf-8482-41eb5d99b5f0", "Powersupply A", "PSModuleSupervisionEnum Enum Value")]
        public BooleanDataObject PS_A;

        [ConstantBooleanDefault(true)]
        [NoConstraints]
        [PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode(EBlockMode.OOS)]
		[Persistent]	
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "PSModuleSupervisionRecord.PS_B", "e8ef2749-1965-438f-b691-eb5bfd7f8990", "Powersupply B", "PSModuleSupervisionEnum Enum Value")]
        public BooleanDataObject PS_B;

		public override CoDIAValue RecordDeviceValue {
			get {
                // Example: with PS_A true and PS_B true this gives 0x03, which is then passed
                // through ReverseBits before being wrapped in a U8Value.
                byte lreturnValue = (PS_A.Value ? (byte)0x01 : (byte)0x00);
                lreturnValue |= (PS_B.Value ? (byte)0x02 : (byte)0x00);
				return new U8Value( BitShifter.ReverseBits(lreturnValue));
			}
			set { 
                byte lContent = BitShifter.ReverseBits((value as U8Value).Value);
                this.PS_A.DeviceValue = new BooleanValue( ! ((lContent & 0x01) == 0) );
                this.PS_B.DeviceValue = new BooleanValue( ! ((lContent & 0x02) == 0) );
            }
		}
    }
}
