/*
 * Composes a segment's offline alarm settings from three separate data object containers held as
 * public fields of one container subclass.
 */
#region Using Directives

using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.A_H1_LL_NODE_MISSING;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.A_H1_LL_NODE_UNKNOWN;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.A_H1_TRUNKALARM;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
#endregion

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    /// <summary>
    /// Groups the offline alarm settings of a segment: missing nodes, unknown nodes and trunk
    /// alarm.
    /// </summary>
    public class AlarmsOfflineContainer : DataObjectContainerBase
    {
        public DmaSegmentOffline_H1_LL_NODE_MISSING H1_LL_NODE_MISSING;
        public DmaSegmentOffline_H1_LL_NODE_UNKNOWN H1_LL_NODE_UNKNOWN;
        /// <summary>
        /// Unlike the node-missing and node-unknown blocks, this block's AlarmConfig is applicable
        /// and device-accessible only when the device reports trunk alarm support and the board is
        /// not configured as Dart or standalone.
        /// </summary>
        public DmaSegmentOffline_A_H1_TRUNKALARM A_H1_TRUNKALARM;
    }
}
