/*
 * Flag bits for Ethernet interface support. Each bit is a distinct power of two, so values
 * combine: GIGABIT | SETS_MAC_ADDRESS is 0x0240, and None is 0.
 */
using System;


namespace PfdctCore {
    [Flags]
    public enum PfdctEthernetCapabilities
    {
        None=0x0000,

        InterfaceCanBeTurnedOff=0x0001,

        EthernetParamsSupported=0x0002,
        EthernetParamsWriteable=0x0004,
        EthernetParamsWriteableWhileAutoNeg=0x0008,

        AutoNegotiationSupported=0x0010,
        AutoNegotiationWritable=0x0020,

        GIGABIT = 0x0040,
        UPLINK_LINK_TO_INTERFACE = 0x0080,
        UPLINK_INSPECTS_LOWER_LAYERS = 0x0100,
        SETS_MAC_ADDRESS = 0x0200,
        SEND_PAUSE_CONFIGURABLE = 0x0400,
    }

}
