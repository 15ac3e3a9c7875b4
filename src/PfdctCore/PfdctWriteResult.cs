/*
 * Outcome of a device write, passed to PfdctDeviceWriteCompletedCallback.
 */
namespace PfdctCore {
    public enum PfdctWriteResult
    {
        NoChanges,
        Successful,
        SuccessfulLostConnection,
        Failed
    }

}
