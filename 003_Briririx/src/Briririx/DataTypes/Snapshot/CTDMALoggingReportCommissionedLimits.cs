using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The limits the segment and its field devices were commissioned with.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTDMALoggingReportCommissionedLimits
	{
		public CTDMALoggingReportCommissionedLimitsSegment Segment = new CTDMALoggingReportCommissionedLimitsSegment();

		[XmlElement("Fielddevice")]
		public CTCommissionedLimitsFielddevice[] Fielddevice = new CTCommissionedLimitsFielddevice[0];
	}
}
