/*
 * Combinable flag bits for general device capabilities, each with an EnumEntryLabel key. The bits
 * run from 0x0001 to 0x4000, with None as 0.
 */
using System;


namespace PfdctCore {
    [Flags]
    public enum PfdctGenericCapabilities
    {
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.None")]
        None = 0x0000,

        /// <summary>
        /// Keys do not always echo member names. TagWritable uses TagChangeable, ResetSupported
        /// uses ResetToDefaultsSupported, WebIFSupported uses WebInterface, RemoteProxy uses
        /// RemoteSubnetProxy, and SecureWebIFSupported uses SecureWebInterface.
        /// </summary>
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.TagChangeable")]
        TagWritable = 0x0001,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.LocateSupported")]
        LocateSupported = 0x0002,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.RebootSupported")]
        RebootSupported = 0x0004,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.ResetToDefaultsSupported")]
        ResetSupported = 0x0008,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.WebInterface")]
        WebIFSupported = 0x0010,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.RemoteSubnetProxy")]
        RemoteProxy = 0x0020,

        [EnumEntryLabel("Pfdct.Values.Caps.Generic.AnnounceSupported")]
        AnnounceSupported = 0x0040,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.SecureWebInterface")]
        SecureWebIFSupported = 0x0080,

        // Mapped from the PFDCP device capabilities of the same names.
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.FIMRWARE_UPDATE")]
        FIMRWARE_UPDATE = 0x0100,
        /// <summary>
        /// Bits add up when combined: LOGFILE_DOWNLOAD | TAGGING_WITHOUT_RESTART is 0x4200.
        /// </summary>
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.LOGFILE_DOWNLOAD")]
        LOGFILE_DOWNLOAD = 0x0200,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.PERSISTENT_LOGIN")]
        PERSISTENT_LOGIN = 0x0400,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.PERSISTENT_LOGIN_WPASSWD")]
        PERSISTENT_LOGIN_WPASSWD = 0x0800,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.RECONNECT_AFTER_CONFIG_CHANGE")]
        RECONNECT_AFTER_CONFIG_CHANGE = 0x1000,
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.SERIAL_ONLY")]
        SERIAL_ONLY = 0x2000,
        /// <summary>
        /// With 0x4000 as the highest bit, every combination of the defined flags fits within
        /// 0x7FFF.
        /// </summary>
        [EnumEntryLabel("Pfdct.Values.Caps.Generic.TAGGING_WITHOUT_RESTART")]
        TAGGING_WITHOUT_RESTART = 0x4000,
    }

}
