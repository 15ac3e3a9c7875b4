/*
 * Builds exceptions whose message names the failing XML node by its path of names from the top of
 * its tree, followed by the caller's text on a new line.
 */
namespace PrireLin.Tools.FirmwareFileFramework {
    using System;
    using System.Text;
    using System.Xml;


    public class XmlDeserializationException : Exception {
        public static XmlDeserializationException Create(XmlNode node, string message, Exception innerException = null) {
            string text = string.Format("Exception during XML Deserialization of node '{0}'!{1}{2}", GetNodeHierarchy(node), Environment.NewLine, message);
            return new XmlDeserializationException(text, innerException);
        }

        public static XmlDeserializationException Create(Type source, XmlNode node, string message, Exception innerException = null) {
            string text = string.Format("Exception during XML Deserialization of node '{0}'!{1}{2}", GetNodeHierarchy(node), Environment.NewLine, message);
            return new XmlDeserializationException(source, text, innerException);
        }


        /// <summary>
        /// Walks up ParentNode, putting each node's name and a " &gt; " separator at the front,
        /// then cuts the one trailing separator. Element b inside a, inside an XmlDocument, gives
        /// "#document &gt; a &gt; b"; a null node gives an empty string.
        /// </summary>
        public static string GetNodeHierarchy(XmlNode node) {
            StringBuilder res = new StringBuilder();
            while (node != null) {
                res.Insert(0, " > ");
                res.Insert(0, node.Name);
                node = node.ParentNode;
            }
            if (res.Length > 0) res.Remove(res.Length - 3, 3);
            return res.ToString();
        }


        private XmlDeserializationException(string message, Exception innerException = null) : base(message, innerException) { }

        /// <summary>
        /// Records the type that raised the error in Source.
        /// </summary>
        private XmlDeserializationException(Type source, string message, Exception innerException = null) : base(message, innerException) { this.Source = source.ToString(); }
    }
}
