using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The enum whose labelled members are the first entries of an enumeration data object; a
	/// dependency may replace the entries later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public class DynamicEnumerationEnumAttribute : Attribute
	{
		private readonly Type _enumType;

		/// <summary>
		/// No first entries: a dependency gives them.
		/// </summary>
		public DynamicEnumerationEnumAttribute()
		{
		}

		public DynamicEnumerationEnumAttribute(Type enumType)
		{
			_enumType = enumType;
		}

		/// <summary>
		/// Only the members of these values are shown.
		/// </summary>
		public DynamicEnumerationEnumAttribute(Type enumType, params int[] visibleItems)
		{
			_enumType = enumType;
			VisibleItems = visibleItems;
		}

		public int[] VisibleItems { get; private set; }

		public Type EnumType
		{
			get { return _enumType; }
		}
	}
}
