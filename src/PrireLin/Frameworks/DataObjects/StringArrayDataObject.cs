using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a list of strings; it starts empty.
	/// </summary>
	public class StringArrayDataObject : DataObjectBase
	{
		public StringArrayDataObject()
		{
			_value = new StringArrayValue();
		}

		/// <summary>
		/// The strings; setting null empties the list.
		/// </summary>
		public string[] Value
		{
			get { return ((StringArrayValue)_value).Value; }
			set { VariantValue = new StringArrayValue(value ?? new string[0]); }
		}
	}
}
