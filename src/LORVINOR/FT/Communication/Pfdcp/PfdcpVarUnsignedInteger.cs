/*
 * 32-bit unsigned PFDCP variable; Deserialize rejects any value block that is not exactly four
 * bytes long.
 */
namespace LORVINOR.FT.Communication.Pfdcp
{
	public class PfdcpVarUnsignedInteger : PfdcpVariable
	{
		public PfdcpVarUnsignedInteger(string key, uint value)
			: base(key)
		{
			this.Value = value;
		}

		public uint Value { get; private set; }

		internal override byte TypeCode { get { return TypeUnsignedInteger; } }

		internal override byte[] GetValueBytes()
		{
			uint v = this.Value;
			// Most significant byte first: 258 gives 00 00 01 02, the same order
			// PfdcpWriter.WriteUInt32 writes.
			return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}
	}
}
