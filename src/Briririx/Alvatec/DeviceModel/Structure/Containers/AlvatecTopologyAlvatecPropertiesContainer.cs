using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.DataTypes.ALVATECTopology;

using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;


namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Contains all dynamic properties of the Modbus topology ALVATEC.
    /// </summary>
    public class AlvatecTopologyAlvatecPropertiesContainer
        : DataObjectContainerBase, IAlvatecTopologyProperties
    {
        #region Properties

        /// <summary>
        /// Gets or sets the ALVATEC Tag in Modbus topology.
        /// </summary>
        [ConstantLabel("Alvatec.Strings", "Topology.AlvatecTag.Label", "1d704d03-909d-40fd-8ca9-b4f181e8ca4f",
            "Tag",
            "Session Parameter")]
        [ConstantHelp("Alvatec.Strings", "Topology.AlvatecTag.Help",
            "08bb6c26-a67d-4b0f-881e-6bed2741c5a1",
            "Tag",
            "Session Parameter")]
        [ConstantErrorHelp("Alvatec.Strings", "Topology.AlvatecTag.ErrorHelp",
            "36768c14-c641-4678-bb92-e2b1270184e2",
            "The length of ALVATEC tag is limited to 32 characters.  Valid characters are A-Z, a-z, 0-9, _, -, (, ), $.",
            "Alvatec tag error help")]
        [Constraint(typeof(TagConstraint),
            "^.Topology.Tree", "^.Topology.SelectedItem")]
        [Dependency(typeof(ApplicableIfSelectedItemIsAlvatec),
            "^.Topology.SelectedItem")]
        [DAWritable]
        public StringDataObject Tag;
        
        #endregion

        #region IAlvatecTopologyProperties Member

        /// <summary>
        /// Stores the updated ALVATEC values in the data tree.
        /// </summary>
        /// <param name="te">ALVATEC tree element.</param>
        public void Store(TopologyElement te)
        {
            // Only an ALVATEC element is accepted; a segment passed here fails the contract.
            DbC.Require(this,
                te is TEAlvatec,
                "Invalid TopologyElement type.");

            TEAlvatec alvatec = te as TEAlvatec;
            // The tag and its session-modified flag are stored together so Restore can recover
            // both.
            alvatec.Tag = this.Tag.Value;
            alvatec.TagFlags =
                alvatec.StoreSessionModifiedFlag(
                this.Tag.IsSessionModified);
        }

        /// <summary>
        /// Displays the current ALVATEC state.
        /// </summary>
        /// <param name="te">ALVATEC tree element.</param>
        public void Restore(TopologyElement te)
        {
            // Restore is the mirror of Store and accepts the same element type.
            DbC.Require(this,
                te is TEAlvatec,
                "Invalid TopologyElement type.");

            TEAlvatec alvatec = te as TEAlvatec;
            // The flag is decoded by the element itself, so the encoding stays private to the tree
            // element.
            this.Tag.Value = alvatec.Tag;
            this.Tag.IsSessionModified =
                alvatec.RestoreSessionModifiedFlag(
                alvatec.TagFlags);
        }

        #endregion
    }
}
