using System;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Log capabilities of a device ("LogCapabilities").
	/// </summary>
	[Flags]
	public enum PfdcpLogCapabilities : uint
	{
		None = 0x0000,
		LogCanBeCleared = 0x0001,
		/// <summary>A log can be sent to an IPv4 address and UDP port.</summary>
		LogExportToIPv4 = 0x0002,
		DOWNLOAD_OVER_HTTP = 0x0004,
		QUERY_LOG_HAS_CHANGED = 0x0008
	}
}
