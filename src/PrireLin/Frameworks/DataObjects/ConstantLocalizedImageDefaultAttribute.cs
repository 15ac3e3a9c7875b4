using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The image (resource namespace, id, uuid) a localized image data object field starts with.
	/// </summary>
	public sealed class ConstantLocalizedImageDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantLocalizedImageDefaultAttribute(string resourceNamespace, string id)
			: base(new LocalizedImageValue(resourceNamespace, id))
		{
		}

		public ConstantLocalizedImageDefaultAttribute(string resourceNamespace, string id, string uuid)
			: base(new LocalizedImageValue(resourceNamespace, id, uuid))
		{
		}
	}
}
