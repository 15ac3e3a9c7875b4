using System.Threading;

namespace BrinoLin.Infrastructure.Logging
{
    /// <summary>
    /// The text that the log attaches once per thread as its "ThreadInfo" property.
    /// </summary>
    public static class ThreadLogInfo
    {
        /// <summary>
        /// Name, managed id and apartment of the calling thread, and whether it is a pool thread.
        /// </summary>
        public static string GetInfo()
        {
            Thread thread = Thread.CurrentThread;
            return string.Format("{0} (id {1}, {2}{3})",
                string.IsNullOrEmpty(thread.Name) ? "<unnamed>" : thread.Name,
                thread.ManagedThreadId,
                thread.GetApartmentState(),
                thread.IsThreadPoolThread ? ", pool" : string.Empty);
        }
    }
}
