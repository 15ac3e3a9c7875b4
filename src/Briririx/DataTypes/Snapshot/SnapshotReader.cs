using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// Reads a snapshot document (a DMALoggingRoot) by XPath: the first snapshot report in it, its
	/// device, system, segment and field devices. Also turns snapshot documents into objects and
	/// back.
	/// </summary>
	public class SnapshotReader
	{
		private readonly XmlNamespaceManager _namespaceManager;
		private readonly XPathNavigator _snapshot;
		private readonly XPathNavigator _system;
		private readonly XPathNavigator _segment;
		private readonly string _xmlDmaLoggingRoot;
		private CTDMALoggingReport _dmaLoggingReport;

		/// <summary>
		/// Reads the first snapshot of the document, on its own or in a collection. Throws
		/// XmlException for text that is no XML and fails DbC for a document with no snapshot.
		/// </summary>
		public SnapshotReader(string xmlDmaLoggingRoot)
		{
			DbC.RequireParameterNotNull(this, xmlDmaLoggingRoot);
			XPathNavigator root = new XPathDocument(new StringReader(xmlDmaLoggingRoot)).CreateNavigator();
			_namespaceManager = new XmlNamespaceManager(root.NameTable);
			_namespaceManager.AddNamespace("pf", DMALoggingRoot.XmlNamespace);
			_snapshot = root.SelectSingleNode("/pf:DMALoggingRoot/pf:Snapshot | /pf:DMALoggingRoot/pf:SnapshotCollection/pf:Snapshot", _namespaceManager);
			DbC.Assert(this, _snapshot != null, "No Snapshot found");
			_system = _snapshot.SelectSingleNode("pf:SystemData", _namespaceManager);
			_segment = _snapshot.SelectSingleNode("pf:SegmentData", _namespaceManager);
			_xmlDmaLoggingRoot = xmlDmaLoggingRoot;
		}

		/// <summary>
		/// The snapshot read (the first of a collection) as report object, deserialized once; a
		/// change made to it is what Serialize(DmaLoggingReport) then writes.
		/// </summary>
		public CTDMALoggingReport DmaLoggingReport
		{
			get
			{
				if (_dmaLoggingReport == null)
				{
					object item = Deserialize(_xmlDmaLoggingRoot).Item;
					DMALoggingRootSnapshotCollection collection = item as DMALoggingRootSnapshotCollection;
					_dmaLoggingReport = collection != null ? collection.Snapshot[0] : (CTDMALoggingReport)item;
				}
				return _dmaLoggingReport;
			}
		}

		#region Report

		public Guid Id
		{
			get { return new Guid(GetText(_snapshot, "@Id")); }
		}

		/// <summary>Start of the snapshot in local time; MinValue where the report has none.</summary>
		public DateTime StartTime
		{
			get
			{
				string startTime = GetText(_snapshot, "@StartTime");
				return startTime.Length == 0 ? DateTime.MinValue : ConvertToLocalTime(startTime);
			}
		}

		/// <summary>The start in local time as text (year first).</summary>
		public string Time
		{
			get { return StartTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
		}

		public string Description
		{
			get { return GetText(_snapshot, "pf:Description"); }
		}

		/// <summary>The number of samples each value series holds.</summary>
		public int SampleCount
		{
			get
			{
				string sampleCount = GetText(_snapshot, "@SampleCount");
				return sampleCount.Length == 0 ? 0 : XmlConvert.ToInt32(sampleCount);
			}
		}

		public string DtmRevision
		{
			get { return GetText(_snapshot, "pf:Device/@DTMRevision"); }
		}

		public SnapshotReaderDevice Device
		{
			get { return new SnapshotReaderDevice(GetText(_snapshot, "pf:Device/@ModuleType"), GetText(_snapshot, "pf:Device/@SerialNumber"), GetText(_snapshot, "pf:Device/@SWRevision")); }
		}

		public SnapshotReaderSystemInfo ActualSystemInfo
		{
			get { return new SnapshotReaderSystemInfo(GetText(_snapshot, "pf:SystemConfiguration/pf:C_FIELDBUS_TYPE")); }
		}

		public SnapshotReaderSegment Segment
		{
			get { return new SnapshotReaderSegment(this, _segment); }
		}

		#endregion

		#region Values by XPath

		/// <summary>
		/// The XPath, relative to the system, the segment or a field device, of the given sample of
		/// the named value series; "/@Value" or "/@timestamp" appended gives its value or time.
		/// </summary>
		public string GetSingleValidNumericExpr(int sample, string name)
		{
			return string.Format(CultureInfo.InvariantCulture, "pf:NumericValue[@Name='{0}']/pf:Value[{1}]", name, sample + 1);
		}

		/// <summary>The text the XPath finds below the system data, or "".</summary>
		public string GetSystemTextValue(string xpath)
		{
			return GetText(_system, xpath);
		}

		/// <summary>The text the XPath finds below the segment, or "".</summary>
		public string GetSegmentTextValue(string xpath)
		{
			return GetText(_segment, xpath);
		}

		/// <summary>Goes through the segment's field devices, in the report's order.</summary>
		public XPathNodeIterator GetFDIterator()
		{
			return SelectFieldDevices();
		}

		/// <summary>The number of field devices GetFDIterator goes through.</summary>
		public int GetNumberOfAlvaTec
		{
			get { return GetFDIterator().Count; }
		}

		/// <summary>The text the XPath finds below the iterator's current field device, or "".</summary>
		public string GetFDTextValue(XPathNodeIterator fieldDevice, string xpath)
		{
			return GetText(fieldDevice.Current, xpath);
		}

		internal XPathNodeIterator SelectFieldDevices()
		{
			return _snapshot.Select("pf:SegmentData/pf:Nodes/pf:Fielddevice", _namespaceManager);
		}

		/// <summary>The texts of all nodes the XPath finds below the snapshot.</summary>
		internal XPathNodeIterator Select(string xpath)
		{
			return _snapshot.Select(xpath, _namespaceManager);
		}

		internal string GetText(XPathNavigator node, string xpath)
		{
			if (node == null)
				return string.Empty;
			XPathNavigator found = node.SelectSingleNode(xpath, _namespaceManager);
			return found == null ? string.Empty : found.Value;
		}

		#endregion

		#region Conversion

		/// <summary>A snapshot document as objects.</summary>
		public static DMALoggingRoot Deserialize(string xmlDmaLoggingRoot)
		{
			XmlSerializer serializer = PrecompiledXmlSerializer.CreateSerializer(typeof(DMALoggingRoot));
			using (StringReader reader = new StringReader(xmlDmaLoggingRoot))
			{
				return (DMALoggingRoot)serializer.Deserialize(reader);
			}
		}

		/// <summary>The document as XML text.</summary>
		public static string Serialize(DMALoggingRoot root)
		{
			XmlSerializer serializer = PrecompiledXmlSerializer.CreateSerializer(typeof(DMALoggingRoot));
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				serializer.Serialize(writer, root);
				return writer.ToString();
			}
		}

		/// <summary>A document holding just this report, as XML text.</summary>
		public static string Serialize(CTDMALoggingReport report)
		{
			DMALoggingRoot root = new DMALoggingRoot();
			root.Item = report;
			return Serialize(root);
		}

		/// <summary>The text a snapshot document holds for the enumeration value.</summary>
		public static string GetEnumSerializationName(Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			XmlEnumAttribute[] names = (XmlEnumAttribute[])field.GetCustomAttributes(typeof(XmlEnumAttribute), false);
			return names.Length > 0 ? names[0].Name : value.ToString();
		}

		/// <summary>A snapshot's time (ISO 8601) in local time.</summary>
		public static DateTime ConvertToLocalTime(string isoDate)
		{
			return XmlConvert.ToDateTime(isoDate, XmlDateTimeSerializationMode.Local);
		}

		/// <summary>A time as a snapshot keeps it (ISO 8601, UTC).</summary>
		public static string ConvertToIsoDateString(DateTime time)
		{
			return XmlConvert.ToString(time, XmlDateTimeSerializationMode.Utc);
		}

		#endregion
	}
}
