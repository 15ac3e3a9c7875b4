using System.Xml.Serialization;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>The signal level range (mV) the relay output's DIP switches set.</summary>
	[XmlType(Namespace = RelayOutputContainer.XmlNamespace)]
	public enum STELimitSignalLevel
	{
		From600To1100,
		From500To1200,
		From400To1300,
		From300To1400
	}
}
