using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a 32 bit integer; it starts at 0.
	/// </summary>
	public class I32DataObject : DataObjectBase
	{
		public I32DataObject()
		{
			_value = new I32Value(0);
		}

		public I32DataObject(int value)
		{
			_value = new I32Value(value);
		}

		public int Value
		{
			get { return ((I32Value)_value).Value; }
			set { VariantValue = new I32Value(value); }
		}

		/// <summary>
		/// The value the data object started with (its field's default).
		/// </summary>
		public int Default
		{
			get { return ((I32Value)DefaultValue).Value; }
		}
	}
}
