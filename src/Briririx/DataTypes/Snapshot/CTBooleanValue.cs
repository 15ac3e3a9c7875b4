using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A yes/no sample of a snapshot, at its time (seconds after the snapshot's start).
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTBooleanValue
	{
		[XmlAttribute]
		public bool Value;

		[XmlAttribute]
		public uint timestamp;

		[XmlAttribute]
		public STEQuality Quality;

		[XmlIgnore]
		public bool QualitySpecified;
	}
}
