using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Shared.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC topology constraint (071) on the topology data object, as the device model's
    /// topology container attaches it: a tree with an element whose property breaks its rule is
    /// not valid.
    /// </summary>
    public class TopologyConstraintTests
    {
        private class TopologyContainer : DataObjectContainerBase
        {
            [Constraint(typeof(AlvatecTopologyConstraint))]
            public AlvatecTopologyObject Tree;
        }

        private class PortSession : DataObjectContainerBase
        {
            public global::Briririx.Alvatec.DeviceModel.Structure.Containers.AlvatecTopologySessionContainer Topology;
            public global::Briririx.Alvatec.DeviceModel.Structure.Containers.AlvatecTopologyPortPropertiesContainer PortProperties;
        }

        /// <summary>
        /// The port properties (as the offline session holds them) of a selected serial port: the
        /// port type Invalid chosen breaks the address type's constraint.
        /// </summary>
        [Fact]
        public void AnInvalidPortTypeChosenForThePortIsNotValid()
        {
            PortSession session = new PortSession();
            session.Decorate(string.Empty, false, null, true);
            TEAlvatec alvatec = new TEAlvatec();
            alvatec.AddPort(new TEPort(new PortAddress("COM4"), "P-NORTH"));
            session.Topology.Tree.Value = alvatec;
            session.Topology.SelectedItem.Value = new TopologyContext(TopologyContext.ContextType.Port, 0).ToString();
            session.PortProperties.AddressType.Value = (int)PortAddress.EnumPortType.Invalid;
            Assert.False(session.PortProperties.AddressType.AreConstraintsSatisfied);
        }

        [Fact]
        public void TwoAdmsWithOneAddressOnAPortMakeTheTopologyInvalid()
        {
            TopologyContainer container = new TopologyContainer();
            container.Decorate(string.Empty, false, null, false);

            TEAlvatec alvatec = new TEAlvatec();
            TEPort port = new TEPort(new PortAddress("COM4"), "P-NORTH");
            alvatec.AddPort(port);
            TEAdm first = new TEAdm(port);
            port.AddAdm(first);
            TEAdm second = new TEAdm(port);
            port.AddAdm(second);
            Assert.Equal(new byte[] { 1, 2 }, new[] { first.Address, second.Address });
            Assert.Equal("ADM 2", second.Tag);

            second.Address = 1;
            second.UpdateConstraintsFlags();
            container.Tree.Value = alvatec;
            Assert.False(container.Tree.AreConstraintsSatisfied);

            TEAlvatec mended = container.Tree.Value;
            TEAdm moved = mended.Ports[0].ADMs[1];
            moved.Address = 3;
            moved.UpdateConstraintsFlags();
            container.Tree.Value = mended;
            Assert.True(container.Tree.AreConstraintsSatisfied);
        }
    }
}
