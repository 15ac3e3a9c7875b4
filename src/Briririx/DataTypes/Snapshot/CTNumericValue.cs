using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// One sample of a measured value: the value, seconds since the snapshot's start and, once
	/// rated, its quality.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTNumericValue
	{
		[XmlAttribute]
		public double Value;

		[XmlAttribute]
		public uint timestamp;

		[XmlAttribute]
		public STEQuality Quality;

		[XmlIgnore]
		public bool QualitySpecified;
	}
}
