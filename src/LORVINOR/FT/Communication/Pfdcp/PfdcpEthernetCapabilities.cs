/*
 * Bits OR-ed together into one uint for one Ethernet interface. AUTONEG is not a bit of its own:
 * it equals AutoNegCanBeSet (0x0008), so testing either one tests the same bit.
 */
using System;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Capabilities of one Ethernet interface.
	/// </summary>
	[Flags]
	public enum PfdcpEthernetCapabilities : uint
	{
		SpeedReportable = 0x0001,
		SpeedConfigurable = 0x0002,
		AutoNegStatusSupported = 0x0004,
		AutoNegCanBeSet = 0x0008,
		ApplyChangesRequiresReboot = 0x0010,
		ApplySpeedOrDuplexChangesRequiresReboot = 0x0020,
		ApplyAutoNegChangesRequiresReboot = 0x0040,
		SpeedFull = 0x0080,
		DuplexFull = 0x0100,
		GIGABIT = 0x0200,
		UPLINK_LINK_TO_INTERFACE = 0x0400,
		UPLINK_INSPECTS_LOWER_LAYERS = 0x0800,
		SETS_MAC_ADDRESS = 0x1000,
		SEND_PAUSE_CONFIGURABLE = 0x2000,
		AUTONEG = AutoNegCanBeSet
	}
}
