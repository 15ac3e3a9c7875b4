using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// An FF discrete value with its status (data structure DS-66) whose value is an entry of an
	/// enumeration (named by the field, e.g. DynamicEnumerationEnum): the status byte, then the value byte.
	/// </summary>
	public class DS_66_Enum_DataObjectRecord : SimpleRecordDataObjectBase
	{
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<EOutputParameterStatus> Status;

		[NoConstraints]
		public EnumerationDataObject Value;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				return new ByteArrayValue(new byte[] { (byte)Status.Value, (byte)Value.Value });
			}
			set
			{
				DbC.Require(this, value is ByteArrayValue, "Input must be from type ByteArrayValue");
				byte[] bytes = ((ByteArrayValue)value).Value;
				DbC.Require(this, bytes.Length == 2, "Expected 2 bytes, but was " + bytes.Length);
				Status.DeviceValue = new I32Value(bytes[0]);
				Value.DeviceValue = new I32Value(bytes[1]);
			}
		}
	}
}
