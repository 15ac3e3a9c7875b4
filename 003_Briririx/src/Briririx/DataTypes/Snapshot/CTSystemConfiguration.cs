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

		[XmlAnyElement]
		public XmlElement[] Any;
	}
}
