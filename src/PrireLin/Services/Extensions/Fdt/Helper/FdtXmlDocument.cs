using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// An FDT XML document (the frame's and the DTMs' parameter and communication documents): parsed
    /// from its text, validated against the schemas given (Valid), and queried with XPath under
    /// the prefixes "default" (the document's own namespace), "fdt" (the FDT data types) and those
    /// given.
    /// </summary>
    public class FdtXmlDocument : XmlDocument
    {
        public const string FdtDataTypesNamespace = "x-schema:FDTDataTypesSchema.xml";

        private readonly XmlNamespaceManager _namespaceManager;
        private bool _valid = true;

        public FdtXmlDocument(string doc, string defaultNamespace)
            : this(doc, defaultNamespace, null, null)
        {
        }

        public FdtXmlDocument(string doc, string defaultNamespace, XmlSchemaCollection schemas, IDictionary<string, string> prefixes)
        {
            _namespaceManager = new XmlNamespaceManager(NameTable);
            _namespaceManager.AddNamespace("default", defaultNamespace);
            _namespaceManager.AddNamespace("fdt", FdtDataTypesNamespace);
            if (prefixes != null)
                foreach (KeyValuePair<string, string> prefix in prefixes)
                    _namespaceManager.AddNamespace(prefix.Key, prefix.Value);

            if (schemas == null)
            {
                LoadXml(doc);
                return;
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            // (the whitespace between elements is dropped, as LoadXml drops it)
            settings.IgnoreWhitespace = true;
            foreach (XmlSchema schema in schemas)
                settings.Schemas.Add(schema);
            settings.ValidationEventHandler += delegate { _valid = false; };
            using (XmlReader reader = XmlReader.Create(new StringReader(doc), settings))
                Load(reader);
        }

        /// <summary>
        /// Whether the document conforms to its schemas.
        /// </summary>
        public bool Valid
        {
            get { return _valid; }
        }

        /// <summary>
        /// The prefixes the document's XPath queries use.
        /// </summary>
        public XmlNamespaceManager NamespaceManager
        {
            get { return _namespaceManager; }
        }

        public new XmlNode SelectSingleNode(string xpath)
        {
            return SelectSingleNode(xpath, _namespaceManager);
        }

        public new XmlNodeList SelectNodes(string xpath)
        {
            return SelectNodes(xpath, _namespaceManager);
        }
    }
}
