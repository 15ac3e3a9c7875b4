/*
 * History data type for a one-byte unsigned value, decoded from the byte queue by
 * HexEncoder.ToUInt8 and reporting a length of 1.
 */
using System.Collections;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.DataTypes
{
	public class HT_U8 : HT_Common
	{
		public HT_U8()
		{
		}

        public HT_U8(byte _value)
            : base(_value)
        {
        }

        public override void setValue(Queue bytes)
        {
            m_value = HexEncoder.ToUInt8(bytes);
        }

        public override string getName()
        {
            return "U8";
        }

        public override ushort getLength()
        {
            return 1;
        }
	}
}
