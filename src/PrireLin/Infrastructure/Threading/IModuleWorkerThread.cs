namespace PrireLin.Infrastructure.Threading
{
    /// <summary>
    /// An additional interface, which can used for calling the source object to abort the WorkerThread.
    /// Necessary, because only the Application has extendet access rights to the Threads infrastructure.
    /// </summary>
    public interface IModuleWorkerThread
    {

        /// <summary>
        /// Aborts the worker thread.
        /// </summary>
        void AbortWorkerThread();
    }
}
