using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The limits the segment was commissioned with.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTDMALoggingReportCommissionedLimits
	{
		public CTDMALoggingReportCommissionedLimitsSegment Segment = new CTDMALoggingReportCommissionedLimitsSegment();
	}
}
