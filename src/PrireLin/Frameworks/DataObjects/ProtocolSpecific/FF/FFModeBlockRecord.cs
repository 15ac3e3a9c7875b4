using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// MODE_BLK of an FF block (data structure DS-69): target, actual, permitted and normal mode,
	/// each one byte of EBlockMode bits, exchanged with the device as four bytes in that order.
	/// </summary>
	public class FFModeBlockRecord : SimpleRecordDataObjectBase
	{
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject TARGET;

		[NoConstraints]
		public FFBitEnumerationDataObject ACTUAL;

		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject PERMITTED;

		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject NORMAL;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				return new ByteArrayValue(new byte[] { (byte)TARGET.Value, (byte)ACTUAL.Value, (byte)PERMITTED.Value, (byte)NORMAL.Value });
			}
			set
			{
				DbC.Require(this, value is ByteArrayValue, "Input must be from type ByteArrayValue");
				byte[] bytes = ((ByteArrayValue)value).Value;
				DbC.Require(this, bytes.Length == 4, "Expected 4 bytes, but was " + bytes.Length);
				TARGET.DeviceValue = new U32Value(bytes[0]);
				ACTUAL.DeviceValue = new U32Value(bytes[1]);
				PERMITTED.DeviceValue = new U32Value(bytes[2]);
				NORMAL.DeviceValue = new U32Value(bytes[3]);
			}
		}
	}
}
