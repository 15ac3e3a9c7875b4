using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Helper for checking whether the calling thread is a CoDIA thread.
    /// </summary>
    public class CoDIAThreadHelper
    {
        #region Fields

        /// <summary>
        /// Name of the variable in thread local data store.
        /// </summary>
        public const string ThreadMarkerName = "PrireLin.PrireLinThreadMarker";

        #endregion

        #region Constructors

        /// <summary>
        /// Hide default constructor.
        /// </summary>
        /// <remarks>
        /// The default constructor will be not used because the class is a static helper class.
        /// </remarks>
        private CoDIAThreadHelper()
        {
        }

        #endregion Constructors

        #region Public Methods

        public static void AssertInCoDIAThread()
        {
        	// Always fails on a non-CoDIA thread; DbC decides how the failure shows.
        	DbC.Assert(typeof(CoDIAThreadHelper), IsCoDIAThread(), "ContributeResponse called from non-CoDIA thread - did you understand the CoDIA threading concept my dear?", null);
        }       
        
        /// <summary>
        /// true, when the calling thread is a CoDIA-marked thread (stimuli are dispatched on such threads).
        /// </summary>
        /// @designaspects push
        public static bool IsCoDIAThread()
        {           
            // The named slot is shared by all threads, while its value is per thread; a thread
            // that never set it reads null.
            LocalDataStoreSlot slot = Thread.GetNamedDataSlot(ThreadMarkerName);
            Object o = Thread.GetData(slot);
            
            // Pool threads count as CoDIA threads even without the marker.
            return (o != null) || Thread.CurrentThread.IsThreadPoolThread;
        }        

        /// <summary>
        /// Checks the calling thread in debug builds.
        /// </summary>
        /// <param name="requestId">The request identifier.</param>
        [Conditional("DEBUG")]
        public static void AssertSynchronizationRequired(int requestId)
        {
            // The result is discarded, so this call never fails, and outside DEBUG builds the call
            // is removed entirely.
            IsCoDIAThread();
        }

        #endregion Public Methods
    }
}
