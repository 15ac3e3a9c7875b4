/*
 * Bit flags naming the log operations a device offers, each with a resource-key label for display;
 * IPfdctDevice.DumpLog needs the DumpToIp flag.
 */
using System;


namespace PfdctCore {
    /// <summary>
    /// Combinable. DumpToIp is labelled as reading logs.
    /// </summary>
    [Flags]
    public enum PfdctLogCapabilities
    {
        [EnumEntryLabel("Pfdct.Values.Caps.Logs.None")]
        None = 0x0000,

        [EnumEntryLabel("Pfdct.Values.Caps.Logs.ClearLogs")]
        ClearLog = 0x0001,
        [EnumEntryLabel("Pfdct.Values.Caps.Logs.ReadLogs")]
        DumpToIp = 0x0002,

        [EnumEntryLabel("Pfdct.Values.Caps.Logs.DOWNLOAD")]
        DOWNLOAD = 0x0004,
        [EnumEntryLabel("Pfdct.Values.Caps.Logs.CHANGE_DETECTION")]
        CHANGE_DETECTION = 0x0008,
    }

}
