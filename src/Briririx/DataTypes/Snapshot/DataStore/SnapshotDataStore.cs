using System;
using System.Xml;
using System.Xml.Serialization;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// A snapshot report to build or change by name: the system, the segment with its field
	/// devices, the quality limits, the topology and the commissioned limits. It works on the
	/// serializable report it holds, so SerializableReport always gives the current state.
	/// </summary>
	public class SnapshotDataStore
	{
		private readonly CTDMALoggingReport _report;

		/// <summary>An empty report.</summary>
		public SnapshotDataStore()
			: this(new CTDMALoggingReport())
		{
		}

		/// <summary>Works on the given report; sections it lacks are added empty.</summary>
		public SnapshotDataStore(CTDMALoggingReport report)
		{
			DbC.RequireParameterNotNull(this, report);
			_report = report;
			if (_report.SystemConfiguration == null)
				_report.SystemConfiguration = new CTSystemConfiguration();
			if (_report.SystemData == null)
				_report.SystemData = new CTSystemData();
			if (_report.SegmentData == null)
				_report.SegmentData = new CTSegment();
			if (_report.Quality == null)
				_report.Quality = new CTQuality();
			if (_report.CommissionedLimits == null)
				_report.CommissionedLimits = new CTDMALoggingReportCommissionedLimits();
			if (_report.Device == null)
				_report.Device = new CTDevice();
		}

		/// <summary>The report as it is serialized.</summary>
		public CTDMALoggingReport SerializableReport
		{
			get { return _report; }
		}

		public Guid Id
		{
			get { return string.IsNullOrEmpty(_report.Id) ? Guid.Empty : new Guid(_report.Id); }
			set { _report.Id = value.ToString(); }
		}

		public uint Revision
		{
			get { return _report.Revision; }
			set { _report.Revision = value; }
		}

		public bool IsBaselineReport
		{
			get { return _report.IsBaselineReport; }
			set { _report.IsBaselineReport = value; }
		}

		public bool IsCommissioningRun
		{
			get { return _report.IsCommissioningRun; }
			set { _report.IsCommissioningRun = value; }
		}

		public string Description
		{
			get { return _report.Description; }
			set { _report.Description = value; }
		}

		/// <summary>Start of the first sample (local time; DateTime.MinValue where none is set).</summary>
		public DateTime StartTime
		{
			get { return ToDateTime(_report.StartTime); }
			set { _report.StartTime = ToText(value); }
		}

		/// <summary>End of the last sample (local time; DateTime.MinValue where none is set).</summary>
		public DateTime EndTime
		{
			get { return ToDateTime(_report.EndTime); }
			set { _report.EndTime = ToText(value); }
		}

		public STEQuality ReportResult
		{
			get { return _report.ReportResult; }
			set { _report.ReportResult = value; _report.ReportResultSpecified = true; }
		}

		public string BaselineComment
		{
			get { return _report.BaselineComment; }
			set { _report.BaselineComment = value; }
		}

		public DateTime BaselineDateTime
		{
			get { return ToDateTime(_report.BaselineDateTime); }
			set { _report.BaselineDateTime = ToText(value); }
		}

		public STEQuality BaselineResult
		{
			get { return _report.BaselineResult; }
			set { _report.BaselineResult = value; _report.BaselineResultSpecified = true; }
		}

		public STEFieldbusModuleType ModuleType
		{
			get
			{
				foreach (STEFieldbusModuleType type in Enum.GetValues(typeof(STEFieldbusModuleType)))
				{
					if (ModuleTypeName(type) == _report.Device.ModuleType)
						return type;
				}
				throw new ArgumentException("Unknown module type: " + _report.Device.ModuleType);
			}
			set { _report.Device.ModuleType = ModuleTypeName(value); }
		}

		public string SerialNumber
		{
			get { return _report.Device.SerialNumber; }
			set { _report.Device.SerialNumber = value; }
		}

		public string SWRevision
		{
			get { return _report.Device.SWRevision; }
			set { _report.Device.SWRevision = value; }
		}

		public string DeviceName
		{
			get { return _report.Device.DeviceName; }
			set { _report.Device.DeviceName = value; }
		}

		public string DTMRevision
		{
			get { return _report.Device.DTMRevision; }
			set { _report.Device.DTMRevision = value; }
		}

		/// <summary>The revision of the snapshot protocol the device spoke and its capability flags.</summary>
		public void SetProtocolRevisionAndCapabilities(uint protocolRevision, ulong capabilities)
		{
			_report.Device.ProtocolRevision = protocolRevision;
			_report.Device.Capabilities = capabilities;
		}

		/// <summary>The device's capability flags (AdmCapabilities).</summary>
		public ulong Capabilities
		{
			get { return _report.Device.Capabilities; }
		}

		/// <summary>The number of samples (snapshot entries) the report holds.</summary>
		public int SampleCount
		{
			get { return _report.SampleCount; }
			set { _report.SampleCount = value; }
		}

		/// <summary>
		/// Whether the report may serve as a baseline: its result has neither warnings nor alarms.
		/// </summary>
		public bool IsBaselineCapable
		{
			get
			{
				STEQuality result = _report.ReportResultSpecified ? _report.ReportResult : STEQuality.None;
				return result == STEQuality.Good;
			}
		}

		public STEQuality ExpertDiagnosisResult
		{
			get { return _report.ExpertDiagnosisResult; }
			set { _report.ExpertDiagnosisResult = value; _report.ExpertDiagnosisResultSpecified = true; }
		}

		public ExpertDiagnosis[] ExpertDiagnosis
		{
			get { return _report.ExpertDiagnosis; }
			set { _report.ExpertDiagnosis = value; }
		}

		public SystemDataStore System
		{
			get { return new SystemDataStore(_report.SystemConfiguration, _report.SystemData); }
		}

		public SegmentDataStore Segment
		{
			get { return new SegmentDataStore(_report.SegmentData); }
		}

		public QualityDataStore Quality
		{
			get { return new QualityDataStore(_report.Quality); }
		}

		public TopologyInformation TopologyInfo
		{
			get { return _report.TopologyInfo; }
			set { _report.TopologyInfo = value; }
		}

		/// <summary>The field devices' peak jitter, noise and signal levels (DataStoreHelper.CheckPeak).</summary>
		public CTPeakValue Peak_D_NODE_JITTER_LEVEL
		{
			get { return _report.Peak_D_NODE_JITTER_LEVEL ?? (_report.Peak_D_NODE_JITTER_LEVEL = new CTPeakValue()); }
		}

		public CTPeakValue Peak_D_NODE_NOISE_LEVEL
		{
			get { return _report.Peak_D_NODE_NOISE_LEVEL ?? (_report.Peak_D_NODE_NOISE_LEVEL = new CTPeakValue()); }
		}

		public CTPeakValue Peak_D_NODE_SIGNAL_LEVEL
		{
			get { return _report.Peak_D_NODE_SIGNAL_LEVEL ?? (_report.Peak_D_NODE_SIGNAL_LEVEL = new CTPeakValue()); }
		}

		public CTDMALoggingReportCommissionedLimits CommissionedLimits
		{
			get { return _report.CommissionedLimits; }
		}

		/// <summary>
		/// Gives each field device the tag and device id the list holds for its address (the tags
		/// found or entered during commissioning); devices the list does not name keep theirs.
		/// </summary>
		public void ReplaceFieldDeviceInfo(FieldDeviceTagInfoList tagInfoList)
		{
			if (tagInfoList == null)
				return;
			foreach (FieldDeviceDataStore fieldDevice in Segment.Nodes.Fielddevice)
			{
				FieldDeviceTagInfo info = tagInfoList.GetTagInfo(fieldDevice.Address);
				if (info != null)
				{
					fieldDevice.Tag = info.Tag;
					fieldDevice.DeviceID = info.DeviceId;
				}
			}
		}

		/// <summary>The name of the module type in a report: its XmlEnum name, else its own.</summary>
		private static string ModuleTypeName(STEFieldbusModuleType type)
		{
			string name = type.ToString();
			object[] xmlEnum = typeof(STEFieldbusModuleType).GetField(name).GetCustomAttributes(typeof(XmlEnumAttribute), false);
			return xmlEnum.Length > 0 ? ((XmlEnumAttribute)xmlEnum[0]).Name : name;
		}

		private static DateTime ToDateTime(string isoDate)
		{
			return string.IsNullOrEmpty(isoDate) ? DateTime.MinValue : SnapshotReader.ConvertToLocalTime(isoDate);
		}

		private static string ToText(DateTime time)
		{
			return time == DateTime.MinValue ? null : XmlConvert.ToString(time, XmlDateTimeSerializationMode.Utc);
		}
	}
}
