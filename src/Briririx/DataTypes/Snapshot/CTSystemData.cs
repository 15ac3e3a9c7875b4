using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The measured (D_) and alarm (A_) values of the device, each a named series of samples.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTSystemData
	{
		public STEBoardType D_BOARD_TYPE_enum;

		[XmlIgnore]
		public bool D_BOARD_TYPE_enumSpecified;

		[XmlElement("NumericValue")]
		public List<CTNumericValues> NumericValue = new List<CTNumericValues>();

		[XmlElement("QualityValue")]
		public List<CTQualityValues> QualityValue = new List<CTQualityValues>();

		[XmlAttribute]
		public BoardTypeEnumList.BoardTypeEnum D_BOARD_TYPE;

		[XmlAttribute]
		public BoardRedEnumList.BoardRedEnum D_BOARD_RED;

		[XmlAttribute]
		public FieldbusTypeEnum D_FIELDBUS_TYPE;

		[XmlAttribute]
		public uint D_LAST_TIME_SYNC;

		[XmlAttribute]
		public ushort D_ST_REV;

		/// <summary>The FDH-1's battery charge, percent.</summary>
		[XmlAttribute]
		public byte D_PWR_BAT_PERCENTAGE;

		/// <summary>The system's overall rating, where the report set one.</summary>
		[XmlAttribute]
		public STEQuality TotalQuality;

		[XmlIgnore]
		public bool TotalQualitySpecified;

		[XmlAnyElement]
		public XmlElement[] Any;
	}
}
