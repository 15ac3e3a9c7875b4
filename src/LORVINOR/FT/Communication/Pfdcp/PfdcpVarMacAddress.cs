/*
 * PFDCP variable holding a MAC address, written as the value's MACAddressBytes; Deserialize
 * accepts only exactly MacAddress.MacAddressByteCount bytes.
 */
using LORVINOR.FT.Net;

namespace LORVINOR.FT.Communication.Pfdcp
{
	public class PfdcpVarMacAddress : PfdcpVariable
	{
		public PfdcpVarMacAddress(string key, MacAddress value)
			: base(key)
		{
			this.Value = value;
		}

		public MacAddress Value { get; private set; }

		internal override byte TypeCode { get { return TypeMacAddress; } }

		internal override byte[] GetValueBytes()
		{
			return this.Value.MACAddressBytes;
		}
	}
}
