using System;


namespace PfdctCore {
    /// <summary>
    /// Combinable. WebInterface pairs with FwUpdateWebInterfaceUrl.
    /// </summary>
    [Flags]
    public enum PfdctFirmwareUpdateCapabilities
    {
        None = 0x0000,

        File = 0x0001,
        WebInterface = 0x0002,

        /// <summary>
        /// Image taken from a modular firmware file by its target id.
        /// </summary>
        PF = 0x0004,
        Fd2Update = 0x0008,
    }

}
