/*
 * Adds a temperature unit in front of the settings record inherited from TBIOSettingsRecordBase,
 * producing a 22-byte device record. Bytes 0 and 1 hold UNIT as a 16-bit word written by
 * BitShifter.GetBytesBE. Bytes 2 to 21 hold the 20 bytes produced by the base record's own
 * RecordDeviceValue. The class attributes give the inherited limits and HYSTERESIS a dynamic unit,
 * which is forwarded from UNIT through TempUnitForwarder. They also set a hysteresis default of
 * 5.0.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    [ApplyTo(nameof(HI_MR), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof(LO_MR), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof(HI_HI_OOS), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof(LO_LO_OOS), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof(HYSTERESIS), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof( HYSTERESIS ), typeof ( ConstantDoubleDefaultAttribute ) , 5.0 )]
    [ApplyTo(nameof(LO_MR), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using, "UNIT")]
    [ApplyTo(nameof(HI_MR), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using, "UNIT")]
    [ApplyTo(nameof(HI_HI_OOS), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using, "UNIT")]
    [ApplyTo(nameof(LO_LO_OOS), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using, "UNIT")]
    [ApplyTo(nameof(HYSTERESIS), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using, "UNIT")]
    [ProcessClassAttributes]
    public class TempInputIntSettingsRecord : TBIOSettingsRecordBase
    {
        /// <summary>
        /// unit of the internal temperature
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TEMP_INPUT_INT_SETTINGS.UNIT", "07c09c9a-bf11-4dc4-a15d-33cb019baa36", "Unit", "Label Device Parameter TEMP_INT_UNIT")]
        [NoConstraints]
        [DynamicFFTempUnit]
        [DynamicEnumerationDefault (1001)]
        [Persistent]
        public EnumerationDataObject UNIT;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                byte[] Return = new byte[2 + 20];
                // The base getter must return at least 20 bytes, otherwise the Array.Copy at
                // offset 2 below throws.
                byte[] Tag = ( (ByteArrayValue) base.RecordDeviceValue ).Value;

                // Convert.ToUInt16 throws for a negative unit or one above 65535. For example, the
                // default 1001 fits in the word as 0x03E9.
                Array.Copy(BitShifter.GetBytesBE(Convert.ToUInt16(((I32Value)UNIT.DeviceValue).Value)), 0, Return, 0, 2);
                Array.Copy(Tag, 0, Return, 2, 20);
                return new ByteArrayValue(Return, false);
                
            }
            set
            {
                ByteArrayValue Value = value as ByteArrayValue;

                
                // No length check is made in this setter, so the two range reads assume at least
                // 22 bytes. The first two bytes are decoded with WordFromBEArray, the counterpart
                // of GetBytesBE in the getter.
                UNIT.DeviceValue = new I32Value(BitShifter.WordFromBEArray(Value.GetRangeL(0, 2)));

                // Bytes 2 to 21 are handed back to the base setter, mirroring the copy at offset 2
                // in the getter.
                base.RecordDeviceValue = new ByteArrayValue(Value.GetRangeL(2, 20), false);
            }

        }
    }
}
