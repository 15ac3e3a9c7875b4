using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// An entry (key and value) of the communication context a data object field is read from or written
	/// to the device with, e.g. its refresh type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ConstantContextEntryAttribute : Attribute
	{
		private readonly string _key;
		private readonly object _value;

		public ConstantContextEntryAttribute(string key, object value)
		{
			_key = key;
			_value = value;
		}

		public string Key
		{
			get { return _key; }
		}

		public object Value
		{
			get { return _value; }
		}
	}
}
