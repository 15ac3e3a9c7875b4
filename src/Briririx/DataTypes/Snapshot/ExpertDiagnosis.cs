using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A finding of the expert system as the report keeps it: the phenomenon's number, its text in
	/// the language the report was made in, and its rating.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class ExpertDiagnosis
	{
		[XmlAttribute]
		public int MessageId;

		[XmlAttribute]
		public string Message;

		[XmlAttribute]
		public STEQuality Quality;
	}
}
