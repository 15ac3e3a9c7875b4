using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The enum whose labelled members are the entries of an enumeration data object.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantEnumerationEnumAttribute : Attribute
	{
		private readonly Type _type;

		public ConstantEnumerationEnumAttribute(Type type)
		{
			_type = type;
		}

		public Type Type
		{
			get { return _type; }
		}
	}
}
