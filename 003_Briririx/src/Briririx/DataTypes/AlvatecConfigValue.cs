using System;
using System.Collections;
using AlleLix;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
	/// <summary>
	/// Value of the ALVATEC configuration (the ALVATEC server's configuration: its ports and their diagnostic modules); null until set.
	/// </summary>
	[Serializable]
	public class AlvatecConfigValue : CoDIAValue
	{
		private readonly ALVATECConfig _value;

		public AlvatecConfigValue()
		{
		}

		public AlvatecConfigValue(ALVATECConfig value)
		{
			_value = value;
		}

		public ALVATECConfig Value
		{
			get { return _value; }
		}

		public override object BoxedValue
		{
			get { return _value; }
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(_value);
		}
	}
}
