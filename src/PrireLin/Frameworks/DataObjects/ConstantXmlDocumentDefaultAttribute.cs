using System.Xml;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The XML text the document of an XML document data object field starts with.
	/// </summary>
	public sealed class ConstantXmlDocumentDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantXmlDocumentDefaultAttribute(string defaultValue)
			: base(new PrireLin.DataTypes.XmlDocumentValue(Load(defaultValue)))
		{
		}

		private static XmlDocument Load(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document;
		}
	}
}
