using System.Xml;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The configured (C_) settings of the device at the time of the snapshot.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTSystemConfiguration
	{
		public FieldbusTypeEnum C_FIELDBUS_TYPE;

		public STEBoardType C_BOARD_TYPE_enum;

		[XmlIgnore]
		public bool C_BOARD_TYPE_enumSpecified;

		[XmlAttribute]
		public string TAG;

		[XmlAttribute]
		public uint C_ACTUAL_TIME;

		[XmlAttribute]
		public BoardTypeEnumList.BoardTypeEnum C_BOARD_TYPE;

		[XmlAttribute]
		public BoardRedEnumList.BoardRedEnum C_BOARD_RED;

		[XmlAttribute]
		public string C_TEMP_UNIT;

		[XmlAnyElement]
		public XmlElement[] Any;
	}
}
