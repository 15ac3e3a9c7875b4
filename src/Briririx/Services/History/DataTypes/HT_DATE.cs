/*
 * History data type for a four-byte date, read from a byte queue as two 16-bit words.
 */
using System;
using System.Collections;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.DataTypes
{
	public class HT_DATE: HT_Common
	{
		public HT_DATE(){}
		public HT_DATE(DateTime _value) : base(_value){}
		public override ushort getLength() {return 4;}
		public override string getName() {return "Date";}

		public override void setValue(Queue bytes)
		{
			ushort hi = HexEncoder.ToUInt16(bytes);
			ushort lo = HexEncoder.ToUInt16(bytes);
			// The first word read is the high half: hi 0x0001 and lo 0x0002 give 0x00010002.
			uint date = (Convert.ToUInt32(hi) << 16) | Convert.ToUInt32(lo);
			m_value = date;
		}
	}
}
