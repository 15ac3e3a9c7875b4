namespace Briririx.Fdh1.Shared.Interfaces
{
    /// <summary>
    /// Interface for all user controls that do not implement IManagedDataComponent but need access to the host features provided by the IHostFormCallbacks interface.
    /// </summary>
    public interface IHostFormCallbacksClient
    {
        /// <summary>
        /// Called by the host to hand over its callbacks.
        /// </summary>
        void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks);
    }
}
