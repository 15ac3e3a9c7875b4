/*
 * Builds exceptions for XML serialization failures through the static Create factory, which names
 * the failing node's type in the message.
 */
using System;

namespace PrireLin.Tools.FirmwareFileFramework
{
	public class XmlSerializationException : Exception
	{
		/// <summary>
		/// The message is a header with nodeType.Name, a newline, then the given text; nodeType
		/// must not be null.
		/// </summary>
		public static XmlSerializationException Create(Type nodeType, string message, Exception innerException = null)
		{
			string fullDetails = String.Format("Exception during XML Serialization of node '{0}'!{1}{2}", nodeType.Name, Environment.NewLine, message);
			return new XmlSerializationException(fullDetails, innerException);
		}


		private XmlSerializationException(string message, Exception innerException = null)
			: base(message, innerException)
		{ }

		private XmlSerializationException(Type source, string message, Exception innerException = null)
			: base(message, innerException)
		{
			this.Source = source.ToString();
		}
	}
}
