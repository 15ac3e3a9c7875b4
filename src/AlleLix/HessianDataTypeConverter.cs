/*
 * Maps a small set of .NET values to HessianObject type tags and byte payloads, and back again.
 * Object2Hessian picks the tag from the runtime type of its argument, and Hessian2Object switches
 * on the tag to rebuild the value. HessianObject.GetObject goes through Hessian2Object.
 */
using System;

namespace AlleLix
{
    /// <summary>
    /// Converts .NET Framework types to/from Hessian ones.
    /// </summary>
    public static class HessianDataTypeConverter
    {
        #region Hessian data types
        /// <summary>
        /// These are the type tags stored in HessianObject.DataType. int and uint share one tag, so
        /// a uint comes back from Hessian2Object as an int.
        /// </summary>
        private const uint IntValueType = 5;
        private const uint BoolValueType = 6;
        private const uint ByteArrayValueType = 8;
        private const uint StringValueType = 11;
        #endregion

        #region Conversion from NET Framework types to Hessian ones
        /// <summary>
        /// Creates a HessianObject from a NET Framework type.
        /// </summary>
        /// <param name="o">A .NET framework type.</param>
        /// <returns>An equivalent HessianObject.</returns>
        public static HessianObject Object2Hessian(object o)
        {
            if(o is int)
            {
                int i = (int)o;
                // The cast to uint keeps the bit pattern, so -1 is written as the bytes of
                // 0xFFFFFFFF.
                return new HessianObject(
                    IntValueType,
                    BitShifter.GetBytesBE((uint)i));
            }
            else if(o is UInt32)
            {
                UInt32 i = (UInt32)o;
                return new HessianObject(
                    IntValueType,
                    BitShifter.GetBytesBE(i));
            }
            else if(o is Boolean)
            {
                bool b = (Boolean)o;
                // Each boolean takes one byte: 1 for true and 0 for false.
                var boolBytes = new[] {b ? (Byte)1 : (Byte)0};
                return new HessianObject(
                    BoolValueType,
                    boolBytes);
            }
            else if(o is String)
            {
                string s = o as String;
                return new HessianObject(
                    StringValueType,
                    StringOutputHelper.String2ByteArray(s));
            }
            else if(o is Byte[])
            {
                byte[] ba = o as Byte[];
                // The array is stored, not copied, so the HessianObject and the caller share it.
                return new HessianObject(
                    ByteArrayValueType,
                    ba);
            }
            // A null argument matches none of the is checks and lands here with the text NULL, as
            // does any other type, such as long or double.
            throw new ArgumentException("Unimplemented Hessian object type: " +
                (o != null ? o.GetType().ToString() : "NULL"));
        }
        #endregion

        #region Conversion from Hessian types to NET Framework ones

        /// <summary>
        /// Creates a NET Framework type from a HessianObject.
        /// </summary>
        /// <param name="hobj">A HessianObject.</param>
        /// <returns>An equivalent .NET framework object.</returns>
        public static object Hessian2Object(HessianObject hobj)
        {
            switch(hobj.DataType)
            {
                case IntValueType:
                    // BitConverter needs at least 4 data bytes here and throws otherwise. The
                    // (int) cast runs unchecked by default, so decoded values above int.MaxValue
                    // become negative.
                    return (int)LtoBConverter.convert(BitConverter.ToUInt32(hobj.Data, 0));
                case BoolValueType:
                    // Only the first byte is read, and any nonzero value gives true.
                    return BitConverter.ToBoolean(hobj.Data, 0);
                case StringValueType:
                    return StringOutputHelper.ByteArray2String(hobj.Data);
                case ByteArrayValueType:
                    // Returns the stored array itself, not a copy.
                    return hobj.Data;
                default:
                    throw new ArgumentException("Unimplemented Hessian object type: " +
                        hobj.DataType);
            }
        }
        #endregion
    }
}
