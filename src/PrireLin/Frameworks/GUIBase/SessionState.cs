using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The state of the GUI's session with the dataset; the low four bits tell of changes not yet
    /// applied, 0x0FF0 of a session busy (the GUIs' busy/mode masks), 0xF000 of states that keep the
    /// GUI from showing data (errors, licence, locks), 0xF0000 of the session's data being there for the GUI.
    /// </summary>
    [Flags]
    public enum SessionState
    {
        None = 0,

        /// <summary>Values were written that are not yet applied (committed).</summary>
        Modified = 1,

        OwnSessionModified = Modified,

        OwnSessionModifiedUncommitted = 0x2,

        OwnSessionCommitted = 0x4,

        Reverted = 0x8,

        OwnSessionExists = 0x10,

        SessionRunning = 0x20,

        SessionFrozen = 0x40,

        Busy = 0x80,

        /// <summary>The GUI's session is online with its port's data (offline data too); the device's connection is ConnectionState.</summary>
        Online = 0x400000,

        OfflineProcessing = 0x200,

        NewDeviceDownload = 0x400,

        /// <summary>The session's data has reached the GUI (its communication state first).</summary>
        ParameterGroupLocalSet = 0x800000,

        /// <summary>The dataset is being worked on offline (processing, new device download).</summary>
        MaskOffline = OfflineProcessing | NewDeviceDownload,

        Errors = 0x1000,

        NoLicense = 0x2000,

        InvalidLicense = 0x4000,

        DiagnosisLocked = 0x8000,

        DataErrorMask = Errors | NoLicense | InvalidLicense | DiagnosisLocked,

        /// <summary>The GUI is initialized and connected to the device model.</summary>
        Initialized = 0x10000,

        /// <summary>The GUI's data access (reads, subscriptions) has started.</summary>
        DataAccessStarted = 0x20000,

        DataForGUI = Initialized | DataAccessStarted,

        /// <summary>The GUI only shows the data (no changes).</summary>
        MaskView = 0x100000,

        /// <summary>A value of the session was checked and found questionable (a warning, not an error).</summary>
        Warnings = 0x200000
    }
}
