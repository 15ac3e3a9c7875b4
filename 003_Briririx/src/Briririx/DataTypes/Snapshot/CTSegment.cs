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

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr;
	}
}
