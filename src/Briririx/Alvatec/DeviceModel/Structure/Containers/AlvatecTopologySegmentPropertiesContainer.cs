using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.DataTypes.ALVATECTopology;

using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;


namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Contains all dynamic properties of the Modbus topology Segment.
    /// </summary>
    public class AlvatecTopologySegmentPropertiesContainer
        : DataObjectContainerBase, IAlvatecTopologyProperties
    {
        #region Properties

        /// <summary>
        /// Gets or sets the Segment Tag in Modbus topology.
        /// </summary>
        [ConstantLabel("Alvatec.Strings", "Topology.SegmentTag.Label",
            "0dcf0dd5-91a2-4b8c-975d-1db8c4a13171",
            "Tag",
            "Session Parameter")]
        [ConstantHelp("Alvatec.Strings", "Topology.SegmentTag.Help",
            "57e6e91f-217f-494f-b94f-8c35cc25a54f",
            "Tag",
            "Session Parameter")]
        [ConstantErrorHelp("Alvatec.Strings", "Topology.SegmentTag.ErrorHelp",
            "eadbaf1d-2e2e-4402-a190-3e1b0f50e4c3",
            "The length of Segment tag is limited to 32 characters.  Valid characters are A-Z, a-z, 0-9, _, -, (, ), $. Further the Segment tag must be unique within this ADM.",
            "Segment tag error help")]
        [Constraint(typeof(TagConstraint),
            "^.Topology.Tree", "^.Topology.SelectedItem")]
        [Dependency(typeof(ApplicableIfSelectedItemIsSegment),
            "^.Topology.SelectedItem")]
        [DAWritable]
        public StringDataObject Tag;

        /// <summary>
        /// Gets or sets the Segment Channel No in Modbus topology.
        /// </summary>
        [ConstantLabel("Alvatec.Strings", "Topology.SegmentChannelNo.Label",
            "468618b1-7179-4a1c-938c-8273e1f539fc",
            "Channel No",
            "Session Parameter")]
        [ConstantHelp("Alvatec.Strings", "Topology.SegmentChannelNo.Help",
            "c5fee382-835d-47a9-9a3d-8ddcd16810fa",
            "Channel No",
            "Session Parameter")]
        [ConstantU8Min(1)]
        [ConstantU8Max(4)]
        [Constraint(typeof(MinMaxConstraint))]
        [Dependency(typeof(ApplicableIfSelectedItemIsSegment),
            "^.Topology.SelectedItem")]
        [ConstantU8Default(1)]
        public U8DataObject Channel;

        #endregion

        #region IAlvatecTopologyProperties Member

        /// <summary>
        /// Stores the updated Segment values in the data tree.
        /// </summary>
        /// <param name="te">Segment tree element.</param>
        public void Store(TopologyElement te)
        {
            // Store writes straight into the tree element, so only a segment is accepted; passing
            // an ALVATEC or another element fails the contract before any field is touched.
            DbC.Require(this,
                te is TESegment,
                "Invalid TopologyElement type.");

            // The contract above guarantees the cast succeeds, so seg is never null here.
            TESegment seg = te as TESegment;
            seg.Tag = this.Tag.Value;
            // The session-modified state is kept beside each value so that Restore can bring back
            // both the value and whether the user changed it in this session.
            seg.TagFlags =
                seg.StoreSessionModifiedFlag(
                this.Tag.IsSessionModified);
            // Channel is limited to 1 through 4 by the min/max attributes, with 1 as the default,
            // so only values in that range reach the segment.
            seg.Channel = this.Channel.Value;
            seg.ChannelFlags =
                seg.StoreSessionModifiedFlag(
                this.Channel.IsSessionModified);
        }

        /// <summary>
        /// Displays the current Segment state.
        /// </summary>
        /// <param name="te">Segment tree element.</param>
        public void Restore(TopologyElement te)
        {
            // Restore needs a segment for the same reason as Store; the two methods must stay
            // symmetric field by field.
            DbC.Require(this,
                te is TESegment,
                "Invalid TopologyElement type.");

            TESegment seg = te as TESegment;
            // Fields are read back in the same order Store writes them, each value followed by its
            // own flag, so Tag and Channel each keep their own modified state.
            this.Tag.Value = seg.Tag;
            this.Tag.IsSessionModified =
                seg.RestoreSessionModifiedFlag(
                seg.TagFlags);
            this.Channel.Value = seg.Channel;
            this.Channel.IsSessionModified =
                seg.RestoreSessionModifiedFlag(
                seg.ChannelFlags);
        }

        #endregion
    }
}
