using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// The device keeps a string of fixed length: Reverse cuts the data object's string to it and
	/// pads it with blanks on the right to the device's length; Forward trims the blanks off.
	/// </summary>
	public sealed class StringPadAndTrimRight : FilterBase
	{
		private readonly int _length;

		public StringPadAndTrimRight(int length)
		{
			_length = length;
		}

		public override CoDIAValue Forward(CoDIAValue value)
		{
			StringValue text = value as StringValue;
			DbC.Require(this, text != null, "Forward: Input object type incorrect");
			return new StringValue(text.Value.TrimEnd(' '));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			StringValue text = value as StringValue;
			DbC.Require(this, text != null, "Reverse: Input object type incorrect");
			string s = text.Value.Length > _length ? text.Value.Substring(0, _length) : text.Value;
			return new StringValue(s.PadRight(_length));
		}

		public override Type InputType
		{
			get { return typeof(StringValue); }
		}

		public override Type OutputType
		{
			get { return typeof(StringValue); }
		}
	}
}
