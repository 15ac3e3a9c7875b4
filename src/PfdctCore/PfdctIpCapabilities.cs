/*
 * Flag enums for IP-level and address configuration capabilities, plus the address source enum,
 * whose entries carry EnumEntryLabel keys.
 */
using System;


namespace PfdctCore
{
    /// <summary>
    /// Bits for name server, hostname, default domain and NTP server support. For example,
    /// DnsSupported | DnsWritable is 0x0003.
    /// </summary>
    [Flags]
    public enum PfdctIpCapabilities
    {
        None = 0x0000,

        DnsSupported = 0x0001,
        DnsWritable = 0x0002,

        HostnameSupported = 0x0004,
        HostnameWritable = 0x0008,

        DEFAULT_IP_DOMAIN = 0x0010,
        NTP_SERVER = 0x0020,
    }

    /// <summary>
    /// Bits for manual, DHCP, Bootp, gateway and Acd configuration. For example, AcdSupported |
    /// AcdWritable is 0x0030.
    /// </summary>
    [Flags]
    public enum PfdctIpConfigCapabilities
    {
        None = 0x0000,

        ManualIpConfigSupported = 0x0001,
        ManualIpConfigWritableInAuto = 0x0002,

        DhcpSupported = 0x0004,
        DhcpWritable = 0x0008,

        AcdSupported = 0x0010,
        AcdWritable = 0x0020,

        Bootp = 0x0040,
        DefaultGateway = 0x0080,
    }

    /// <summary>
    /// Plain numbered values from 0 to 11 (0x0B), not flags. Manual, Dhcp and AutoIp each have a
    /// Pending and a Stable entry.
    /// </summary>
    public enum PfdctIpAddressSource
    {
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.Unknown")]
        Unknown = 0x00,

        [EnumEntryLabel("Pfdct.Values.IpConfigSource.NoIP")]
        NoIP = 0x01,
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.ManualPending")]
        ManualPending = 0x02,
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.ManualStable")]
        ManualStable = 0x03,
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.DhcpPending")]
        DhcpPending = 0x04,
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.DhcpStable")]
        DhcpStable = 0x05,

        [EnumEntryLabel("Pfdct.Values.IpConfigSource.AutoIpPending")]
        AutoIpPending = 0x06,

        [EnumEntryLabel("Pfdct.Values.IpConfigSource.AutoIpStable")]
        AutoIpStable = 0x07,

        [EnumEntryLabel("Pfdct.Values.IpConfigSource.Hardware")]
        Hardware = 0x08,
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.Bootp")]
        Bootp = 0x09,
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.Rarp")]
        Rarp = 0x0A,
        [EnumEntryLabel("Pfdct.Values.IpConfigSource.Default")]
        Default = 0x0B,
    }

}
