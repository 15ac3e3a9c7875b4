using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>The fieldbus of a relay output report's segments.</summary>
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public enum STEFieldbusType
	{
		FOUNDATION_FIELDBUS,
		PROFIBUS_PA
	}
}
