using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// An entry (name and value) of the context of a container's tree node, e.g. that its data objects
	/// are not read or written by the implicit communication.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class TreenodeContextEntryAttribute : Attribute
	{
		/// <summary>
		/// The names of the entries the framework knows.
		/// </summary>
		public static class AvailableContextNames
		{
			public const string IgnoreImplicitCommunication = "IgnoreImplicitCommunication";
		}

		private readonly string _name;
		private readonly object _value;

		public TreenodeContextEntryAttribute(string name, object value)
		{
			_name = name;
			_value = value;
		}

		public string Name
		{
			get { return _name; }
		}

		public object Value
		{
			get { return _value; }
		}
	}
}
