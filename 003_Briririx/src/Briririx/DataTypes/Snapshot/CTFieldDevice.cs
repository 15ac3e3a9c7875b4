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

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr;
	}
}
