using System;
using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>
	/// A relay output report: the commissioning settings worked out for an HD2-DM-A.RO, kept in the
	/// snapshot store's relay output container under its Id (a GUID string).
	/// </summary>
	[Serializable]
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public class ROReport
	{
		public ROReportSystemData SystemData;

		public ROReportSegmentData SegmentData;

		[XmlAttribute]
		public string Id;

		/// <summary>When the report was made (ISO 8601, UTC).</summary>
		[XmlAttribute]
		public string Date;

		[XmlAttribute]
		public uint ReportRevision;

		[XmlAttribute]
		public STEDeviceType DeviceType;

		[XmlAttribute]
		public string SerialNumber;

		[XmlAttribute]
		public string SoftwareRevision;

		[XmlAttribute]
		public string DtmRevision;
	}
}
