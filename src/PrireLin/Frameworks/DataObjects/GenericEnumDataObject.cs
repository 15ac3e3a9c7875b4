using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a member of the enum T; it starts at the enum's default.
	/// </summary>
	public class GenericEnumDataObject<T> : DataObjectBase where T : struct
	{
		public GenericEnumDataObject()
		{
			_value = new GenericEnumValue<T>(default(T));
		}

		public T Value
		{
			get { return ((GenericEnumValue<T>)_value).Value; }
			set { VariantValue = new GenericEnumValue<T>(value); }
		}
	}
}
