using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// An entry (key and value) of the communication context of a container's data objects (its tree
	/// node).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class TreenodeCommContextAttribute : Attribute
	{
		private readonly string _key;
		private readonly string _value;

		public TreenodeCommContextAttribute(string key, string value)
		{
			_key = key;
			_value = value;
		}

		public string Key
		{
			get { return _key; }
		}

		public string Value
		{
			get { return _value; }
		}
	}
}
