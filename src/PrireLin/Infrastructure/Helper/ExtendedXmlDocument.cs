using System.IO;
using System.Xml;

namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// An XML document whose XPath queries may name the namespace of its root element with the
	/// prefix "default", as in "/default:Root/default:Item".
	/// </summary>
	public class ExtendedXmlDocument : XmlDocument
	{
		private XmlNamespaceManager _namespaceManager;

		/// <summary>An empty document.</summary>
		public ExtendedXmlDocument()
		{
		}

		/// <summary>Loads the document from the XML text.</summary>
		public ExtendedXmlDocument(string xml)
		{
			LoadXml(xml);
		}

		/// <summary>A copy of the document.</summary>
		public ExtendedXmlDocument(XmlDocument document)
		{
			if (document.DocumentElement != null)
				AppendChild(ImportNode(document.DocumentElement, true));
		}

		/// <summary>Loads the document from the stream.</summary>
		public ExtendedXmlDocument(Stream stream)
		{
			Load(stream);
		}

		/// <summary>
		/// The namespaces of the document: "default" stands for the root element's namespace.
		/// </summary>
		public XmlNamespaceManager NamespaceManager
		{
			get
			{
				if (_namespaceManager == null)
				{
					_namespaceManager = new XmlNamespaceManager(NameTable);
					if (DocumentElement != null && DocumentElement.NamespaceURI.Length > 0)
					{
						_namespaceManager.AddNamespace("default", DocumentElement.NamespaceURI);
					}
				}
				return _namespaceManager;
			}
		}

		/// <summary>Selects the nodes the XPath finds, with the "default" prefix known.</summary>
		public new XmlNodeList SelectNodes(string xpath)
		{
			return SelectNodes(xpath, NamespaceManager);
		}

		/// <summary>Selects the first node the XPath finds, with the "default" prefix known.</summary>
		public new XmlNode SelectSingleNode(string xpath)
		{
			return SelectSingleNode(xpath, NamespaceManager);
		}
	}
}
