/*
 * Defines the session-only snapshot-explorer tree. It holds only a one-element segment array and
 * exposes it to the base through Segment_.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Infrastructure;

namespace Briririx.Dmam.DeviceModel
{
    [SessionOnlyContainerAttribute()]
     public class SnapshotExplorerSession : Briririx.Adm.DeviceModel.SnapshotExplorerSessionBase

    {
        /// <summary>
        /// The array attribute gives one segment, the same size used in every session tree shown.
        /// </summary>
        [DataObjectContainerArrayAttribute(1)]
        public Briririx.Adm.DeviceModel.SnapshotExplorer.SnapshotExplorerSegmentContainer[] Segment;
        
        /// <summary>
        /// This is the only override here, since this session has no UIMode_ or ComPort to expose.
        /// </summary>
        public override Briririx.Adm.DeviceModel.SnapshotExplorer.SnapshotExplorerSegmentContainer[] Segment_ { get { return Segment; } }

	}
}
