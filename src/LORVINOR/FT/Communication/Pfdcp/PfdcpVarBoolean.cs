/*
 * Boolean PFDCP variable sent as one byte, 1 or 0; when reading back, Deserialize takes any
 * nonzero byte as true.
 */
namespace LORVINOR.FT.Communication.Pfdcp
{
	public class PfdcpVarBoolean : PfdcpVariable
	{
		public PfdcpVarBoolean(string key, bool value)
			: base(key)
		{
			this.Value = value;
		}

		public bool Value { get; private set; }

		internal override byte TypeCode { get { return TypeBoolean; } }

		internal override byte[] GetValueBytes()
		{
			return new byte[] { (byte)(this.Value ? 1 : 0) };
		}
	}
}
