/*
 * Describes the signed 8-bit history data type. It is one byte long and named I8, and its value is
 * taken from a byte queue through HexEncoder.ToInt8.
 */
using System.Collections;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.DataTypes
{
	public class HT_I8 : HT_Common
	{
		#region Constructors
		public HT_I8() : base(){
		}

		public HT_I8(sbyte _value) : base(_value){
		}
		#endregion

		#region Methods
		public override ushort getLength() {
			return 0x01;
		}

		public override string getName() {
			return "I8";
		}

		public override void setValue(Queue bytes) {
			this.m_value = HexEncoder.ToInt8(bytes);
		}
		#endregion
	}
}
