/*
 * Packs a buzzer frequency enumeration and a set of option bits into a two-byte device record, and
 * unpacks them again, through the RecordDeviceValue property. Byte 0 carries the frequency value
 * directly. Byte 1 carries the option bits after they pass through BitShifter.ReverseBits. The
 * getter and setter must keep the same byte positions and the same bit transform, or values will
 * not survive a write followed by a read.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class BuzzerSettingsRecord : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// BUZZER_SETTINGS: frequency as enumeration
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BUZZER_SETTINGS.FREQ", "92b4aa1c-42a9-400c-9c71-105402ffa047", "Settings", "Label Device Parameter BUZZER_SETTINGS.FREQ")]
        [ConstantEnumerationDefault(2)]

        [NoConstraints]
        [Persistent]
        public GenericNonExtendableEnumerationDataObject<BuzzerSettingsEnum> FREQ;
        
        /// <summary>
        /// buzzer options
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OPTIONS", "03ca3736-618c-4ceb-bec7-d2c5ea8fd902", "Options", "Label Device Parameter BUZZER_SETTINGS.OPTIONS")]
        [NoConstraints]
        [Persistent]
        public GenericNonExtendableBitEnumerationDataObject<BuzzerSettingsOptionsBitEnum> OPTIONS;
        


        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                byte[] Return = new byte[2];
                // Byte 0 holds the numeric value of FREQ, and Convert.ToByte throws
                // OverflowException if that value is outside 0 to 255.
                Return[ 0 ] = Convert.ToByte((BuzzerSettingsEnum)FREQ.Value);
                // Only a single byte of the 32-bit options is sent, and a value above 255 makes
                // Convert.ToByte throw rather than truncate.
                Return[ 1 ] = BitShifter.ReverseBits(Convert.ToByte(((U32Value)OPTIONS.DeviceValue).Value));
                return new ByteArrayValue(Return , false);
                
            }
            set
            {
                ByteArrayValue Value = value as ByteArrayValue;
                // Bytes beyond index 1 are accepted and ignored.
                DbC.Require(this , Value.Length >= 2 , "Require 2 bytes, but received " + Value.Length);


                FREQ.DeviceValue = new I32Value(Value.Value[ 0 ]);
                // ReverseBits is applied again on the incoming byte, matching the transform used
                // in the getter.
                OPTIONS.DeviceValue = new U32Value ( BitShifter.ReverseBits ( Value.Value[ 1 ] ) );
            }
        }
    }
}
