using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value an enumeration data object starts with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class DynamicEnumerationDefaultAttribute : Attribute
	{
		private readonly int _default;

		public DynamicEnumerationDefaultAttribute(int defaultValue)
		{
			_default = defaultValue;
		}

		public int Default
		{
			get { return _default; }
		}
	}
}
