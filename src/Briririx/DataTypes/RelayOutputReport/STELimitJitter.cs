using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>The jitter limit the relay output's DIP switches set.</summary>
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public enum STELimitJitter
	{
		To1600ns,
		To2400ns,
		To3200ns,
		To4000ns
	}
}
