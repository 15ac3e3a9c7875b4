/*
 * Describes one Ethernet port as read-only data: capability flags, whether the port is up and
 * linked, configured and in-effect speed and duplex, the auto-negotiation setting and state, and
 * the port's IP configurations. The PfdctAutoNegState enum gives each negotiation state a fixed
 * code and a resource-key label for display.
 */
using LORVINOR.FT.Net;

namespace PfdctCore {
    /// <summary>
    /// One Ethernet port with configured values and values in effect (Act).
    /// </summary>
    public interface IPfdctEthernetInterface
    {
        /// <summary>
        /// These PfdctEthernetCapabilities bit flags tell which of the values below the port
        /// supports and which can be written.
        /// </summary>
        PfdctEthernetCapabilities EthernetCapabilities { get; }

        bool InterfaceUp { get; }
        /// <summary>
        /// Null when the link state is not known.
        /// </summary>
        bool? LinkUp { get; }

        string Description { get; }
        MacAddress MacAddress { get; }

        uint Speed { get; }
        /// <summary>
        /// This is an array, so a port can list several supported speeds, while Speed holds a
        /// single configured value.
        /// </summary>
        uint[] SpeedsSupported { get; }

        uint SpeedAct { get; }
        /// <summary>
        /// FullDuplex is the configured duplex and FullDuplexAct the one in effect, so the two can
        /// differ.
        /// </summary>
        bool FullDuplex { get; }
        bool FullDuplexAct { get; }

        bool AutoNegEnabled { get; }
        PfdctAutoNegState AutoNegState { get; }


        /// <summary>
        /// This is an array, so one port can carry several IP configurations, each with its own
        /// configured and in-effect addresses.
        /// </summary>
        IPfdctIpConfiguration[] IpConfigurations { get; }

	}

    /// <summary>
    /// Numeric values are fixed codes, so they should not be renumbered.
    /// </summary>
    public enum PfdctAutoNegState
    {
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.Unknown")]
        Unknown=0x00,

        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.Disabled")]
        Disabled=0x01,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.Enabled")]
        Enabled=0x02,

        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.WaitingForLink")]
        WaitLink=0x03,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.InProgress")]
        InProgress=0x04,

        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.Successful")]
        Success=0x05,
        /// <summary>
        /// Negotiation failed but a speed was still settled.
        /// </summary>
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.FailedButSpeed")]
        FailedButSpeed=0x06,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.Failed")]
        Failed=0x07,

        /// <summary>
        /// The entries from here on keep the same label-key pattern as the ones above, with the
        /// entry name as the final key part.
        /// </summary>
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.PASSIVE")]
        PASSIVE = 0x08,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.ACTIVE__NOT_IMPLEMENTED")]
        ACTIVE__NOT_IMPLEMENTED = 0x09,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.BROKEN_LINK__NOT_IMPLEMENTED")]
        BROKEN_LINK__NOT_IMPLEMENTED = 0x0A,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.PARALLEL_DETECTION_FAULT__NOT_IMPLEMENTED")]
        PARALLEL_DETECTION_FAULT__NOT_IMPLEMENTED = 0x0B,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.SEND_CODE__NOT_IMPLEMENTED")]
        SEND_CODE__NOT_IMPLEMENTED = 0x0C,
        [EnumEntryLabel("Pfdct.Values.AutoNegotiation.State.TIMEOUT")]
        TIMEOUT = 0x0D,
    }

}
