using System;

namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// Provides methods to extract or set parts of dwords or words.
	/// </summary>
	public class BitShifter
	{
		#region Constructor.
		/// <summary>
		/// Prevents a default instance of the <see cref="BitShifter"/> class from being created.
		/// </summary>
		private BitShifter() 
		{
			// Left empty
		}
		#endregion

		#region Public static members.

		#region Byte/Word operations.
		/// <summary>
		/// Returns the high byte from a word.
		/// </summary>
		/// <param name="word">The word to get high byte from.</param>
		/// <returns>The high byte.</returns>
		public static byte HiByte(ushort word)
		{
			// Example: 0x1234 gives 0x12.
			return (byte)(word >> 8);
		}

		/// <summary>
		/// Returns the low byte from a word.
		/// </summary>
		/// <param name="word">The word to get the low byte from.</param>
		/// <returns>The low byte.</returns>
		public static byte LoByte(ushort word)
		{
			return (byte)(word & 0xff);
		}

		/// <summary>
		/// Create a word by joining hight byte and low byte.
		/// </summary>
		/// <param name="highByte">The high byte.</param>
		/// <param name="lowByte">The low byte.</param>
		/// <returns>The joined byte.</returns>
		public static ushort MakeWord(byte highByte, byte lowByte)
		{
			// Example: 0x12 and 0x34 give 0x1234.
			return (ushort)((highByte<<8) | lowByte);
		}
		#endregion

		#region Word/DWORD operations.
		/// <summary>
		/// Returns the high word from a double word.
		/// </summary>
		/// <param name="dword">The double word to extract the high word from.</param>
		/// <returns>The high word.</returns>
		public static ushort HiWord(uint dword)
		{
			return (ushort)(dword >> 16);
		}

		/// <summary>
		/// Returns the low word from a double word.
		/// </summary>
		/// <param name="dword">The double word to extract the low word from.</param>
		/// <returns>The low word.</returns>
		public static ushort LoWord(uint dword)
		{
			return (ushort)(dword & 0xffff);
		}

		/// <summary>
		/// Create a double word by joining two words.
		/// </summary>
		/// <param name="highWord">The high word.</param>
		/// <param name="lowWord">The low word.</param>
		/// <returns>The joined double word.</returns>
		public static uint MakeDWord(ushort highWord, ushort lowWord)
		{
			// The cast before shifting keeps the high word from being shifted as an int; 0x1234
			// and 0x5678 give 0x12345678.
			return (((uint)highWord << 16) | lowWord);
		}

		/// <summary>
		/// Create a double word by joining n bytes.
		/// </summary>
		/// <param name="highestByte">The most significant byte.</param>
		/// <param name="midHighByte">The n:th most significant byte.</param>
		/// <param name="midLowByte">The n-1:th most significant byte.</param>
		/// <param name="lowestByte">The least significatn ("lowest") byte.</param>
		/// <returns>The joined double word.</returns>
		public static uint MakeDWord(byte highestByte, byte midHighByte, byte midLowByte, byte lowestByte)
		{
			// Example: 0x12, 0x34, 0x56, 0x78 give 0x12345678.
			return  (((uint)highestByte << 24) | ((uint)midHighByte << 16) | ((uint)midLowByte << 8) | lowestByte);
		}
		#endregion

		#region Array conversion.
		/// <summary>
		/// Takes array and converts it into a uint, in Big endian format.
		/// First byte of array will be highest byte of converted dword.
		/// </summary>
		/// <param name="array">Array to convert.</param>
		/// <returns>uint in little endian format.</returns>
		public static uint DWordFromBEArray(byte[] array)
		{
			return DWordFromBEArray(array, 0);
		}

		/// <summary>
		/// Takes array and converts it into a ushort, in Big endian format.
		/// First byte of array will be highest byte of converted dword.
		/// </summary>
		/// <param name="array">Array to convert.</param>
		/// <returns>uint in little endian format.</returns>
		public static ushort WordFromBEArray(byte[] array)
		{
			return WordFromBEArray(array, 0);
		}

		/// <summary>
		/// Takes array and converts it into an int, in Big endian format.
		/// First byte of array will be highest byte of converted dword.
		/// </summary>
		/// <param name="array">Array to convert.</param>
		/// <returns>uint in little endian format.</returns>
		public static int Int32FromBEArray(byte[] array)
		{
			return Int32FromBEArray(array, 0);
		}

		/// <summary>
		/// Takes array and converts it into a uint, in Big endian format.
		/// First byte of array will be highest byte of converted dword.
		/// </summary>
		/// <param name="array">Array to convert.</param>
		/// <param name="offset">The offset into the array when extracting uint, that is
		/// the first byte extracted.</param>
		/// <returns>uint in little endian format.</returns>
		public static uint DWordFromBEArray(byte[] array, int offset)
		{
			// Requires offset + 4 <= array.Length; a negative offset is not rejected here and
			// fails on the index access.
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(array, array.Length >= (offset+4), "Given array is too small. Expected at least 4 bytes");
			// The bytes are reversed so BitConverter reads them correctly; this assumes
			// BitConverter uses little-endian order, as it does on Windows x86 and x64.
			byte[] littleEndianArray = new byte[4]{array[offset+3],array[offset+2],array[offset+1],array[offset+0]};
			// Example: bytes 0x12 0x34 0x56 0x78 at offset give 0x12345678.
			return BitConverter.ToUInt32(littleEndianArray, 0);
		}

		/// <summary>
		/// Takes array and converts it into a float, in Big endian format.
		/// First byte of array will be highest byte of converted dword.
		/// </summary>
		/// <param name="array">Array to convert.</param>
		/// <param name="offset">The offset into the array when extracting float, that is
		/// the first byte extracted.</param>
		/// <returns>uint in little endian format.</returns>
		public static float FloatFromBEArray(byte[] array, int offset)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(array, array.Length >= (offset+4), "Given array is too small. Expected at least 4 bytes");
			// Same reversal as DWordFromBEArray; the four bytes are read as an IEEE 754 single.
			byte[] littleEndianArray = new byte[4]{array[offset+3],array[offset+2],array[offset+1],array[offset+0]};
			return BitConverter.ToSingle(littleEndianArray, 0);
		}

		/// <summary>
		/// Takes array and converts it into a uint, in Big endian format.
		/// First byte of array will be highest byte of converted dword.
		/// </summary>
		/// <param name="array">Array to convert.</param>
		/// <param name="offset">The offset into the array when extracting uint, that is
		/// the first byte extracted.</param>
		/// <returns>uint in little endian format.</returns>
		public static int Int32FromBEArray(byte[] array, int offset)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(array, array.Length >= (offset+4), "Given array is too small. Expected at least 4 bytes");
			byte[] littleEndianArray = new byte[4]{array[offset+3],array[offset+2],array[offset+1],array[offset+0]};
			// A high first byte of 0x80 or more gives a negative result.
			return BitConverter.ToInt32(littleEndianArray, 0);
		}

		/// <summary>
		/// Sets the bytes in the array given acording to the value passed, making the conversion
		/// automatically.
		/// </summary>
		/// <param name="value">The value to get the bytes from.</param>
		/// <param name="array">The destination for the bytes from the value.</param>
		/// <param name="offset">Position for the first of the four bytes in the destination array.</param>
		public static void SetBytesBE(float value, byte[] array, int offset)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(array, array.Length >= (offset+4), "Given array is too small. Expected at least 4 bytes");
			// GetBytes yields the little-endian bytes, which are written in reverse to produce
			// big-endian order.
			byte[] littleEndianArray = System.BitConverter.GetBytes(value);
			array[offset+0] = littleEndianArray[3];
			array[offset+1] = littleEndianArray[2];
			array[offset+2] = littleEndianArray[1];
			array[offset+3] = littleEndianArray[0];
		}

        /// <summary>
        /// Takes array and converts it into a ushort, in Big-Endian format.
        /// First byte of array will be highest byte of converted dword.
        /// </summary>
        /// <param name="array">Array to convert.</param>
        /// <param name="offset">The offset into the array when extracting uint, that is
        /// the first byte extracted.</param>
        /// <returns>uint in Little-Endian format.</returns>
        public static ushort WordFromBEArray(byte[] array, int offset)
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                array, array.Length >= (offset + 2), "Given array is too small. Expected at least 2 bytes");
            // Example: bytes 0x12 0x34 give 0x1234.
            byte[] littleEndianArray = new byte[2] { array[offset + 1], array[offset + 0] };
            return BitConverter.ToUInt16(littleEndianArray, 0);
        }

        /// <summary>
        /// Takes uint and converts it into byte array in Big endian format.
        /// </summary>
        /// <param name="dword">The uint to convert.</param>
        /// <returns>byte array in big endian format.</returns>
        public static byte[] GetBytesBE(uint dword)
        {
            byte[] littleEndianArray = BitConverter.GetBytes(dword);
            // Example: 0x12345678 gives 0x12 0x34 0x56 0x78.
            return new byte[4] { littleEndianArray[3], littleEndianArray[2], littleEndianArray[1], littleEndianArray[0] };
        }

		/// <summary>
		/// Sets the bytes in the array given acording to the value passed, making the conversion
		/// automatically.
		/// </summary>
		/// <param name="dword">The value to get the bytes from.</param>
		/// <param name="array">The destination for the bytes from the value.</param>
		/// <param name="offset">Position for the first of the four bytes in the destination array.</param>
		public static void SetBytesBE(uint dword, byte[] array, int offset)
		{
			// Writes four bytes starting at offset; bytes outside that range are left untouched.
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(array, array.Length >= (offset+4), "Given array is too small. Expected at least 4 bytes");
			byte[] littleEndianArray = BitConverter.GetBytes(dword);
			array[offset+0] = littleEndianArray[3];
			array[offset+1] = littleEndianArray[2];
			array[offset+2] = littleEndianArray[1];
			array[offset+3] = littleEndianArray[0];
		}

        /// <summary>
        /// Takes int and converts it into byte array in Big endian format.
        /// </summary>
        /// <param name="int32">The int to convert.</param>
        /// <returns>byte array in big endian format.</returns>
        public static byte[] GetBytesBE(int int32)
        {
            byte[] littleEndianArray = BitConverter.GetBytes(int32);
            return new byte[4] { littleEndianArray[3], littleEndianArray[2], littleEndianArray[1], littleEndianArray[0] };
        }

        /// <summary>
        /// Takes ushort and converts it into byte array in Big endian format.
        /// </summary>
        /// <param name="hword">The ushort to convert.</param>
        /// <returns>byte array in big endian format.</returns>
        public static byte[] GetBytesBE(ushort hword)
        {
            // Built with shifts, so unlike the other overloads this one does not depend on the
            // platform byte order.
            byte[] littleEndianArray = new byte[2] { HiByte(hword), LoByte(hword)};
            return littleEndianArray;
        }

		/// <summary>
		/// Sets the bytes in the array given acording to the value passed, making the conversion
		/// automatically.
		/// </summary>
		/// <param name="hword">The value to get the bytes from.</param>
		/// <param name="array">The destination for the bytes from the value.</param>
		/// <param name="offset">Position for the first of the two bytes in the destination array.</param>
		public static void SetBytesBE(ushort hword, byte[] array, int offset)
		{
			// Only two bytes are required here even though the message mentions four.
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(array, array.Length >= (offset+2), "Given array is too small. Expected at least 4 bytes");
			byte[] bigEndianArray = BitConverter.GetBytes(hword);
			// Example: 0x1234 writes 0x12 then 0x34.
			array[offset+0] = bigEndianArray[1];
			array[offset+1] = bigEndianArray[0];
		}

        /// <summary>
        /// Takes uint and converts it into byte array in Little endian format.
        /// </summary>
        /// <param name="dword">The uint to convert.</param>
        /// <returns>byte array in Little endian format.</returns>
        public static byte[] GetBytesLE(uint dword)
        {
            // Built with shifts, so the result does not depend on platform byte order; 0x12345678
            // gives 0x78 0x56 0x34 0x12.
            return new byte[4] { LoByte(LoWord(dword)),
                                 HiByte(LoWord(dword)),
                                 LoByte(HiWord(dword)),
                                 HiByte(HiWord(dword)) };
        }

        /// <summary>
        /// Takes ushort and converts it into a byte array in Little-Endian format.
        /// </summary>
        /// <param name="hword">The ushort to convert.</param>
        /// <returns>byte array in little endian format.</returns>
        public static byte[] GetBytesLE(ushort hword)
        {
            byte[] littleEndianArray = new byte[2] { LoByte(hword), HiByte(hword) };
            return littleEndianArray;
        }


		/// <summary>
		/// Reverses the bits of a byte.
		/// </summary>
		/// <param name="input">The byte to reverse.</param>
		/// <returns>The reversed byte.</returns>
		public static byte ReverseBits(byte input)
		{
			// swap nibbles
			uint result = (uint)((input >> 4) | (input << 4));
			// swap consecutive pairs
			result = ((result & 0x33) << 2) | ((result & 0xCC) >> 2);
			// swap odd and even bits
			result = ((result & 0x55) << 1) | ((result & 0xAA) >> 1); 
			// Example: 0x01 becomes 0x80 and 0xF0 becomes 0x0F; the upper bits of result are
			// dropped by the cast.
			return (byte)result;
		}

		/// <summary>
		/// Reverses the bits of a ushort.
		/// </summary>
		/// <param name="input">The ushort to reverse.</param>
		/// <returns>The reversed type.</returns>
		public static ushort ReverseBits(ushort input)
		{
			byte hi = ReverseBits(HiByte(input));
			byte lo = ReverseBits(LoByte(input));
			// The bytes swap places as well as being reversed, so bit 0 becomes bit 15; 0x0001
			// gives 0x8000.
			return MakeWord(lo, hi);
		}
	
		/// <summary>
		/// Reverses the bits of a uint.
		/// </summary>
		/// <param name="input">The uint to reverse.</param>
		/// <returns>The reversed type.</returns>
		public static uint ReverseBits(uint input)
		{
			ushort hi = ReverseBits(HiWord(input));
			ushort lo = ReverseBits(LoWord(input));
			// The words swap places as well as being reversed, so 0x00000001 gives 0x80000000.
			return MakeDWord(lo, hi);
		}
		#endregion

		#endregion

	}
}
