using System;
using PrireLin.DataTypes;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Enumeration data object whose entries are the labelled members of the enum T; a dependency may
	/// replace the entries. Value gives the selected entry as a member of T.
	/// </summary>
	public class GenericEnumerationDataObject<T> : EnumerationDataObject where T : struct
	{
		public GenericEnumerationDataObject()
		{
			EnumEntries = new EnumerationListValue(EnumListGenerator.CreateEnumerationList(typeof(T)));
		}

		public new T Value
		{
			get { return (T)Enum.ToObject(typeof(T), base.Value); }
			set { base.Value = Convert.ToInt32(value); }
		}
	}
}
