using System.ComponentModel;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A named series of alarm states, one per sample, with the worst among them.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTQualityValues
	{
		[XmlElement("Value")]
		public CTQualityValue[] Value;

		[XmlAttribute]
		public string Name;

		[XmlAttribute]
		public STEQuality TotalQuality;

		[XmlIgnore]
		public bool TotalQualitySpecified;

		/// <summary>The rating of the lowest and of the highest sample (None where not rated).</summary>
		[XmlAttribute, DefaultValue(STEQuality.None)]
		public STEQuality MinQuality;

		[XmlAttribute, DefaultValue(STEQuality.None)]
		public STEQuality MaxQuality;
	}
}
