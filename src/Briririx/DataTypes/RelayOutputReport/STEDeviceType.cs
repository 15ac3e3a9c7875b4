using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>The kind of ADM a relay output report was made for.</summary>
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public enum STEDeviceType
	{
		STATIONARY,
		MOBILE
	}
}
