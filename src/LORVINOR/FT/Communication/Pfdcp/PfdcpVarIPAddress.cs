/*
 * PFDCP variable holding an address, written as the value's AddressBytes; Deserialize accepts only
 * 4-byte or 16-byte values when reading back.
 */
using LORVINOR.FT.Net;

namespace LORVINOR.FT.Communication.Pfdcp
{
	public class PfdcpVarIPAddress : PfdcpVariable
	{
		public PfdcpVarIPAddress(string key, IPAddress value)
			: base(key)
		{
			this.Value = value;
		}

		public IPAddress Value { get; private set; }

		internal override byte TypeCode { get { return TypeIPAddress; } }

		internal override byte[] GetValueBytes()
		{
			return this.Value.AddressBytes;
		}
	}
}
