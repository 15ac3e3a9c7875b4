using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a localized text; it starts empty.
	/// </summary>
	public class LocalizedStringDataObject : DataObjectBase
	{
		public LocalizedStringDataObject()
		{
			_value = LocalizedStringValue.Empty;
		}

		public LocalizedStringValue Value
		{
			get { return (LocalizedStringValue)_value; }
			set { VariantValue = value; }
		}

		/// <summary>
		/// The text the data object started with (ConstantLocalizedStringDefault).
		/// </summary>
		public LocalizedStringValue Default
		{
			get { return (LocalizedStringValue)DefaultValue; }
		}
	}
}
