/*
 * History data type for a string of fixed length 16: setValue decodes it from the byte queue with
 * HexEncoder.ToString16, and isNumber returns false.
 */
using System.Collections;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.DataTypes
{
    public class HT_String16 : HT_Common
    {
        public HT_String16()
        {
        }

        public HT_String16(string _value)
            : base(_value)
        {
        }

        public override void setValue(Queue bytes)
        {
            m_value = HexEncoder.ToString16(bytes);
        }

        public override string getName()
        {
            return "String16";
        }

        public override ushort getLength()
        {
            return 16;
        }
        public override bool isNumber()
        {
            return false;
        }

    }
}
