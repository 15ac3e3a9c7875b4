using System.IO;
using System.Text;
using System.Xml;

namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// The text of an XML document as it is handed on (indented, with its declaration).
    /// </summary>
    public static class XmlDocumentFormatter
    {
        public static string Format(XmlDocument document)
        {
            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            using (XmlWriter writer = XmlWriter.Create(new StringWriter(text), settings))
                document.Save(writer);
            return text.ToString();
        }
    }
}
