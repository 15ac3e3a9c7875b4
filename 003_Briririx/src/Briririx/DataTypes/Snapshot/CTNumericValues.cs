using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A named series of measured values, one per sample, with the worst rating among them.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTNumericValues
	{
		[XmlElement("Value")]
		public CTNumericValue[] Value;

		[XmlAttribute]
		public string Name;

		[XmlAttribute]
		public STEQuality TotalQuality;

		[XmlIgnore]
		public bool TotalQualitySpecified;
	}
}
