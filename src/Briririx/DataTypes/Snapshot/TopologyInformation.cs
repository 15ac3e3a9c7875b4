using System;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The segment's topology as set for the snapshot: power supply, trunk cable and length, field
	/// barriers and where the measurement was taken. With IgnoreTopology the topology does not
	/// rate the segment.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class TopologyInformation
	{
		[XmlAttribute]
		public bool IgnoreTopology;

		[XmlAttribute]
		public int PowerSupply;

		[XmlAttribute]
		public int CableType;

		[XmlAttribute]
		public double TrunkResistance;

		[XmlAttribute]
		public double TrunkLengthMeters;

		[XmlAttribute]
		public int FieldBarrierType;

		[XmlAttribute]
		public int NumberOfFieldBarriers;

		[XmlAttribute]
		public int MeasurePosition;

		[XmlAttribute]
		public bool SurgeProtectorAttached;

		/// <summary>The number of field devices the segment is to have (0: no topology).</summary>
		[XmlAttribute]
		public int ExpectedFieldDeviceCount;
	}
}
