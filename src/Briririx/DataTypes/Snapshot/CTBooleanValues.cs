using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A yes/no value over the snapshot's samples: its minimum and maximum and their rating.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTBooleanValues
	{
		[XmlElement("Value")]
		public CTBooleanValue[] Value;

		[XmlAttribute]
		public bool Min;

		[XmlIgnore]
		public bool MinSpecified;

		[XmlAttribute]
		public bool Max;

		[XmlIgnore]
		public bool MaxSpecified;

		[XmlAttribute]
		public STEQuality Quality;
	}
}
