using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The state of the data a control shows, as its data object's flags tell it: initialized,
    /// updated (fine, modified in the session, or against its constraints), modified by the
    /// user, or refreshing. The image of each state marks the control (blank placeholders).
    /// </summary>
    public enum DataState
    {
        [EnumEntryImage("DataState.Initialized", 16, 16)]
        Initialized,
        [EnumEntryImage("DataState.UpdatedOk", 16, 16)]
        UpdatedOk,
        [EnumEntryImage("DataState.UpdatedError", 16, 16)]
        UpdatedError,
        [EnumEntryImage("DataState.UpdatedConstraintError", 16, 16)]
        UpdatedConstraintError,
        [EnumEntryImage("DataState.Modified", 16, 16)]
        Modified,
        /// <summary>Values are arriving: some of a control's data objects have been published, others not yet.</summary>
        [EnumEntryImage("DataState.Refreshing", 16, 16)]
        Refreshing,

        /// <summary>As UpdatedOk: the value arrived and is fine.</summary>
        Ok = UpdatedOk,

        /// <summary>As UpdatedError: the data object reports an error.</summary>
        BadState = UpdatedError,
    }
}
