/*
 * Builds PFDCP key strings by plain concatenation: a prefix, then the index in decimal with no
 * padding or separator, then the name. Ethernet keys take a hardware interface index. IP keys take
 * an interface index and an IP configuration index. Log and Pnio keys take their own index. Serial
 * and ProductType are fixed strings with no index.
 */
namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Names of the PFDCP configuration keys. Indexed keys name the hardware interface
	/// ("HwIf0..."), its IP configuration ("...IpConf0..."), the log or the PROFINET instance.
	/// </summary>
	public static class PfdcpKeys
	{
		public const string Serial = "Serial";
		public const string ProductType = "ProductType";

		public static class Ethernet
		{
			private static string Key(uint hwIf, string name)
			{
				// E.g. Key(1, "LinkUp") gives "HwIf1LinkUp". Index 10 gives "HwIf10LinkUp", since
				// the number is not padded.
				return "HwIf" + hwIf + name;
			}

			/// <summary>
			/// Of the Ethernet keys, only this one defaults its interface to 0; every other
			/// Ethernet key must name its interface.
			/// </summary>
			public static string MacAddress(uint hwIf = 0) { return Key(hwIf, "MacAddr"); }
			public static string Capabilities(uint hwIf) { return Key(hwIf, "Capabilities"); }
			public static string Description(uint hwIf) { return Key(hwIf, "Description"); }
			public static string InterfaceUp(uint hwIf) { return Key(hwIf, "Up"); }
			public static string LinkUp(uint hwIf) { return Key(hwIf, "LinkUp"); }
			public static string Speed(uint hwIf) { return Key(hwIf, "Speed"); }
			public static string SpeedActual(uint hwIf) { return Key(hwIf, "SpeedAct"); }
			public static string SpeedsSupported(uint hwIf) { return Key(hwIf, "SpeedsSupported"); }
			public static string Duplex(uint hwIf) { return Key(hwIf, "FullDuplex"); }
			public static string DuplexActual(uint hwIf) { return Key(hwIf, "FullDuplexAct"); }
			public static string AutoNegEnabled(uint hwIf) { return Key(hwIf, "AutoNeg"); }
			public static string AutoNegStatus(uint hwIf) { return Key(hwIf, "AutoNegStatus"); }
		}

		public static class IP
		{
			private static string Key(uint hwIf, uint ipConf, string name)
			{
				// Example: Key(0, 2, "Ipv4Addr") gives "HwIf0IpConf2Ipv4Addr".
				return "HwIf" + hwIf + "IpConf" + ipConf + name;
			}

			/// <summary>
			/// Takes no configuration index and does not go through Key: ConfigCount(1) gives
			/// "HwIf1IpConfCount", which shares the "HwIf1IpConf" prefix with that interface's
			/// indexed keys.
			/// </summary>
			public static string ConfigCount(uint hwIf) { return "HwIf" + hwIf + "IpConfCount"; }
			/// <summary>
			/// Every IP key below defaults both indexes to 0, so ConfigCapabilities() gives
			/// "HwIf0IpConf0Capabilities".
			/// </summary>
			public static string ConfigCapabilities(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Capabilities"); }
			public static string AddrSource(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "AddrSource"); }
			public static string AddrIpv4(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Ipv4Addr"); }
			public static string AddrActIpv4(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Ipv4AddrAct"); }
			public static string NetmaskIpv4(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Ipv4Netmask"); }
			public static string NetmaskActIpv4(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Ipv4NetmaskAct"); }
			public static string GatewayIpv4(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Ipv4Gateway"); }
			public static string GatewayActIpv4(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Ipv4GatewayAct"); }
			public static string Dhcp(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "Dhcp"); }
			public static string DhcpAct(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "DhcpAct"); }
			public static string AcdEnabled(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "AcdEnabled"); }
			public static string AcdState(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "AcdState"); }
			public static string AcdLastConflictIpv4(uint hwIf = 0, uint ipConf = 0) { return Key(hwIf, ipConf, "AcdLastConflictIpv4"); }
		}

		public static class Log
		{
			/// <summary>
			/// Log keys have no default index: LogName(3) gives "Log3Name".
			/// </summary>
			public static string LogName(uint log) { return "Log" + log + "Name"; }
			public static string LogToIpv4(uint log) { return "Log" + log + "ToIpv4"; }
		}

		public static class Pnio
		{
			/// <summary>
			/// The instance defaults to 0, so DeviceId() gives "Pnio0DeviceId".
			/// </summary>
			public static string DeviceId(uint instance = 0) { return "Pnio" + instance + "DeviceId"; }
			public static string LocalIndex(uint instance = 0) { return "Pnio" + instance + "LocalIndex"; }
			public static string ManufacturerId(uint instance = 0) { return "Pnio" + instance + "ManufacturerId"; }
		}
	}
}
