/*
 * Exception for XML loading errors whose message names the failing node by its path from the
 * document root. Instances are created only through the Create factories, since both constructors
 * are private.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
	public class XmlDeserializationException: Exception
	{
		public static XmlDeserializationException Create(XmlNode node, string message, Exception innerException = null)
		{
			string exceptionMessage = string.Format("Exception during XML Deserialization of node '{0}'!{1}{2}",
				XmlDeserializationException.GetNodeHierarchy(node),
				Environment.NewLine,
				message);

			return new XmlDeserializationException(exceptionMessage, innerException);
		}

		public static XmlDeserializationException Create(Type source, XmlNode node, string message, Exception innerException = null)
		{
			string exceptionMessage = string.Format("Exception during XML Deserialization of node '{0}'!{1}{2}",
				XmlDeserializationException.GetNodeHierarchy(node),
				Environment.NewLine,
				message);

			return new XmlDeserializationException(source, exceptionMessage, innerException);
		}

		/// <summary>
		/// Walks ParentNode up to the top and prepends each name followed by " &gt; ", then removes
		/// the final separator. For a Chunk under Firmware in a loaded document, this gives
		/// "#document &gt; Firmware &gt; Chunk".
		/// </summary>
		public static string GetNodeHierarchy(XmlNode node)
		{
			StringBuilder hierarchy = new StringBuilder();

			while (node != null)
			{
				hierarchy.Insert(0, " > ");
				hierarchy.Insert(0, node.Name);

				node = node.ParentNode;
			}

			if (hierarchy.Length > 0)
				hierarchy.Remove(hierarchy.Length - 3, 3);

			return hierarchy.ToString();
		}

		private XmlDeserializationException(string message, Exception innerException = null):
			base(message, innerException)
		{
		}

		/// <summary>
		/// Sets Exception.Source to the type's name, replacing the default assembly name.
		/// </summary>
		private XmlDeserializationException(Type source, string message, Exception innerException = null):
			base(message, innerException)
		{
			this.Source = source.ToString();
		}
	}
}
