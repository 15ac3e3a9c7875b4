using System;
using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>The system settings a relay output report records.</summary>
	[Serializable]
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public class ROReportSystemData
	{
		[XmlAttribute]
		public STEFieldbusType D_FIELDBUS_TYPE;

		[XmlAttribute]
		public STERedundancyType D_BOARD_RED;
	}
}
