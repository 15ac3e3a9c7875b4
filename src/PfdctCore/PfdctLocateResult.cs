/*
 * Outcome passed to a PfdctDeviceLocateCallback: Successful or Failed.
 */
namespace PfdctCore {
    public enum PfdctLocateResult
    {
        Successful,
        Failed
    }

}
