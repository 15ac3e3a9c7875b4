using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using PrireLin.Infrastructure.Helper;


namespace BrinoLin.Frameworks.PreCoDIATransferPersistence {
	/// <summary>
	/// Class to serialize PreCoDIATransferPersistence
	/// </summary>
	public class Converter {
		/// <summary>
		/// Deserialize byte array to PreCoDIATransferPersistence
		/// </summary>
		/// <param name="data">Byte array to deserialize</param>
		/// <returns>PreCoDIATransferPersistence object</returns>
		public PreCoDIATransferPersistence FromByteArray(byte[] data) {
			MemoryStream stream = new MemoryStream(data, false);
			// The serializer is created on each call, not held in a field.
			XmlSerializer serializer = PrecompiledXmlSerializer.CreateSerializer(typeof(PreCoDIATransferPersistence));
			StreamReader sr = new StreamReader(stream);
			XmlTextReader reader = new XmlTextReader(sr);
			// Prohibiting DTDs and clearing the resolver keeps the input from pulling in external
			// entities or documents while it is parsed.
			reader.DtdProcessing = DtdProcessing.Prohibit;
			reader.XmlResolver = null;
			PreCoDIATransferPersistence ret = serializer.Deserialize(reader) as PreCoDIATransferPersistence;
			reader.Close();

			// When the XML has no module elements the deserializer leaves the array null. It is
			// replaced with an empty array, so callers can loop over it without a null check.
			if (ret.PreCoDIAModulePersistence == null) {
				ret.PreCoDIAModulePersistence = new PreCoDIATransferPersistencePreCoDIAModulePersistence[0];
			}

			return ret;
		}

		/// <summary>
		/// Serialize PreCoDIATransferPersistence to byte array
		/// </summary>
		/// <param name="persistenceContainer">PreCoDIATransferPersistence object to serialize</param>
		/// <returns>Serialized byte array</returns>
		public byte[] ToByteArray(PreCoDIATransferPersistence persistenceContainer) {
			MemoryStream stream = new MemoryStream();
			// The writer must be closed before ToArray is called, so that buffered output is
			// flushed into the stream. The result is UTF-8 bytes.
			XmlWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
			XmlSerializer serializer = PrecompiledXmlSerializer.CreateSerializer(typeof(PreCoDIATransferPersistence));
			serializer.Serialize(writer, persistenceContainer);
			writer.Close();

			byte[] ret = stream.ToArray();

			return ret;
		}
	}
}
