namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The kind of module a snapshot was taken with (its Device's ModuleType). The schema's list is
	/// not in the repository: the names the device models use, in the order they use them;
	/// STEFieldbusModuleTypeDMA is the DMA under its schema-generated name.
	/// </summary>
	public enum STEFieldbusModuleType
	{
		DMA,
		STEFieldbusModuleTypeDMA = DMA,
		Modem,
		IRDMI_P5G,
		DTMM_P3M,
		H1,
		H1_S7600,
		FF,
		ZenraFenStandard
	}
}
