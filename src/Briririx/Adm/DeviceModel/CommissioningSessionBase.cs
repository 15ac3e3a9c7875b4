using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Session-only data container representing all the needed data for device comissioning.
    /// </summary>
    [SessionOnlyContainerAttribute()]
    public class CommissioningSessionBase : SnapshotSessionBase
    {
        /// <summary>
        /// State information for device comissioning.
        /// </summary>
        public Container.Commissioning.CommissioningContainer Commissioning;

        /// <summary>
        /// Activates container: called, after container is copied into current session.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            // Commissioning sessions always ignore the snapshot baseline, and this is set after
            // the base activation so it is not reset by it.
            Snapshot.IgnoreBaseline = true;
        }
    }
}
