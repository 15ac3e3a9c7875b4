using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The [Flags] enum whose labelled members are the first entries (bits) of a bit enumeration data object; a dependency may replace them later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicBitEnumerationEnumAttribute : Attribute
	{
		private readonly Type _type;

		public DynamicBitEnumerationEnumAttribute(Type type)
		{
			_type = type;
		}

		public Type Type
		{
			get { return _type; }
		}
	}
}
