/*
 * A one-byte history value named BOOL whose value is filled by taking a single byte from the front
 * of a byte queue.
 */
using System.Collections;
using Briririx.Services.CommonLibrary;


namespace Briririx.Services.History.DataTypes
{
    /// <summary>
    ///     This class implements the Bool Transaction.
    /// </summary>
    public class HT_BOOL
        : HT_Common
    {


        public HT_BOOL() : base()
        {}

        public HT_BOOL(byte _value) : base(_value)
        {}


        public override ushort getLength()
        {
            return 1;
        }


        public override string getName()
        {
            return "BOOL";
        }


        public override void setValue(Queue bytes)
        {
            // The stored value is the raw byte, not a bool, and the queue loses that byte.
            m_value = HexEncoder.ToUInt8(bytes);
        }
    }
}
