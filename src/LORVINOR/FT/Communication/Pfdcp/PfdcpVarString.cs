/*
 * Text PFDCP variable sent as bare UTF-8 bytes, whose length comes from the block prefix Serialize
 * adds; a null value is stored as empty.
 */
using System.Text;

namespace LORVINOR.FT.Communication.Pfdcp
{
	public class PfdcpVarString : PfdcpVariable
	{
		public PfdcpVarString(string key, string value)
			: base(key)
		{
			this.Value = value ?? string.Empty;
		}

		public string Value { get; private set; }

		internal override byte TypeCode { get { return TypeString; } }

		internal override byte[] GetValueBytes()
		{
			return Encoding.UTF8.GetBytes(this.Value);
		}
	}
}
