/*
 * Exception for XML writing errors whose message is prefixed with the name of the type being
 * serialized. It can only be created through Create, and Create uses the constructor that does not
 * set Source.
 */
using System;

namespace PrireLin.Tools.FirmwareFileFramework
{
	public class XmlSerializationException: Exception
	{
		public static XmlSerializationException Create(Type nodeType, string message, Exception innerException = null)
		{
			string exceptionMessage = string.Format("Exception during XML Serialization of node '{0}'!{1}{2}",
				nodeType.Name,
				Environment.NewLine,
				message);

			return new XmlSerializationException(exceptionMessage, innerException);
		}

		private XmlSerializationException(string message, Exception innerException = null):
			base(message, innerException)
		{
		}

		private XmlSerializationException(System.Type source, string message, Exception innerException = null):
			base(message, innerException)
		{
			this.Source = source.ToString();
		}
	}
}
