/*
 * Builds a small data-object container whose third list is derived by a dependency from the other
 * two, fills the two source lists and checks which nodes the derived list keeps, in what order,
 * and which index each keeps.
 */
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The unconfigured nodes an ADM segment lists for commissioning (010's
    /// SessionUnconfiguredNodesShortListCreatorDependency): the nodes of the short list that the session
    /// has not configured and that are more than a configured address, with their index only where
    /// the device knows them as unconfigured.
    /// </summary>
    public class UnconfiguredNodesTests
    {
        /// <summary>
        /// The Dependency attribute names its two source fields by string, so those strings have to
        /// stay equal to the field names above.
        /// </summary>
        public class Nodes : DataObjectContainerBase
        {
            [NoConstraints]
            public GenericListDataObject<NodesShortListItem> NODES_SHORT_LIST;

            [NoConstraints]
            public GenericListDataObject<NodesShortListItem> ConfiguredNodesShortList;

            [NoConstraints]
            [Dependency(typeof(SessionUnconfiguredNodesShortListCreatorDependency), "NODES_SHORT_LIST", "ConfiguredNodesShortList")]
            public GenericListDataObject<NodesShortListItem> SessionUnconfiguredNodesShortList;
        }

        private static NodesShortListItem Node(byte address, NodeStatus.NodeStateEnum status, int index)
        {
            return new NodesShortListItem(address, new NodeStatus(status), index);
        }

        [Fact]
        public void NodesNotConfiguredInTheSessionAreListed()
        {
            Nodes nodes = new Nodes();
            nodes.Decorate(null, false, null, true);

            // Node 23 is configured in the session, so its row in the short list below is expected
            // to be left out.
            nodes.ConfiguredNodesShortList.Value = new[] { Node(23, NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet, 0) };
            // Expected from these four rows: 20 (only NodeActive) kept with index 3; 21 (only
            // ConfiguredNodeAddressSet) dropped; 22 (both flags) kept with index -1; 23 dropped as
            // session-configured.
            nodes.NODES_SHORT_LIST.Value = new[]
            {
                Node(20, NodeStatus.NodeStateEnum.NodeActive, 3),
                Node(21, NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet, 1),
                Node(22, NodeStatus.NodeStateEnum.NodeActive | NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet, 2),
                Node(23, NodeStatus.NodeStateEnum.NodeActive | NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet, 0)
            };

            // Nothing is assigned to this list: its value comes from the dependency, and the two
            // kept rows follow the short list's order.
            NodesShortListItem[] unconfigured = nodes.SessionUnconfiguredNodesShortList.Value;
            Assert.Equal(2, unconfigured.Length);
            Assert.Equal((byte)20, unconfigured[0].ADDRESS);
            Assert.Equal(3, unconfigured[0].INDEX);
            Assert.Equal((byte)22, unconfigured[1].ADDRESS);
            Assert.Equal(-1, unconfigured[1].INDEX);
        }
    }
}
