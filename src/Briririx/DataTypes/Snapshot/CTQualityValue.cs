using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// One sample of an alarm: its state and seconds since the snapshot's start.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTQualityValue
	{
		[XmlAttribute]
		public STEQuality Value;

		[XmlAttribute]
		public uint timestamp;
	}
}
