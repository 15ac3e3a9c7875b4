using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A field device of the segment: its bus address, value series, the limits its values were
	/// rated by and its oscilloscope records.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTFieldDevice
	{
		[XmlElement("NumericValue")]
		public List<CTNumericValues> NumericValue = new List<CTNumericValues>();

		[XmlElement("QualityValue")]
		public List<CTQualityValues> QualityValue = new List<CTQualityValues>();

		[XmlArrayItem("QualifiedVar")]
		public List<CTQualifiedVar> Quality;

		/// <summary>The whole oscilloscope record, as its XML text.</summary>
		public string OsciRecord;

		public string OsciRecordStart;

		public string OsciRecordEnd;

		[XmlAnyElement]
		public XmlElement[] Any;

		[XmlAttribute]
		public byte Address;

		[XmlAttribute]
		public OsciRecordState OsciRecordState;

		[XmlAttribute]
		public string Tag;

		[XmlAttribute]
		public string DeviceID;

		[XmlAttribute]
		public byte DeviceRev;

		[XmlAttribute]
		public bool Configured;

		[XmlAttribute]
		public bool Unstable;

		[XmlAttribute]
		public bool Missing;

		[XmlAttribute]
		public bool IsLAS;

		[XmlAttribute]
		public bool CouplerErrorApplicable;

		[XmlAttribute]
		public STEPolarity D_NODE_POLARITY;

		[XmlAttribute]
		public uint D_NODE_LIVE_LIST_APPEARANCES;

		[XmlAttribute]
		public uint D_NODE_FF_TOKEN_MISSES;

		[XmlAttribute]
		public uint D_NODE_FF_PT_FRAMES_BM_HIS_ACT;

		[XmlAttribute]
		public uint D_NODE_FF_PT_FRAMES_BM_HIS_LAST;

		[XmlAttribute]
		public uint D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT;

		[XmlAttribute]
		public uint D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST;

		/// <summary>The device's overall rating, where the report set one.</summary>
		[XmlAttribute]
		public STEQuality TotalQuality;

		[XmlIgnore]
		public bool TotalQualitySpecified;

		/// <summary>The device sits on a spur (its coupler's errors are rated).</summary>
		[XmlAttribute]
		public bool IsSpurNode;

		/// <summary>The coupler alarms and warnings, where the report set them (else counted from the samples).</summary>
		[XmlAttribute]
		public int CouplerAlarms;

		[XmlIgnore]
		public bool CouplerAlarmsSpecified;

		[XmlAttribute]
		public int CouplerWarnings;

		[XmlIgnore]
		public bool CouplerWarningsSpecified;

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr;
	}
}
