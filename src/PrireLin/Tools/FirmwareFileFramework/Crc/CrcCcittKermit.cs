using System;
using System.IO;


namespace PrireLin.Tools.FirmwareFileFramework.Crc
{
	/// <summary>
	/// CRC checker which implements the CRC-CCITT-Kermit algorithm. 
	/// </summary>
	/// <remarks>
	/// This algorithm implementation is based on the pseudocode of
	/// "A Painless Guide to CRC Error Detection Algorithms", Listing 25.
	/// </remarks>
	public class CrcCcittKermit : CrcChecker
	{
		/// <summary>
		/// The start value is restored by every Flush; the default of 0 is the Kermit variant.
		/// </summary>
		readonly ushort init;

		/// <summary>
		/// Creates a new instance of the <see cref="CrcCcittKermit"/> class.
		/// </summary>
		public CrcCcittKermit()
		{
			init = 0x0000;
			// Flush sets the register to init, so a new instance starts ready to use.
			Flush();
		}

		/// <summary>
		/// Creates a new instance of the <see cref="CrcCcittKermit"/> class by overwriting the default initialization value with a passed one.
		/// </summary>
		public CrcCcittKermit(ushort init)
		{
			this.init = init;
			Flush();
		}

		ushort crc;
		int length;

		/// <summary>
		/// Overriden to get the CRC which there is currently after the stream. This will return two bytes.
		/// </summary>
		public override byte[] CRC
		{
			get
			{
				// The two bytes come in the platform byte order, which is low byte first on
				// little-endian machines.
				return BitConverter.GetBytes(crc);
			}
		}

		/// <summary>
		/// Overriden to get the length of the stream.
		/// </summary>
		public override long Length
		{
			get
			{
				// The count is held in an int, so it wraps after 2^31 bytes.
				return this.length;
			}
		}

		/// <summary>
		/// Overriden to return or set the current position (which is just equal to the length).
		/// </summary>
		public override long Position
		{
			get
			{
				return length;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Overriden to restart the stream and reset it to the defined initialize values.
		/// </summary>
		public override void Flush()
		{
			// This resets both the checksum and the byte count, so one instance can be reused for
			// another stream.
			crc = init;
			length = 0;
		}

		/// <summary>
		/// Overriden to write bytes to the stream, calculating the current position and the CRC checksum on the way.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			// The count is increased before the arguments are checked.
			this.length += count;

			//argument checking based on System.IO.MemoryStream.Write(byte[], int, int)
			if (offset < 0)
			{
				throw new ArgumentOutOfRangeException("offset");
			}
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count");
			}
			if (buffer == null || (offset + count) > buffer.Length)
			{
				throw new ArgumentException("'offset' + 'count' point outside 'buffer' length!");
			}

			while (count > 0)
			{
				byte v = buffer[offset];
				for (int i = 0; i < 8; i++)
				{
					// The loop works least significant bit first, which the reflected form of
					// CRC-CCITT requires. 0x8408 is 0x1021 with its bits reversed.
					if (((v ^ crc) & 1) != 0)
					{
						crc = (ushort)((crc >> 1) ^ 0x8408);
					}
					else
					{
						crc = (ushort)(crc >> 1);
					}
					// The next data bit is moved into bit 0 for the following round.
					v = (byte)((int)v >> 1);
				}
				offset++;
				count--;
			}
		}

		/// <summary>
		/// Used to create the string representation of the <see cref="CrcCcittKermit"/> class.
		/// </summary>
		public override string ToString()
		{
			return "CRC-CCITT 16 - Kermit";
		}
	}
}
