using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The IEnumerationListProvider that supplies the first entries of an enumeration data object; a dependency may replace them later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicEnumerationListProviderAttribute : Attribute
	{
		private readonly Type _type;

		public DynamicEnumerationListProviderAttribute(Type type)
		{
			_type = type;
		}

		public Type Type
		{
			get { return _type; }
		}
	}
}
