using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a point in time; it starts at the value type's default.
	/// </summary>
	public class DateTimeDataObject : DataObjectBase
	{
		public DateTimeDataObject()
		{
			_value = (DateTimeValue)DateTimeValue.DefaultInstance.Clone();
		}

		public System.DateTime Value
		{
			get { return ((DateTimeValue)_value).Value; }
			set { VariantValue = new DateTimeValue(value); }
		}

		/// <summary>
		/// The value the data object started with (its field's default).
		/// </summary>
		public System.DateTime Default
		{
			get { return ((DateTimeValue)DefaultValue).Value; }
		}
	}
}
