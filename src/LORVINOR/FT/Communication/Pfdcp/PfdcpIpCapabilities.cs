using System;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Device-wide IP capabilities ("IpCapabilities"). Upper-case names as in PfdcpGenericCapabilities.
	/// </summary>
	[Flags]
	public enum PfdcpIpCapabilities : uint
	{
		/// <summary>Active name servers and default domain can be read.</summary>
		GlobalIPv4DomainConfigObservable = 0x0001,
		/// <summary>Name servers and default domain can be written.</summary>
		GlobalIPv4DomainConfigurable = 0x0002,
		HostnameObservable = 0x0004,
		HostnameConfigurable = 0x0008,
		DefaultDomainNameConfigurable = 0x0010,
		ApplyChangesRequiresReboot = 0x0020,
		ApplyChangesRequiresConfigure = 0x0040,
		DEFAULT_IP_DOMAIN = 0x0080,
		NTP_SERVER = 0x0100,
		NAME_SERVER = GlobalIPv4DomainConfigObservable,
		HOSTNAME = HostnameObservable
	}
}
