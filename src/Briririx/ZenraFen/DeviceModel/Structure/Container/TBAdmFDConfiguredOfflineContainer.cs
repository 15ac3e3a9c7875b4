/*
 * Extends the configured base container with one signal-level member, typed as its offline
 * container variant.
 */
using PrireLin.Frameworks.DataObjects;

using Briririx.ZenraFen.DeviceModel.Structure.Container.AdmNode;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
    /// <summary>
    /// SignalLevel, configured offline
    /// </summary>
    public class TBAdmFDConfiguredOfflineContainer : TBAdmFDConfiguredContainerBase {
        public DeviceSignalLevelOfflineContainer SIGNAL_LEVEL;
    }
}
