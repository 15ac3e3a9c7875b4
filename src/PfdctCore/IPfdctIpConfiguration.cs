/*
 * Read-only IP configuration view. DHCP, address, subnet mask and default gateway each come paired
 * with an Act-suffixed counterpart. It also carries the address source, Acd settings with the last
 * conflict address, and the capability flags that apply.
 */
using LORVINOR.FT.Net;

namespace PfdctCore {
    public interface IPfdctIpConfiguration
    {
        PfdctIpConfigCapabilities IpConfigCapabilities { get; }

        PfdctIpAddressSource AddressSource { get; }

        bool Dhcp { get; }
        bool DhcpAct { get; }

        IPAddress Address { get; }
        IPAddress AddressAct { get; }

        IPAddress SubnetMask { get; }
        IPAddress SubnetMaskAct { get; }

        IPAddress DefaultGateway { get; }
        IPAddress DefaultGatewayAct { get; }


        bool AcdEnabled { get; }

        PfdctAcdState AcdState { get; }
        IPAddress AcdLastConflict { get; }

    }

    /// <summary>
    /// States for AcdState, numbered 0 to 10 (0x0A). Each carries an EnumEntryLabel key, and a key
    /// need not echo its member name: WaitAddress uses WaitingForAddress.
    /// </summary>
    public enum PfdctAcdState
    {
        [EnumEntryLabel("Pfdct.Values.Acd.State.Unknown")]
        Unknown=0x00,

        [EnumEntryLabel("Pfdct.Values.Acd.State.Disabled")]
        Disabled=0x01,
        [EnumEntryLabel("Pfdct.Values.Acd.State.Enabled")]
        Enabled=0x02,

        [EnumEntryLabel("Pfdct.Values.Acd.State.WaitingForAddress")]
        WaitAddress=0x03,
        [EnumEntryLabel("Pfdct.Values.Acd.State.Probing")]
        Probing=0x04,
        [EnumEntryLabel("Pfdct.Values.Acd.State.Announcing")]
        Announcing=0x05,
        [EnumEntryLabel("Pfdct.Values.Acd.State.Ongoing")]
        Ongoing=0x06,
        [EnumEntryLabel("Pfdct.Values.Acd.State.Defending")]
        Defending=0x07,
        [EnumEntryLabel("Pfdct.Values.Acd.State.Conflicted")]
        Conflicted=0x08,

        [EnumEntryLabel("Pfdct.Values.Acd.State.SemiActiveProbe")]
        SemiActiveProbe = 0x09,
        [EnumEntryLabel("Pfdct.Values.Acd.State.Retreat")]
        Retreat = 0x0A,
    }

}
