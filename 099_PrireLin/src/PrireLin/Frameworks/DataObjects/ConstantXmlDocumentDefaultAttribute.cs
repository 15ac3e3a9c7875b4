using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The XML text an XML document data object field starts with.
	/// </summary>
	public sealed class ConstantXmlDocumentDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantXmlDocumentDefaultAttribute(string defaultValue)
			: base(new StringValue(defaultValue))
		{
		}
	}
}
