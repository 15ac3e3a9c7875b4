using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a localized image (resource namespace, id); it starts with no image, or
	/// with its field's ConstantLocalizedImageDefault.
	/// </summary>
	public class LocalizedImageDataObject : DataObjectBase
	{
		public LocalizedImageDataObject()
		{
			_value = LocalizedImageValue.Empty;
		}

		public LocalizedImageValue Value
		{
			get { return (LocalizedImageValue)VariantValue; }
			set { VariantValue = value; }
		}

		/// <summary>
		/// The image the data object started with.
		/// </summary>
		public LocalizedImageValue Default
		{
			get { return (LocalizedImageValue)DefaultValue; }
		}
	}
}
