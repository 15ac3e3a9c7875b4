/*
 * Converts hex text to bytes and reads big-endian integers from a queue of bytes. GetBytes checks
 * with DbC that the string has an even length of at least two and that every character pair is a
 * hex digit, then parses the string two characters at a time. GetBytesQueue wraps that array in a
 * Queue, and each To* conversion dequeues exactly the bytes it reads, so a sequence of calls walks
 * through a record field by field. ToString turns bytes back into uppercase two-digit hex.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Exceptions;
using System.Globalization;


namespace Briririx.Services.CommonLibrary
{
    /// <summary>
    /// This class converts a hex-encoded string into its binary represenation.
    /// </summary>
    public abstract class HexEncoder
    {
        #region Public Methods
        /// <summary>
        /// For example, "0A1f" gives the pairs "0A" and "1f", which parse to {0x0A, 0x1F}.
        /// </summary>
        public static byte[] GetBytes(string hexString)
        {
            DbC.RequireParameterNotNull(typeof(HexEncoder), hexString);
            DbC.Require(typeof(HexEncoder), ( hexString.Length >= 2 ), "Need at least 2 chars to make one byte.");
            DbC.Require(typeof(HexEncoder), ( hexString.Length % 2 ) == 0, "Wrong hex string length (must be a multiple of 2).");

            int numHex = hexString.Length / 2;
            byte[] bytes = new byte[numHex];
            // Character offset of the current pair; it is always twice the byte index i.
            int indizes = 0;

            for (int i = 0;i < numHex; i++)
            {
                char ch1 = hexString[indizes];
                char ch2 = hexString[indizes + 1];

                DbC.Assert(typeof(HexEncoder), ( IsHexDigit(ch1) && IsHexDigit(ch2) ), "No valid hex string");

                String hex = new String(new char[] {ch1, ch2});
                bytes[i] = HexToByte(hex);
                indizes += 2;
            }
            return bytes;
        }

        public static Queue GetBytesQueue(string hexString)
        {
            return new Queue(GetBytes(hexString));
        }

        /// <summary>
        /// Every element must be a byte; "X2" pads to two uppercase digits, so {5, 255} gives
        /// "05FF".
        /// </summary>
        public static string ToString(ICollection bytes)
        {
            string str = "";
            foreach (byte b in bytes)
                str += b.ToString("X2");       
            return str;
        }
        #endregion
  
        #region Private Methods
        /// <summary>
        /// Lowercase letters pass as well, because the character is upper-cased before the range
        /// checks.
        /// </summary>
        public static bool IsHexDigit(char c)
        {
            int IntA = Convert.ToInt32('A');
            int Int0 = Convert.ToInt32('0');

            c = Char.ToUpper(c);
            int IntC = Convert.ToInt32(c);

            // The letter range covers 'A' up to 'A' + 5, which is 'F'.
            if ((IntC >= IntA) && (IntC < IntA + 6))
            {
                return true;
            }

            if ((IntC >= Int0) && (IntC < Int0 + 10))
            {
                return true;
            }

            return false;
        }

        private static byte HexToByte(string hex)
        {
            if (hex.Length > 2 || hex.Length <= 0)
                throw new ArgumentException("hex must be 1 or 2 characters in length");

            return byte.Parse(hex, NumberStyles.HexNumber);
        }
        #endregion
    
        #region Conversions
        /// <summary>
        /// Reinterprets the unsigned value, so bytes FF FF FF FF give -1.
        /// </summary>
        public static Int32 ToInt32(Queue bytes)
        {
            return (Int32) ToUInt32(bytes);
        }

        public static Int16 ToInt16(Queue bytes)
        {
            return (Int16) ToUInt16(bytes);
        }

        public static SByte ToInt8(Queue bytes)
        {
            return (sbyte)ToUInt8(bytes);
        }

        /// <summary>
        /// Consumes 16 bytes and turns each one into a char, so the result is always 16 characters
        /// long.
        /// </summary>
        public static String ToString16(Queue bytes)
        {
            String str = null;

            DbC.Require(typeof(HexEncoder), ( ( bytes.Count >= 16 ) ), "Can't convert to UInt16 (Invalid byte length)");

            for (int i = 0; i < 16; i++)
            {
                str += Convert.ToChar(ToUInt8(bytes));
            }

            return str;
        }

        public static Byte ToUInt8(Queue bytes)
        {

            DbC.Require(typeof(HexEncoder), ( ( bytes.Count >= 1 ) ), "Can't convert to Byte (Invalid byte length)");

            // The queue elements must be boxed bytes, as GetBytesQueue produces; any other element
            // type fails at this cast.
            return (byte)bytes.Dequeue();
        }

        public static UInt16 ToUInt16(Queue bytes)
        {
            UInt16 ret = 0;

            DbC.Require(typeof(HexEncoder), ( ( bytes.Count >= 2 ) ), "Can't convert to UInt16 (Invalid byte length)");

            for (int i = 0; i < 2; i++)
            {
                UInt16 nextByte = (Byte)bytes.Dequeue();
                // The multiplication binds before the shift, so the first byte is shifted by 8 and
                // the second by 0; the bytes 0x12, 0x34 give 0x1234.
                ret += (UInt16)(nextByte << 8 * (1 - i));
            }
            return ret;
        }

        public static UInt32 ToUInt32(Queue bytes)
        {
            UInt32 ret = 0;

            DbC.Require(typeof(HexEncoder), ( ( bytes.Count >= 4 ) ), "Can't convert to UInt32 (Invalid byte length)");

            for (int i = 0; i < 4; i++)
            {
                UInt32 nextByte = (Byte)bytes.Dequeue();
                // The shifts are 24, 16, 8 and 0, so the bytes 01 02 03 04 give 0x01020304.
                ret += nextByte << 8 * (3 - i);
            }
            return ret;
        }
        #endregion
    }
}
