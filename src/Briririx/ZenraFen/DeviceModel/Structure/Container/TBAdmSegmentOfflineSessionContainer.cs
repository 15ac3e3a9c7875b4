/*
 * Session-only variant of the offline segment container that adds a localized segment name and a
 * segment checker, and starts that checker on the container's topology once decoration has run.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using Adm.DeviceModel.Container.DmaSegment;
    using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
    using PrireLin.Frameworks.DataObjects;

    [SessionOnlyContainer]
    public class TBAdmSegmentOfflineSessionContainer : TBAdmSegmentOfflineContainer
    {
        [Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies.BlockNameDependency(
             "H1_TAG",
             "Segment",
             "Briririx.ZenraFen.DeviceModel.Strings",
             "TBAdm.Segment.SegmentName.Format",
             "6429dd9d-ded9-4f97-a421-b4cd22ff5600",
             "Segment {1} ({0})",
             "Format specifier for the Segment Name")]
        [NoConstraints]
        public LocalizedStringDataObject SegmentName;

        public SegmentCheckerSessionContainer SegmentChecker;

        #region Overrided Methods

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(
                           name,
                           forceInternal,
                           initializationFinished,
                           isSession);

            // Runs after base.Decorate, so the checker is activated only once the base decoration
            // is done; the cast throws InvalidCastException if Topology does not implement
            // ISegmentTopology.
            this.SegmentChecker.Activate((ISegmentTopology)this.Topology);
        }
        #endregion
    }
}
