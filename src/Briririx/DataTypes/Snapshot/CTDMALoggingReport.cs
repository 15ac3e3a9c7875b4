using System.Xml;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// One snapshot report: its identity and time, the system (configuration and measured data),
	/// the segment with its field devices, the quality limits the values were rated by, the
	/// topology and the commissioned limits. Content the model does not name is kept as it was read,
	/// so that a report survives a conversion unchanged.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTDMALoggingReport
	{
		public string Description;

		public CTDevice Device;

		public TopologyInformation TopologyInfo;

		public CTSystemConfiguration SystemConfiguration;

		public CTSystemData SystemData;

		public CTSegment SegmentData;

		public CTQuality Quality;

		public CTDMALoggingReportCommissionedLimits CommissionedLimits;

		/// <summary>The field devices' extreme jitter, noise and signal levels, with the devices that had them.</summary>
		public CTPeakValue Peak_D_NODE_JITTER_LEVEL;

		public CTPeakValue Peak_D_NODE_NOISE_LEVEL;

		public CTPeakValue Peak_D_NODE_SIGNAL_LEVEL;

		[XmlElement("ExpertDiagnosis")]
		public ExpertDiagnosis[] ExpertDiagnosis;

		[XmlAnyElement]
		public XmlElement[] Any;

		/// <summary>The report's GUID.</summary>
		[XmlAttribute]
		public string Id;

		[XmlAttribute]
		public uint Revision;

		/// <summary>Start of the first sample, ISO 8601 in UTC.</summary>
		[XmlAttribute]
		public string StartTime;

		[XmlAttribute]
		public int SampleCount;

		[XmlAttribute]
		public bool IsBaselineReport;

		[XmlAttribute]
		public bool IsCommissioningRun;

		/// <summary>The overall rating, once the report was analysed.</summary>
		[XmlAttribute]
		public STEQuality ReportResult;

		[XmlIgnore]
		public bool ReportResultSpecified;

		/// <summary>End of the last sample, ISO 8601 in UTC.</summary>
		[XmlAttribute]
		public string EndTime;

		/// <summary>The description of the baseline the report was rated against.</summary>
		[XmlAttribute]
		public string BaselineComment;

		/// <summary>When that baseline was taken, ISO 8601 in UTC.</summary>
		[XmlAttribute]
		public string BaselineDateTime;

		/// <summary>The overall rating of that baseline.</summary>
		[XmlAttribute]
		public STEQuality BaselineResult;

		[XmlIgnore]
		public bool BaselineResultSpecified;

		/// <summary>The rating of the expert system's findings.</summary>
		[XmlAttribute]
		public STEQuality ExpertDiagnosisResult;

		[XmlIgnore]
		public bool ExpertDiagnosisResultSpecified;

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr;
	}
}
