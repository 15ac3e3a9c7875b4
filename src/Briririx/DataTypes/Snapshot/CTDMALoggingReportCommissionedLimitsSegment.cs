using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The commissioned limits of the segment's values and which coupler detections and
	/// live list changes (missing, unknown nodes) rate, and whether PROFIBUS addresses are filtered.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTDMALoggingReportCommissionedLimitsSegment
	{
		public CTComplexQualityLimits C_H1_U;

		public CTComplexQualityLimits C_H1_DC_UNBALANCE;

		public CTComplexQualityLimits C_H1_SIGNAL_LEVEL_MIN;

		public CTComplexQualityLimits C_H1_SIGNAL_LEVEL_MAX;

		public CTComplexQualityLimits C_H1_NOISE_LEVEL;

		public CTComplexQualityLimits C_H1_JITTER_LEVEL;

		[XmlAttribute]
		public bool COUPLER_DETECTION_MR_ENABLED;

		[XmlAttribute]
		public bool COUPLER_DETECTION_OOS_ENABLED;

		[XmlAttribute]
		public bool LL_NODE_MISSING_ENABLED;

		[XmlAttribute]
		public bool LL_NODE_UNKNOWN_ENABLED;

		[XmlAttribute]
		public bool C_H1_PROFIBUS_ADDRESS_FILTER;
	}
}
