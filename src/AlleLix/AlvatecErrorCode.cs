namespace AlleLix
{
    /// <summary>Enumeration that defines a set of known alvatec error codes.
    /// </summary>
    /// <remarks>These error codes are transmitted as part of a modbus error repsonse</remarks>
    public enum AlvatecErrorCode
    {
        Success                 = 0x0000,       // OK
        /// <summary>
        /// The value 0xFFFF is also what GetAlvatecError returns for any code that has no name here.
        /// </summary>
        Invalid                 = 0xFFFF,       // Error on ALVATEC-Interface, alvatec address error(mostly port tag)

        /// <summary>
        /// Values from 0x0100 upward are above the Modbus range of 0..255, which keeps them apart
        /// from Modbus codes.
        /// </summary>
        Device                  = 0x0100,       // Device error
        Port                    = 0x0101,       // Serial port error
        AlvatecSvr                  = 0x0102,       // Error in alvatec server application
        AlvatecSystem               = 0x0103,       // Error in a system component
        AlvatecCommService          = 0x0104,       // Error in alvatec communication service
        AlvatecServerProxy          = 0x0105        // Error in alvatec server proxy
    }
}
