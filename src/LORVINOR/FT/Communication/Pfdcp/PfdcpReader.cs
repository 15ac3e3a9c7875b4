using System;
using System.IO;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Reads the big-endian (network order) fields of a PFDCP frame, or of a gateway answer that
	/// carries PFDCP data, from a byte buffer. Reading past the end throws EndOfStreamException.
	/// </summary>
	public class PfdcpReader
	{
		private readonly byte[] data;
		private int position;

		public PfdcpReader(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			this.data = data;
			this.position = 0;
		}

		/// <summary>
		/// Number of bytes not read yet.
		/// </summary>
		public int Remaining
		{
			get { return this.data.Length - this.position; }
		}

		public byte ReadByte()
		{
			return ReadBytes(1)[0];
		}

		public ushort ReadUInt16(bool isLittleEndian = false)
		{
			byte[] b = ReadBytes(2);
			return isLittleEndian ? (ushort)(b[0] | (b[1] << 8)) : (ushort)((b[0] << 8) | b[1]);
		}

		/// <summary>
		/// Reads four bytes; by default the first byte is the most significant one, so an IPv4
		/// address read this way goes into IPAddress(value, false) unchanged.
		/// </summary>
		public uint ReadUInt32(bool isLittleEndian = false)
		{
			byte[] b = ReadBytes(4);
			if (isLittleEndian)
			{
				Array.Reverse(b);
			}
			return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
		}

		public byte[] ReadBytes(int count)
		{
			if (count < 0 || count > Remaining)
			{
				throw new EndOfStreamException(string.Format("PFDCP data ends after {0} bytes, {1} more were expected.", this.data.Length, count));
			}
			byte[] result = new byte[count];
			Array.Copy(this.data, this.position, result, 0, count);
			this.position += count;
			return result;
		}
	}
}
