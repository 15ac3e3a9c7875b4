/*
 * Converts the COMMON_ALARM_OUTPUT_SETTINGS record to and from one byte that carries the OPTIONS
 * bit enumeration. The byte goes through BitShifter.ReverseBits in both directions, so the device
 * byte and OPTIONS stay in step only while the getter and setter apply the same transform.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class CommonAlarmOutputSettingsRecord : SimpleRecordDataObjectBase
    {
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OPTIONS", "4b2aa88e-394e-4ac1-8708-751be21b5abc", "Options", "Label Device Parameter COMMON_ALARM_OUTPUT_SETTINGS")]
        [DAWritableInBlockMode(EBlockMode.Service)]
        [NoConstraints]
        [Persistent]
        public GenericNonExtendableBitEnumerationDataObject<CommonAlarmOutputSettingsEnum> OPTIONS;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                byte[] values = new byte[1];

                // For integral inputs, Convert.ToByte throws on values above 255 rather than
                // truncating them, so at most eight option bits can go to the device.
                byte reverseOptions = Convert.ToByte(OPTIONS.Value);
                values[0] = BitShifter.ReverseBits(reverseOptions);

                return new ByteArrayValue(values, false);
            }
            set
            {
                ByteArrayValue receivedByteArray = value as ByteArrayValue;

                // Only the first byte is decoded, and any extra received bytes are ignored.
                DbC.Require(this, receivedByteArray.Length >= 1, "Expected 1 byte, but received " + receivedByteArray.Length);

                // The reversed byte is widened into a U32Value, which is the device value type
                // OPTIONS takes.
                OPTIONS.DeviceValue = new U32Value(BitShifter.ReverseBits(receivedByteArray.Value[0]));
            }
        }
    }
}
