/*
 * Holds the loaded persistent bytes, an error flag and the current persistency state, whose setter
 * logs every change and applies a hold rule. While the state is PersistentCached, an incoming
 * value does not overwrite it directly. A Transient is remembered in a second field, and a later
 * Persistent resolves to Transient or Persistent depending on what was remembered; any other value
 * leaves both fields as they were.
 */
#region Using Directives


using BrinoLin.Infrastructure.Logging;

#endregion

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
    /// <summary>
    /// This class is a container for the loaded persistent data and represents the current state of the persistency.
    /// </summary>
    public sealed class HostPersistencyContainer
    {
        #region Members

        /// <summary>
        /// Raw bytes as last assigned; the container neither copies nor interprets them.
        /// </summary>
        private byte[] _CachedData;
        private PersistencyState _PersistencyState;
        /// <summary>
        /// Mirror of the state that can differ from it only while the state is PersistentCached,
        /// where it records a Transient arriving in that phase.
        /// </summary>
        private PersistencyState _CachedPersistencyState;

        private bool _HasPersistencyErrors;

        #endregion Members

        #region Constructor

        /// <summary>
        /// This constructor creates a new instance of the <see cref="HostPersistencyContainer"/> class.
        /// </summary>
        public HostPersistencyContainer()
        {
            // Goes through the setter, so the initial state is logged like any later change.
            PersistencyState = PersistencyState.Transient;
        }
        #endregion Constructor

        #region Getters and Setters
        #region CachedData
        public byte[] CachedData
        {
            get
            {
                return _CachedData;
            }
            set
            {
                _CachedData = value;
            }
        }
        #endregion CachedData

        #region PersistencyState
        public PersistencyState PersistencyState
        {
            get
            {
                return _PersistencyState;
            }
            set
            {
                Log.Info(this, "Persistency state changed:");
                Log.Info(this, "Old: " + _PersistencyState);

                // Example: the state is PersistentCached and the cached value is Persistent.
                // Setting Transient leaves the state PersistentCached but sets the cached value to
                // Transient; setting Persistent afterwards yields Transient, so a change made
                // during the cached phase survives a later save.
                if (_PersistencyState == PersistencyState.PersistentCached)
                {
                    if (value == PersistencyState.Transient)
                        _CachedPersistencyState = value;
                    if (value == PersistencyState.Persistent)
                    {
                        if (_CachedPersistencyState == PersistencyState.Transient)
                            _PersistencyState = PersistencyState.Transient;
                        else
                            _PersistencyState = PersistencyState.Persistent;
                    }
                }
                else
                {
                    // Outside the cached phase both fields follow the value, which also clears any
                    // Transient remembered earlier.
                    _PersistencyState = value;
                    _CachedPersistencyState = value;
                }

                Log.Info(this, "New: " + _PersistencyState);
                Log.Info(this, "Cached: " + _CachedPersistencyState);
            }
        }
        #endregion PersistencyState

        #region HasPersistencyErrors
        public bool HasPersistencyErrors
        {
            get
            {
                return _HasPersistencyErrors;
            }
            set
            {
                _HasPersistencyErrors = value;
            }
        }
        #endregion HasPersistencyErrors
        #endregion Getters and Setters
    }
}
