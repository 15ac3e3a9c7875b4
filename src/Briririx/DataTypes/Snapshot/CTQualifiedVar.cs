using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The quality limits of one named value, with its unit.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTQualifiedVar
	{
		[XmlElement("ComplexLimits")]
		public CTComplexQualityLimits Item;

		[XmlAttribute]
		public string name;

		[XmlAttribute]
		public string unit;
	}
}
