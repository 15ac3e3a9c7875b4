using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The format string (string.Format, e.g. "{0:0.0}") a data object field's value is shown with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantFormatStringAttribute : Attribute
	{
		private readonly string _formatString;

		public ConstantFormatStringAttribute(string formatString)
		{
			_formatString = formatString;
		}

		public string FormatString
		{
			get { return _formatString; }
		}
	}
}
