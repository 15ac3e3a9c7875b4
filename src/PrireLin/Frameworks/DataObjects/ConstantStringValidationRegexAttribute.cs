using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The regular expression a string data object field's value must match, with the least and most
	/// characters it may have.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantStringValidationRegexAttribute : Attribute
	{
		private readonly string _regex;
		private readonly int _minLength;
		private readonly int _maxLength;

		public ConstantStringValidationRegexAttribute(string regex)
			: this(regex, 0, int.MaxValue)
		{
		}

		public ConstantStringValidationRegexAttribute(string regex, int minLength, int maxLength)
		{
			_regex = regex;
			_minLength = minLength;
			_maxLength = maxLength;
		}

		public string Regex
		{
			get { return _regex; }
		}

		public int MinLength
		{
			get { return _minLength; }
		}

		public int MaxLength
		{
			get { return _maxLength; }
		}
	}
}
