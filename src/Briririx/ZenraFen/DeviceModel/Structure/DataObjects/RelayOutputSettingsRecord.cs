/*
 * Maps a relay output's text tag and option bits to a 17-byte device record and back. Bytes 0 to
 * 15 hold the tag as ASCII, padded with spaces to 16 characters. Byte 16 holds the option bits
 * after BitShifter.ReverseBits. The getter and setter mirror each other, so a change to an offset
 * or to the bit transform has to be made in both.
 */
using System;
using System.Linq;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.Filters;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class RelayOutputSettingsRecord : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// Tag 
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TAG", "964ce3fb-69c6-4823-8fc4-57a9f900215b", "Tag", "Label Device Parameter RELAY_OUTPUT_SETTINGS.TAG")]
        [ConstantStringValidationRegex(@".*", minLength: 0, maxLength: 16)]

        [Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.Using)]
        [Persistent]
        public StringDataObject TAG;

        /// <summary>
        /// relay output options
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OPTIONS", "3831b8d8-df21-42be-b346-4d073a56b760", "Options", "Label Device Parameter RELAY_OUTPUT_SETTINGS.OPTIONS")]
        [NoConstraints]
        [Persistent]
        public GenericNonExtendableBitEnumerationDataObject<RelayOutputSettingsEnum> OPTIONS;
        
        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                byte[] Return = new byte[16 + 1];
              
                // PadRight fills with spaces up to 16 characters, so for example "PUMP" becomes
                // "PUMP" followed by 12 spaces, giving 16 tag bytes.
                string LocalTag = TAG.Value.PadRight(16);

                // Fill Tag
                byte[] ReturnTag = ((ByteArrayValue)new ByteArrayToASCIIString().Reverse(new StringValue(LocalTag))).Value;
                Array.Copy(ReturnTag, 0, Return, 0, ReturnTag.Length);


                // Byte 16 takes only a single byte of the options, and values above 255 make
                // Convert.ToByte throw.
                Return[ 16 ]= BitShifter.ReverseBits(Convert.ToByte(((U32Value)OPTIONS.DeviceValue).Value));
                return new ByteArrayValue(Return, false);
            }
            set
            {
                ByteArrayValue Value = value as ByteArrayValue;
                DbC.Require(this , Value.Length >= 17 , "Require 17 bytes, but received " + Value.Length);

                // TrimEnd strips the space padding, so "PUMP" plus 12 spaces reads back as "PUMP".
                // Any trailing whitespace that was part of the entered tag is removed as well.
                TAG.DeviceValue = new StringValue(((StringValue)new ByteArrayToASCIIString().Forward(new ByteArrayValue(Value.GetRangeL(0, 16), false))).Value.TrimEnd());
             
                OPTIONS.DeviceValue = new U32Value ( BitShifter.ReverseBits( Value.Value[ 16 ] ) );
            }
        }
    }
}
