using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The IEnumerationListProvider (created once per data object) that supplies the entries of an enumeration data object.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantEnumerationListProviderAttribute : Attribute
	{
		private readonly Type _type;

		public ConstantEnumerationListProviderAttribute(Type type)
		{
			_type = type;
		}

		public Type Type
		{
			get { return _type; }
		}
	}
}
