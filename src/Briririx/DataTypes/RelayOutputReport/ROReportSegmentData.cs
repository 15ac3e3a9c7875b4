using System;
using System.Xml.Serialization;
using Briririx.DataTypes.Snapshot;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>
	/// The segments of a relay output report (slot i holds segment i+1, empty where not
	/// commissioned), the limits chosen for all of them and the DIP switch byte that sets them.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public class ROReportSegmentData
	{
		public CTSegment[] Segment;

		[XmlAttribute]
		public byte DipSwitches;

		[XmlAttribute]
		public STELimitSignalLevel LimitSignalLevel;

		[XmlAttribute]
		public STELimitNoise LimitNoise;

		[XmlAttribute]
		public STELimitJitter LimitJitter;
	}
}
