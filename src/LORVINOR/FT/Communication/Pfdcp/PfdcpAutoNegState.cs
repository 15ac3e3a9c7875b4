namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Auto-negotiation state of an interface as a device reports it.
	/// </summary>
	public enum PfdcpAutoNegState
	{
		PASSIVE = 1,
		ACTIVE__NOT_IMPLEMENTED = 2,
		BROKEN_LINK__NOT_IMPLEMENTED = 3,
		LINK_OK = 4,
		PARALLEL_DETECTION_FAULT__NOT_IMPLEMENTED = 5,
		SEND_CODE__NOT_IMPLEMENTED = 6,
		TIMEOUT = 7,
		Enabled = 8
	}
}
