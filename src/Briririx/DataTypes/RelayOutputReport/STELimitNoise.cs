using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>The noise limit the relay output's DIP switches set.</summary>
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public enum STELimitNoise
	{
		To50mV,
		To100mV,
		To150mV,
		To200mV
	}
}
