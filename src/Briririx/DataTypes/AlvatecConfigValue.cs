using System;
using System.Collections;
using AlleLix;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
	/// <summary>
	/// Value of the ALVATEC configuration (the ALVATEC server's configuration: its ports and their diagnostic modules); until set,
	/// that of a never-configured unit (revision 0, blank tag, no ports).
	/// </summary>
	[Serializable]
	public class AlvatecConfigValue : CoDIAValue
	{
		private readonly ALVATECConfig _value;

		public AlvatecConfigValue()
			: this(new ALVATECConfig(string.Empty, 0, default(ConfigType), new ConfigPort[0]))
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
