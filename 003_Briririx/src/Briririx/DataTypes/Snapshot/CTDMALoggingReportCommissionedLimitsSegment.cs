using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The commissioned limits of the segment's values and which coupler detections rate.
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
	}
}
