#region Using Directives

using System;

#endregion

namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Implementation of static helper class LtoConverter.
    /// </summary>
    static internal class LtoBConverter
    {
        #region Public Methods

        /// <summary>
        /// Converts the unsinged short value from little endian to big endian.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public ushort convert(ushort i)
        {
            // Swaps the two bytes, for example 0x1234 becomes 0x3412; the same call also converts
            // back.
            return Convert.ToUInt16(((i & 0xFF00) >> 8) | ((i & 0x00FF) << 8));
        }

        /// <summary>
        /// Converts the unsinged integer value from little endian to big endian.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public uint convert(uint i)
        {
            // Reverses four bytes, for example 0x11223344 becomes 0x44332211.
            return Convert.ToUInt32(((i & 0xFF000000) >> 24) |
                                    ((i & 0x00FF0000) >>  8) |
                                    ((i & 0x0000FF00) <<  8) |
                                    ((i & 0x000000FF) << 24));
        }

        /// <summary>
        /// Converts the unsinged long value from little endian to big endian.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public ulong convert(ulong i)
        {
            // Reverses all eight bytes; the masks are ulong literals, so the shifts stay unsigned
            // and lose no bits.
            return Convert.ToUInt64(((i & 0xFF00000000000000) >> 56) |
                                    ((i & 0x00FF000000000000) >> 40) |
                                    ((i & 0x0000FF0000000000) >> 24) |
                                    ((i & 0x000000FF00000000) >>  8) |
                                    ((i & 0x00000000FF000000) <<  8) |
                                    ((i & 0x0000000000FF0000) << 24) |
                                    ((i & 0x000000000000FF00) << 40) |
                                    ((i & 0x00000000000000FF) << 56));
        }

        /// <summary>
        /// Converts the value from little endian unsigned to big endian signed.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public Int16 unsigned2Signed(UInt16 i)
        {
            // The bytes are swapped first, and then the sign is read from the top bit of the
            // swapped value.
            UInt16 u = convert(i);
            bool negative = (u & 0x8000) == 0 ? false : true;
            // The low 15 bits fit into Int16, so Convert cannot overflow here.
            Int16 res = Convert.ToInt16(u & 0x7FFF);
            // Rebuilds the negative two's complement value; the swapped 0xFFFF gives res 0x7FFF,
            // then -(0) - 1 = -1.
            if (negative) res = Convert.ToInt16(-(~res & 0x7FFF) - 1);
            return res;
        }

        /// <summary>
        /// Converts the value from little endian unsigned to big endian signed.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public Int32 unsigned2Signed(UInt32 i)
        {
            UInt32 u = convert(i);
            bool negative = (u & 0x80000000) == 0 ? false : true;
            Int32 res = Convert.ToInt32(u & 0x7FFFFFFF);
            // Same scheme with 31 bits; the swapped 0x80000000 gives res 0, then -(0x7FFFFFFF) - 1
            // = int.MinValue.
            if (negative) res = Convert.ToInt32(-(~res & 0x7FFFFFFF) - 1);
            return res;
        }

        /// <summary>
        /// Converts the value from little endian unsigned to big endian signed.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public Int64 unsigned2Signed(UInt64 i)
        {
            UInt64 u = convert(i);
            bool negative = (u & 0x8000000000000000) == 0 ? false : true;
            Int64 res = Convert.ToInt64(u & 0x7FFFFFFFFFFFFFFF);
            // Same scheme with 63 bits; all bits set gives -1.
            if (negative) res = Convert.ToInt64(-(~res & 0x7FFFFFFFFFFFFFFF) - 1);
            return res;
        }

        /// <summary>
        /// Converts the value from big endian signed to little endian unsigned.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public UInt16 signed2Unsigned(Int16 i)
        {
            bool positive = i >= 0 ? true : false;
            // Keeps the 15 magnitude bits of the two's complement form; -1 gives 0x7FFF.
            UInt16 u = Convert.ToUInt16(i & 0x7FFF);
            // Putting the sign bit back gives the raw pattern; -1 becomes 0xFFFF before the byte
            // swap.
            if (!positive) u += 0x8000;
            // The bytes are swapped last, so this is the inverse of unsigned2Signed.
            return convert(u);
        }

        /// <summary>
        /// Converts the value from big endian signed to little endian unsigned.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public UInt32 signed2Unsigned(Int32 i)
        {
            bool positive = i >= 0 ? true : false;
            UInt32 u = Convert.ToUInt32(i & 0x7FFFFFFF);
            if (!positive) u += 0x80000000;
            return convert(u);
        }

        /// <summary>
        /// Converts the value from big endian signed to little endian unsigned.
        /// </summary>
        /// <param name="i">The value to convert.</param>
        /// <returns>The converted value.</returns>
        static public UInt64 signed2Unsigned(Int64 i)
        {
            bool positive = i >= 0 ? true : false;
            UInt64 u = Convert.ToUInt64(i & 0x7FFFFFFFFFFFFFFF);
            // The sign bit is put back into the raw 64-bit pattern before the swap.
            if (!positive) u += 0x8000000000000000;
            return convert(u);
        }

        #endregion Public Methods
    }
}
