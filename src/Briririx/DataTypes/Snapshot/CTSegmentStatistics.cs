using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The segment's frame counts over the whole snapshot (received frames, CRC and framing
	/// errors, the FF probe node and schedule counters).
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTSegmentStatistics
	{
		[XmlAttribute]
		public uint D_H1_RECEIVED_FRAMES;

		[XmlAttribute]
		public uint D_H1_CRC_ERRORS;

		[XmlAttribute]
		public uint D_H1_FRAMING_ERRORS;

		[XmlAttribute]
		public uint D_H1_FF_PN_B01;

		[XmlAttribute]
		public uint D_H1_FF_PN_V_MID;

		[XmlAttribute]
		public uint D_H1_FF_PN_V_MRD;

		[XmlAttribute]
		public uint D_H1_FF_PN_V_ST;
	}
}
