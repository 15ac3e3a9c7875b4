namespace Briririx.Services.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// Local or a remote SOAP server.
    /// </summary>
    public enum enumAlvatecLocation
    {
        /// <summary>
        /// Local SOAP server.
        /// </summary>
        Local = 0,

        /// <summary>
        /// Remote SOAP server.
        /// </summary>
        Remote = 1
    }

    /// <summary>
    /// Fine tuning of the proxy.
    /// </summary>
    public enum enumSoapProxy
    {
        /// <summary>
        /// Do not use a proxy at all.
        /// </summary>
        NoProxy = 0,

        /// <summary>
        /// Use the default proxy.
        /// </summary>
        DefaultProxy = 1,

        /// <summary>
        /// Use a proxy which was set up by the user and is contained in the ini-file.
        /// </summary>
        ManualProxy = 2
    }
}
