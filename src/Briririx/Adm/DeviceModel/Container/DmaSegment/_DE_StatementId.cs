namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	/// <summary>
	/// The client references the segment containers give their explicit requests to the device
	/// model communication (the answer carries it back).
	/// </summary>
	public enum _DE_StatementId : ushort
	{
		H1_ResetCmd = 1
	}
}
