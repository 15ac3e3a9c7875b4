using System;

namespace AlleLix
{
    /// <summary>
    /// Helper Class to make bit shifting as needed for our fancy 
    /// protocol a bit easier (especially regarding byte order)
    /// </summary>
    internal class BitShifter
    {
        /// <summary>
        /// Holds only static helpers.
        /// </summary>
        private BitShifter()
        {
        }
        /// <summary>
        /// Gets the high byte of a given 16-bit integer
        /// </summary>
        /// <param name="word">16-bit integer</param>
        /// <returns></returns>
        public static Byte HiByte(UInt16 word)
        {
            return (byte) (word >> 8);
        }

        /// <summary>
        /// Gets the low byte of a given 16-bit integer
        /// </summary>
        /// <param name="word">16-bit integer</param>
        /// <returns></returns>
        public static Byte LoByte(UInt16 word)
        {
            return (byte) (word & (0xFF));
        }

        /// <summary>
        /// Gets a 16-bit integer from two (8-bit) bytes
        /// </summary>
        /// <param name="highByte"></param>
        /// <param name="lowByte"></param>
        /// <returns></returns>
        public static UInt16 MakeWord(byte highByte, byte lowByte)
        {
            // For example, MakeWord(0x12, 0x34) gives 0x1234.
            return (ushort) ((highByte << 8) | lowByte);
        }

        /// <summary>Get the high word of a given double word
        /// </summary>
        /// <param name="dword">32-bit integer</param>
        /// <returns></returns>
        public static UInt16 HiWord(UInt32 dword)
        {
            return (ushort) (dword >> 16);
        }

        /// <summary>Get the low word fo a given double word
        /// </summary>
        /// <param name="dword">32-bit integer</param>
        /// <returns></returns>
        public static UInt16 LoWord(UInt32 dword)
        {
            return (ushort) (((UInt32) dword) & 0x0000FFFF);
        }

        /// <summary>
        /// Make a 32-bit integer from two 16-bit integers
        /// </summary>
        /// <param name="highWord">higher word</param>
        /// <param name="lowWord">lower word</param>
        /// <returns></returns>
        public static UInt32 MakeDWord(UInt16 highWord, UInt16 lowWord)
        {
            // highWord is widened to uint before the shift so that its bits are kept.
            return (uint) highWord << 16 | (UInt32)lowWord;
        }

        /// <summary>
        /// Make a 32-bit integer from four 8-bit integers
        /// </summary>
        /// <param name="highestByte">highest order byte</param>
        /// <param name="midHighByte">high order byte</param>
        /// <param name="midLowByte">low order byte</param>
        /// <param name="lowestByte">lowest order byte</param>
        /// <returns></returns>
        public static UInt32 MakeDWord(byte highestByte, byte midHighByte, byte midLowByte, byte lowestByte)
        {
            // For example, the bytes 0x12, 0x34, 0x56, 0x78 give 0x12345678.
            return (uint) highestByte << 24 | (uint) midHighByte << 16 | (uint) midLowByte << 8 | (uint) lowestByte;
        }

        /// <summary>
        /// split 32-bit value into a 4 byte array (big endian, one byte per array entry)
        /// </summary>
        /// <param name="dword">32-bit integer</param>
        /// <returns>byte array containing the 32-bit integer</returns>
        public static byte[] GetBytesBE(UInt32 dword)
        {
            // Most significant byte first; for example, 0x12345678 gives {12, 34, 56, 78}.
            byte[] b = new byte[4];
            b[0] = HiByte(HiWord(dword));
            b[1] = LoByte(HiWord(dword));
            b[2] = HiByte(LoWord(dword));
            b[3] = LoByte(LoWord(dword));
            return b;
        }

        /// <summary>
        /// split 16-bit value into a 2 byte array (big endian, one byte per array entry)
        /// </summary>
        /// <param name="hword">16-bit integer</param>
        /// <returns>byte array containing the 16-bit integer</returns>
        public static byte[] GetBytesBE(UInt16 hword)
        {
            byte[] b = new byte[2];
            b[0] = HiByte(hword);
            b[1] = LoByte(hword);
            return b;
        }

        /// <summary>
        /// split 32-bit value into a 4 byte array (little endian, one byte per array entry)
        /// </summary>
        /// <param name="dword">32-bit integer</param>
        /// <returns>byte array containing the 32-bit integer</returns>
        public static byte[] GetBytesLE(UInt32 dword)
        {
            // Least significant byte first, the reverse of GetBytesBE.
            byte[] b = new byte[4];
            b[3] = HiByte(HiWord(dword));
            b[2] = LoByte(HiWord(dword));
            b[1] = HiByte(LoWord(dword));
            b[0] = LoByte(LoWord(dword));
            return b;
        }

        /// <summary>
        /// split 16-bit value into a 2 byte array (little endian, one byte per array entry)
        /// </summary>
        /// <param name="hword">16-bit integer</param>
        /// <returns>byte array containing the 16-bit integer</returns>
        public static byte[] GetBytesLE(UInt16 hword)
        {
            byte[] b = new byte[2];
            b[1] = HiByte(hword);
            b[0] = LoByte(hword);
            return b;
        }
    }
}
