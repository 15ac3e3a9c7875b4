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

		private CTCommissionedLimitsFielddevice[] _fielddevice = new CTCommissionedLimitsFielddevice[0];

		/// <summary>
		/// None read back as none (the serializer sets no array where no element stands).
		/// </summary>
		[XmlElement("Fielddevice")]
		public CTCommissionedLimitsFielddevice[] Fielddevice
		{
			get { return _fielddevice; }
			set { _fielddevice = value ?? new CTCommissionedLimitsFielddevice[0]; }
		}
	}
}
