/*
 * Holds one persisted topology tree object, Tree, and returns that same field through the
 * read-only TopologyTree property to anything that uses the container as an IAlvatecTopology.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Shared.DataObjects;
using Briririx.Shared.DataObjects.Attributes;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Holds the persisted network topology tree and exposes it through IAlvatecTopology.
    /// </summary>
    public class AlvatecTopologyContainer : DataObjectContainerBase, IAlvatecTopology
    {
        /// <summary>
        /// The tree can be written through data access and is persisted. A constraint checks it
        /// whenever its value changes, and a mirroring rule updates it from the TAG object reached
        /// by the "^.AlvatecDeviceInformation.TAG" path.
        /// </summary>
        [ConstantAlvatecTopologyDefault, DAWritable ]
        [Dependency(typeof(DataObjects.RulesAndDependencies.AlvatecTagMirroringRule_UpdateAlvatecTopologyObject), "^.AlvatecDeviceInformation.TAG")]
        [Constraint(typeof(DataObjects.RulesAndDependencies.AlvatecTopologyConstraint),Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.EnforceConstraintOnValueChanged) ]
        [Persistent]
        public AlvatecTopologyObject Tree;

        /// <summary>
        /// Returns the field itself and not a copy, so changes made through it show up in Tree.
        /// </summary>
        public AlvatecTopologyObject TopologyTree
        {
            get { return this.Tree; }
        }
    }
}
