using System;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// PROFINET IO capabilities ("PnioCapabilities").
	/// </summary>
	[Flags]
	public enum PfdcpPnioCapabilities : uint
	{
		/// <summary>Manufacturer id, device id and local index are reported per instance.</summary>
		Basic = 0x0001,
		SingleInstanceFixed = 0x0002
	}
}
