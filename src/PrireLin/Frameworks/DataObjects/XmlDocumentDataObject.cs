using System.Xml;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an XML document; it starts with an empty document, or with its field's
	/// ConstantXmlDocumentDefault.
	/// </summary>
	public class XmlDocumentDataObject : DataObjectBase
	{
		public XmlDocumentDataObject()
		{
			_value = new PrireLin.DataTypes.XmlDocumentValue(new XmlDocument());
		}

		/// <summary>
		/// A copy of the document.
		/// </summary>
		public XmlDocument Value
		{
			get { return ((PrireLin.DataTypes.XmlDocumentValue)_value).Value.Clone() as XmlDocument; }
			set { VariantValue = new PrireLin.DataTypes.XmlDocumentValue(value); }
		}
	}
}
