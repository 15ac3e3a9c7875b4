using System;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Capabilities of one IP configuration of an interface.
	/// </summary>
	[Flags]
	public enum PfdcpIpConfigCapabilities : uint
	{
		/// <summary>Address, netmask and gateway can be written.</summary>
		ConfigurableIPv4Params = 0x0001,
		ConfigurableDhcp = 0x0002,
		DhcpActual = 0x0004,
		AcdStateObservable = 0x0008,
		AcdConfigurable = 0x0010,
		ApplyChangesRequiresReboot = 0x0020,
		ApplyChangesRequiresConfigure = 0x0040,
		ApplyAcdChangesRequiresReboot = 0x0080,
		Bootp = 0x0100,
		IpGateway = 0x0200,
		IpAddr = ConfigurableIPv4Params,
		Dhcp = ConfigurableDhcp,
		AcdEnable = AcdConfigurable,
		AcdState = AcdStateObservable
	}
}
