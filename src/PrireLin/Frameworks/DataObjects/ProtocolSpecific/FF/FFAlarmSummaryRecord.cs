/*
 * Maps the four alarm bit strings of ALARM_SUM to and from their eight-byte device form. Each
 * member takes two bytes, high byte first, in the order CURRENT, UNACKNOWLEDGED, UNREPORTED,
 * DISABLED.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// ALARM_SUM of an FF block (DS-74): the current, unacknowledged, unreported and disabled
	/// alarms, each a 16 bit string of EAlarmSum bits, exchanged as eight bytes (high byte first).
	/// </summary>
	public class FFAlarmSummaryRecord : SimpleRecordDataObjectBase
	{
		[NoConstraints]
		public GenericNonExtendableBitEnumerationDataObject<EAlarmSum> CURRENT;

		[NoConstraints]
		public GenericNonExtendableBitEnumerationDataObject<EAlarmSum> UNACKNOWLEDGED;

		[NoConstraints]
		public GenericNonExtendableBitEnumerationDataObject<EAlarmSum> UNREPORTED;

		[DAWritable]
		[NoConstraints]
		[Persistent]
		public GenericNonExtendableBitEnumerationDataObject<EAlarmSum> DISABLED;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				byte[] bytes = new byte[8];
				// The array fixes the layout: member i owns bytes 2i and 2i+1, so the getter and
				// setter must list the members in the same order.
				U32DataObject[] members = { CURRENT, UNACKNOWLEDGED, UNREPORTED, DISABLED };
				for (int i = 0; i < members.Length; i++)
				{
					// Only the low 16 bits of each U32 value are sent; e.g. 0x0102 gives bytes
					// 0x01, 0x02, and any bits above 16 are dropped.
					bytes[2 * i] = (byte)(members[i].Value >> 8);
					bytes[2 * i + 1] = (byte)members[i].Value;
				}
				return new ByteArrayValue(bytes);
			}
			set
			{
				DbC.Require(this, value is ByteArrayValue, "Input must be from type ByteArrayValue");
				byte[] bytes = ((ByteArrayValue)value).Value;
				// Any length other than eight fails this requirement before a member is touched.
				DbC.Require(this, bytes.Length == 8, "Expected 8 bytes, but was " + bytes.Length);
				U32DataObject[] members = { CURRENT, UNACKNOWLEDGED, UNREPORTED, DISABLED };
				for (int i = 0; i < members.Length; i++)
				{
					// Rebuilds each 16 bit string from its two bytes; e.g. 0x80, 0x01 give 0x8001,
					// with the upper half of the U32 left zero.
					members[i].DeviceValue = new U32Value((uint)((bytes[2 * i] << 8) | bytes[2 * i + 1]));
				}
			}
		}
	}
}
