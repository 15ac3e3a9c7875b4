using System;

namespace AlleLix
{
	/// <summary>
	/// Helper class to convert between little and big endianess
	/// </summary>
	internal static class LtoBConverter
	{
		/// <summary>Convert unsigned 16bit value to a value with swapped byte order.
		/// </summary>
		/// <param name="i">Value to convert.</param>
		/// <returns>The converted value in swapped byte order.</returns>
		public static UInt16 convert(UInt16 i)
		{
			// For example, 0x1234 gives 0x3412. The result always fits in 16 bits, so Convert does
			// not throw.
			return Convert.ToUInt16(((i & 0xFF00) >> 8) | ((i & 0xFF) << 8));
		} // convert

		/// <summary>Convert unsigned 32bit value to a value with swapped byte order.
		/// </summary>
		/// <param name="i">Value to convert.</param>
		/// <returns>The converted value in swapped byte order.</returns>
		public static UInt32 convert(UInt32 i)
		{
			// For example, 0x12345678 gives 0x78563412.
			return Convert.ToUInt32((i & 0xFF000000) >> 24 | (i & 0x00FF0000) >> 8 |
				(i & 0x0000FF00) << 8 | (i & 0x000000FF) << 24);
		} // convert

		/// <summary>Convert unsigned 64bit value to a value with swapped byte order.
		/// </summary>
		/// <param name="i">Value to convert.</param>
		/// <returns>The converted value in swapped byte order.</returns>
		public static UInt64 convert(UInt64 i)
		{
			return Convert.ToUInt64((i & 0xFF00000000000000) >> 56 | (i & 0x00FF000000000000) >> 40 |
				(i & 0x0000FF0000000000) >> 24 | (i & 0x000000FF00000000) >> 8 |
				(i & 0x00000000FF000000) << 8 | (i & 0x0000000000FF0000) << 24 |
				(i & 0x000000000000FF00) << 40 | (i & 0x00000000000000FF) << 56);
		} // convert

		/// <summary>Convert unsigned 16bit integer to signed 16bit integer.
		/// </summary>
		/// <param name="i">16bit integer to convert.</param>
		/// <returns>The converted 16bit integer.</returns>
		public static Int16 unsigned2Signed(UInt16 i)
		{
			// The byte swap comes before the sign is read, so the sign bit is taken from the
			// correctly ordered value.
			UInt16 j = convert(i);

			bool isPositive = (j & 0x8000) == 0 ? true : false;
			Int16 signed = Convert.ToInt16(j & (Convert.ToUInt16(0x7FFF)));
			if (isPositive == false)
			{
				// This rebuilds the negative value from its two's-complement bits; for example, j
				// = 0xFFFE gives -2.
				signed = Convert.ToInt16(-(~signed & (Convert.ToUInt16(0x7FFF))) - 1);
			}
				
			return signed;
		} // unsigned2Signed

		/// <summary>Convert unsigned 32bit integer to signed 32bit integer.
		/// </summary>
		/// <param name="i">32bit integer to convert.</param>
		/// <returns>The converted 32bit integer.</returns>
		public static Int32 unsigned2Signed(UInt32 i)
		{
			UInt32 j = convert(i);

            bool isPositive = (j & 0x80000000u) == 0 ? true : false;
			Int32 signed = Convert.ToInt32(j & (0x7FFFFFFF));
			if (isPositive == false)
			{
                // The same two's-complement rebuild as the 16-bit version; 0xFFFFFFFF gives -1.
                signed = Convert.ToInt32(-(~signed & ((Int32)0x7FFFFFFF)) - 1);
			}

			return signed;
		} // unsigned2Signed

		/// <summary>Convert unsigned 64bit integer to signed 64bit integer.
		/// </summary>
		/// <param name="i">Value to Convert.</param>
		/// <returns>The converted 64bit integer.</returns>
		public static Int64 unsigned2Signed(UInt64 i)
		{
            UInt64 j = convert(i);

            bool isPositive = (j & 0x8000000000000000) == 0 ? true : false;
            Int64 signed = Convert.ToInt64(j & (0x7FFFFFFFFFFFFFFF));
            if (isPositive == false)
            {
                signed = Convert.ToInt64(-(~signed & ((Int64)0x7FFFFFFFFFFFFFFF)) - 1);
            }

            return signed;
		} // unsigned2Signed

		/// <summary>Convert a signed 16bit to an unsigned 16bit integer.
		/// </summary>
		/// <param name="i">Signed 16bit integer.</param>
		/// <returns>The unsigned converted integer.</returns>
		public static UInt16 signed2Unsigned(Int16 i)
		{
			bool isPositive = (i >= 0) ? true : false;

			UInt16 unsigned;	

			if (isPositive == false)
			{
				// just discard the MSB and add it later
				unsigned = Convert.ToUInt16(i & ((Int16)0x7FFF));
				// add MSB
				unsigned += ((UInt16)0x8000);
			}
			else
			{
				unsigned = Convert.ToUInt16(i);
			}

			// The byte order is swapped after the bit pattern is built, which is the inverse of
			// unsigned2Signed.
			return convert(unsigned);
		} // signed2Unsigned

		/// <summary>Convert a signed 32bit to an unsigned 32bit integer.
		/// </summary>
		/// <param name="i">Signed 32bit integer.</param>
		/// <returns>The unsigned converted integer.</returns>
		public static UInt32 signed2Unsigned(Int32 i)
		{
			bool isPositive = (i >= 0) ? true : false;

			UInt32 unsigned;	

			if (isPositive == false)
			{
                unsigned = Convert.ToUInt32(i & ((Int32)0x7FFFFFFF));
                unsigned += (UInt32)0x80000000;
			}
			else
			{
				unsigned = Convert.ToUInt32(i);
			}

			return convert(unsigned);
		} // signed2Unsigned

		/// <summary>Convert a signed 64bit to an unsigned 64bit integer.
		/// </summary>
		/// <param name="i">Signed 64bit integer.</param>
		/// <returns>The unsigned converted integer.</returns>
		public static UInt64 signed2Unsigned(Int64 i)
		{
            bool isPositive = (i >= 0) ? true : false;

            UInt64 unsigned;

            if (isPositive == false)
            {
                unsigned = Convert.ToUInt64(i & ((Int64)0x7FFFFFFFFFFFFFFF));
                unsigned += (UInt64)0x8000000000000000;
            }
            else
            {
                unsigned = Convert.ToUInt64(i);
            }

            return convert(unsigned);
		} // signed2Unsigned
	} // class LtoBConverter
}
