using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The limits a field device was commissioned with: its identity, its signal level limits, which
	/// coupler detections rate, and whether it sits on a spur.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTCommissionedLimitsFielddevice
	{
		public CTComplexQualityLimits C_NODE_SIGNAL_LEVEL;

		[XmlAttribute]
		public byte Address;

		[XmlAttribute]
		public string Tag;

		[XmlAttribute]
		public string DeviceId;

		[XmlAttribute]
		public bool CouplerMREnabled;

		[XmlAttribute]
		public bool CouplerOOSEnabled;

		[XmlAttribute]
		public bool IsSpurNode;
	}
}
