using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The segment of a snapshot: its number and tag, its value series and its field devices.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTSegment
	{
		[XmlElement("NumericValue")]
		public List<CTNumericValues> NumericValue = new List<CTNumericValues>();

		[XmlElement("QualityValue")]
		public List<CTQualityValues> QualityValue = new List<CTQualityValues>();

		[XmlArrayItem("Fielddevice")]
		public List<CTFieldDevice> Nodes = new List<CTFieldDevice>();

		public CTBooleanValues D_H1_COMMUNICATION_ACTIVE;

		public CTBooleanValues D_H1_TRUNKALARM;

		public CTSegmentStatistics Statistics;

		[XmlAnyElement]
		public XmlElement[] Any;

		/// <summary>Segment number, one-based.</summary>
		[XmlAttribute]
		public string Nr;

		[XmlAttribute]
		public string TAG;

		/// <summary>The segment's UUID.</summary>
		[XmlAttribute]
		public string Id;

		[XmlAttribute]
		public bool C_H1_ENABLE;

		[XmlAttribute]
		public bool C_H1_PROFIBUS_ADDRESS_FILTER;

		[XmlAttribute]
		public int C_H1_MODULE_TYPE_A;

		[XmlAttribute]
		public int C_H1_MODULE_TYPE_B;

		[XmlAttribute]
		public int D_H1_MODULE_TYPE_A;

		[XmlAttribute]
		public int D_H1_MODULE_TYPE_B;

		/// <summary>Segment number, one-based, as a relay output report records it.</summary>
		[XmlAttribute]
		public uint Number
		{
			get { return _number; }
			set { _number = value; NumberSpecified = true; }
		}

		[XmlIgnore]
		public bool NumberSpecified;

		private uint _number;

		/// <summary>The segment's tag, as a relay output report records it.</summary>
		[XmlAttribute]
		public string Tag;

		/// <summary>The segment's overall rating (an FDH-1's own rating of its segment).</summary>
		[XmlAttribute]
		public STEQuality TotalQuality;

		[XmlIgnore]
		public bool TotalQualitySpecified;

		/// <summary>Which of the device's segment alarms were switched on: coupler errors, missing and unknown nodes.</summary>
		[XmlAttribute]
		public bool COUPLER_DETECTION_MR_ENABLED;

		[XmlAttribute]
		public bool COUPLER_DETECTION_OOS_ENABLED;

		[XmlAttribute]
		public bool LL_NODE_MISSING_ENABLED;

		[XmlAttribute]
		public bool LL_NODE_UNKNOWN_ENABLED;

		/// <summary>The field devices with coupler alarms/warnings and their ratings, where the report set them.</summary>
		[XmlAttribute]
		public uint NodeCouplerAlarms;

		[XmlIgnore]
		public bool NodeCouplerAlarmsSpecified;

		[XmlAttribute]
		public STEQuality NodeCouplerAlarmsQuality;

		[XmlIgnore]
		public bool NodeCouplerAlarmsQualitySpecified;

		[XmlAttribute]
		public uint NodeCouplerWarnings;

		[XmlIgnore]
		public bool NodeCouplerWarningsSpecified;

		[XmlAttribute]
		public STEQuality NodeCouplerWarningsQuality;

		[XmlIgnore]
		public bool NodeCouplerWarningsQualitySpecified;

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr;
	}
}
