/*
 * A history data type for a signed 4-byte integer named I32. setValue decodes the value from the
 * queued bytes with HexEncoder.ToInt32, and the second constructor passes the value to the base
 * class.
 */
using System;
using System.Collections;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.DataTypes
{
	//This type is an integer of 4 byte size
	public class HT_I32 : HT_Common
	{
		public HT_I32()
		{
		}

		public HT_I32(Int32 _value) : base(_value)
		{
		}

		public override UInt16 getLength()
		{
			return 4;
		}

		public override string getName()
		{
			return "I32";
		}

		public override void setValue(Queue bytes)
		{
            m_value = HexEncoder.ToInt32(bytes);
		}
	}
}
