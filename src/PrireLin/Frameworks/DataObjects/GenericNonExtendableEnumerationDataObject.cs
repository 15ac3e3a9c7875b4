using System;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Enumeration data object typed by its enum: its entries are the enum's, its value reads and
	/// writes as the enum. It starts at the enum's 0 value.
	/// </summary>
	public class GenericNonExtendableEnumerationDataObject<T> : NonExtendableEnumerationDataObject
		where T : struct
	{
		public GenericNonExtendableEnumerationDataObject()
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
