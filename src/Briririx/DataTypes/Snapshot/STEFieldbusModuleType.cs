using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The kind of module a snapshot report was taken from. In a report it is named as the
	/// snapshot stores expect it (the ADM's "HD2-DM-A", its mobile form's "DM-AM").
	/// </summary>
	public enum STEFieldbusModuleType
	{
		[XmlEnum("HD2-DM-A")]
		DMA,
		[XmlEnum("DM-AM")]
		Modem,
		IRDMI_P5G,
		DTMM_P3M,
		H1,
		FF,
		H1_S7600,
		ZenraFenStandard
	}
}
