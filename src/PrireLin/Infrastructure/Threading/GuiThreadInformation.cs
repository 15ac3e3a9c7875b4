/*
 * Records in one static field which managed thread is the GUI thread, and lets code ask whether it
 * is running on it. RegisterGuiThread must run on that thread before GuiThreadId is read.
 * CurrentThreadIsGuiThread only compares IDs against the stored value, which stays -1 until
 * registration.
 */
using System.Threading;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace PrireLin.Infrastructure.Threading
{
    /// <summary>
    /// This class contains supporting methods for distribution of execution to the GUI thread.
    /// </summary>
    public class GuiThreadInformation
    {
        public static void RegisterGuiThread()
        {
            RegisterGuiThread(false);
        }
        public static void RegisterGuiThread(bool allowGuiThreadIdChange)
        {
            int threadId = Thread.CurrentThread.ManagedThreadId;
            
            // -1 means nothing is registered yet, so the first call always sets the ID.
            if(_guiThreadId == -1)
            {
                _guiThreadId = threadId;
            }
            else if(allowGuiThreadIdChange)
            {
                if(_guiThreadId != threadId)
                {
                    Log.Warn(
                        typeof(GuiThreadInformation), 
                        "New GUI thread ID! " +
                        "Changed from " + _guiThreadId + 
                        " to " + threadId);
                }
                _guiThreadId = threadId;
            }
            else
            {
                // Without it, a repeated call is expected from the same thread; a call from
                // another thread fails the assertion and leaves the ID unchanged.
                DbC.Assert(typeof(GuiThreadInformation), 
                    _guiThreadId == threadId, 
                    "Multiple RegisterGuiThread() calls: " + 
                    "Previously registered GUI thread is different");
            }

            Thread current = Thread.CurrentThread;
            
            // Names an unnamed thread, for example "GuiThread-7" for ID 7; a thread that already
            // has a name keeps it.
            if (current.Name == null)
                current.Name = "GuiThread-" + _guiThreadId;

            
        }

        public static bool CurrentThreadIsGuiThread
        {
            get
            {
                return
                    (Thread.CurrentThread.ManagedThreadId == _guiThreadId);
            }
        }

        public static int GuiThreadId
        {
			get 
            {
                DbC.Require(typeof(GuiThreadInformation),
                    _guiThreadId != -1,
                    "You need to register the GUI thread before using this function");
                return _guiThreadId;
            }
        }

        private static int _guiThreadId = -1;
    }
}
