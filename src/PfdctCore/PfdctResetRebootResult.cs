/*
 * Outcome passed to reset and reboot callbacks, including StateConflict.
 */
namespace PfdctCore {
    public enum PfdctResetRebootResult
    {
        Done,
        StateConflict,
        Failed
    }

}
