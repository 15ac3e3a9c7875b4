namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The kind of module a snapshot report was taken from.
	/// </summary>
	public enum STEFieldbusModuleType
	{
		DMA,
		Modem,
		IRDMI_P5G,
		DTMM_P3M,
		H1,
		FF,
		H1_S7600,
		ZenraFenStandard
	}
}
