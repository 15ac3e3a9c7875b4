/*
 * Extends the snapshot segment with a node tag selection whose visible choices depend on the
 * fieldbus type. A private dependency rule takes "^.System.C_FIELDBUS_TYPE" as its only argument.
 * On each calculation it restricts the visible items of NodeTagSelection to one of two index sets.
 */
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
    [SessionOnlyContainer]
    public class Fdh1SnapshotSegment : SnapshotSegmentBase
    {

        [DAWritable(FreezeSessionBeforeWrite = false), NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.NodeTagSelection.Label", "e454986a-b8c3-4a5a-9d19-021580074cbb", "Shown Node Tag", "Device Model Parameter")]
        [Dependency(typeof(NodeTagSelectionVisibilityRuleBase), new string[] { "^.System.C_FIELDBUS_TYPE" })]
        public GenericEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum> NodeTagSelection;


        /// <summary>
        /// The dependency rule attached to NodeTagSelection. Its only source argument is the
        /// fieldbus type object named in the Dependency attribute.
        /// </summary>
        private class NodeTagSelectionVisibilityRuleBase : ExtendedListeningDependencyBase
        {
            /// <summary>
            /// These checks guarantee the casts in Calculate, which use "as" and then dereference,
            /// never yield null.
            /// </summary>
            public override void PerformDbCChecks()
            {
                // The attribute passes exactly one path, so exactly one argument is expected.
                DbC.Require(this, this.Arguments.Length == 1, "NodeTagSelectionVisibilityRuleBase requires one argument");
                DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>, "Source data objects shall be of type GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>");
                DbC.Require(this, DataObject is GenericEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum>, "Destination data object shall be of type GenericEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum>");
            }
            public override void Calculate(object sender)
            {
                FieldbusTypeEnum fieldbusType = (Arguments[0] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>).Value;
                GenericEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum> data = DataObject as GenericEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum>;

                int[] visibleItems;

                // Example: with fieldbus type PA, items 0, 1 and 2 are visible. With any other
                // type, item 1 is hidden and only 0 and 2 remain.
                if (fieldbusType == FieldbusTypeEnum.PA)
                {
                    visibleItems = new[] { 0, 1, 2 };
                }
                else
                {
                    visibleItems = new[] { 0, 2 };
                }

                // The item indices refer to positions in NodeTagSelectionEnum.
                data.SetVisibleItems(visibleItems, typeof(NodeTagSelectionEnumList.NodeTagSelectionEnum));
                // This line is cleared so that recalculating visibility does not leave the session
                // flagged as modified.
                data.IsSessionModified = false;
            }
        }
    }
}
