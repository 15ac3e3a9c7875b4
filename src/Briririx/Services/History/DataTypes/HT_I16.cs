/*
 * Describes the signed 16-bit history data type. It is two bytes long and named I16, and its value
 * is taken from a byte queue through HexEncoder.ToInt16.
 */
using System.Collections;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.DataTypes
{
	public class HT_I16 : HT_Common
	{
		#region Constructors
		public HT_I16() : base(){
		}

		public HT_I16(short _value) : base(_value){
		}
		#endregion

		#region Methods
		public override ushort getLength() {
			return 0x02;
		}

		public override string getName() {
			return "I16";
		}

		public override void setValue(Queue bytes) {
			this.m_value = HexEncoder.ToInt16(bytes);
		}
		#endregion
	}
}
