using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// An FF floating point value with its status (data structure DS-65): the status byte, then
	/// the value as an IEEE single, high byte first; five bytes.
	/// </summary>
	public class DS_65_DataObjectRecord : SimpleRecordDataObjectBase
	{
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<EOutputParameterStatus> Status;

		[NoConstraints]
		public DoubleDataObject Value;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				byte[] value = BitConverter.GetBytes((float)Value.Value);
				if (BitConverter.IsLittleEndian)
				{
					Array.Reverse(value);
				}
				byte[] bytes = new byte[5];
				bytes[0] = (byte)Status.Value;
				Array.Copy(value, 0, bytes, 1, 4);
				return new ByteArrayValue(bytes);
			}
			set
			{
				DbC.Require(this, value is ByteArrayValue, "Input must be from type ByteArrayValue");
				byte[] bytes = ((ByteArrayValue)value).Value;
				DbC.Require(this, bytes.Length == 5, "Expected 5 bytes, but was " + bytes.Length);
				byte[] single = new byte[4];
				Array.Copy(bytes, 1, single, 0, 4);
				if (BitConverter.IsLittleEndian)
				{
					Array.Reverse(single);
				}
				Status.DeviceValue = new I32Value(bytes[0]);
				Value.DeviceValue = new DoubleValue(BitConverter.ToSingle(single, 0));
			}
		}
	}
}
