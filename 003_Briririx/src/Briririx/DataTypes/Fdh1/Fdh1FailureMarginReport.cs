using System;
using System.IO;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// Result of an FDH-1 failure margin test, stored as XML in the project's documents. It keeps the
	/// snapshot taken with the test as serialized snapshot XML.
	/// </summary>
	[Serializable]
	public class Fdh1FailureMarginReport
	{
		/// <summary>
		/// The snapshot (serialized DMA logging report) the failure margin report is shown with.
		/// </summary>
		public string Snapshot;

		public static string Serialize(Fdh1FailureMarginReport report)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Fdh1FailureMarginReport));
			using (StringWriter writer = new StringWriter())
			{
				serializer.Serialize(writer, report);
				return writer.ToString();
			}
		}

		public static Fdh1FailureMarginReport Deserialize(string serializedReport)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Fdh1FailureMarginReport));
			using (StringReader reader = new StringReader(serializedReport))
			{
				return (Fdh1FailureMarginReport)serializer.Deserialize(reader);
			}
		}
	}
}
