using System;
using System.IO;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Writes the big-endian (network order) fields of a PFDCP frame to a stream.
	/// </summary>
	public class PfdcpWriter
	{
		private readonly Stream stream;

		public PfdcpWriter(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			this.stream = stream;
		}

		public void WriteByte(byte value)
		{
			this.stream.WriteByte(value);
		}

		public void WriteUInt16(ushort value)
		{
			WriteBytes(new byte[] { (byte)(value >> 8), (byte)value });
		}

		public void WriteUInt32(uint value)
		{
			WriteBytes(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
		}

		public void WriteBytes(byte[] value)
		{
			this.stream.Write(value, 0, value.Length);
		}

		/// <summary>
		/// Writes a block of at most 65535 bytes preceded by its 16-bit length.
		/// </summary>
		public void WriteBlock(byte[] value)
		{
			if (value.Length > ushort.MaxValue)
			{
				throw new ArgumentException("A PFDCP field holds at most 65535 bytes.", "value");
			}
			WriteUInt16((ushort)value.Length);
			WriteBytes(value);
		}
	}
}
