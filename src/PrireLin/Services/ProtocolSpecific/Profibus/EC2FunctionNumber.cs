namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>
    /// Each error code is its request code with bit 0x80 set. For example, Read 0x5E | 0x80 =
    /// ReadError 0xDE, and Initiate 0x57 | 0x80 = InitiateError 0xD7.
    /// </summary>
    public enum EC2FunctionNumber : byte
    {
        Idle = 0x48,

        ResourceManagerResponse = 0x56,

        Initiate = 0x57,

        Abort = 0x58,

        /* Base + 46 = Read Var */
        Read = 0x5E,

        /* Base + 47 = Write Var */
        Write = 0x5F,

        InitiateError = 0xD7,

        /* Base + 174 = Read Response Error */
        ReadError = 0xDE,

        /* Base + 175 = Write Response Error */
        WriteError = 0xDF
    }
}
