/*
 * Declares four U16 coupler frame counters for a node: total, good, warning and alarm frames. Each
 * is a virtual device parameter marked IsNotApplicable. Its applicability depends on the
 * SimpleCoupler capability and on the IsListEntryValid and IsListEntryInRefList flags, such as
 * those DmaNodeUnconfigured declares.
 */
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel
{
    public class DmaNodeOnline_COUPLER :
        DataObjectContainerBase
    {
        /// <summary>
        /// All four fields share this attribute set, listed in a different order each time, so a
        /// change to the applicability rule has to be repeated on each field.
        /// </summary>
        [NoConstraints]
        [NodeItemApplicable(AdmCapabilities.SimpleCoupler, "^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        [IsNotApplicable]
        [VirtualDeviceParameter]
        public U16DataObject NODE_COUPLER_FRAMES;

        [VirtualDeviceParameter]
        [IsNotApplicable]
        [NoConstraints]
        [NodeItemApplicable(AdmCapabilities.SimpleCoupler, "^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        public U16DataObject NODE_COUPLER_FRAMES_GOOD;

        [VirtualDeviceParameter]
        [NodeItemApplicable(AdmCapabilities.SimpleCoupler, "^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        [IsNotApplicable]
        [NoConstraints]
        public U16DataObject NODE_COUPLER_FRAMES_WARNING;

        [VirtualDeviceParameter]
        [NoConstraints]
        [NodeItemApplicable(AdmCapabilities.SimpleCoupler, "^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        [IsNotApplicable]
        public U16DataObject NODE_COUPLER_FRAMES_ALARM;
    }
}
