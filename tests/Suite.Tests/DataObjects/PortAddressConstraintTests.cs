/*
 * A container holds topology, port path and port type fields free of constraints, plus an Address
 * whose constraint reads those three by name. The test builds a topology with two gateway ports
 * and checks the address rule. A used address fails, an unused one passes, and a malformed one
 * fails. Under another port type the rule stops applying.
 */
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Shared.DataObjects;
using Briririx.Shared.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.DataObjects
{
    /// <summary>
    /// The shared port address rule (092) attached to a data object as a device model attaches it: the
    /// address of the selected port is checked against the ALVATEC topology.
    /// </summary>
    public class PortAddressConstraintTests
    {
        private class PortContainer : DataObjectContainerBase
        {
            [NoConstraints] public AlvatecTopologyObject Topology;
            [NoConstraints] public StringDataObject PortPath;
            [NoConstraints] public NonExtendableEnumerationDataObject PortType;

            /// <summary>
            /// The constraint's arguments are the names of sibling fields, so renaming one of them
            /// breaks the rule's lookup.
            /// </summary>
            [Constraint(typeof(PortAddressGatewayConstraint), "Topology", "PortPath", "PortType")]
            public StringDataObject Address;
        }

        [Fact]
        public void GatewayAddressMustBeAnUnusedIpAddress()
        {
            PortContainer ports = new PortContainer();
            ports.Decorate(string.Empty, false, null, false);

            TEAlvatec alvatec = new TEAlvatec();
            alvatec.AddPort(new TEPort(new PortAddress("192.168.0.10", PortAddress.EnumPortType.DiagnosticGateway)));
            alvatec.AddPort(new TEPort(new PortAddress("192.168.0.11", PortAddress.EnumPortType.DiagnosticGateway)));
            ports.Topology.Value = alvatec;
            // The port type is set before any address, so the gateway rule applies to every
            // address checked after it.
            ports.PortType.Value = (int)PortAddress.EnumPortType.DiagnosticGateway;
            ports.PortPath.Value = "ALVATEC/1";

            // This address is already held by a port in the topology, so it is refused.
            ports.Address.Value = "192.168.0.10";
            Assert.False(ports.Address.AreConstraintsSatisfied);

            ports.Address.Value = "192.168.0.12";
            Assert.True(ports.Address.AreConstraintsSatisfied);

            // Three octets do not make a full address, so the value fails even though no port uses
            // it.
            ports.Address.Value = "192.168.0";
            Assert.False(ports.Address.AreConstraintsSatisfied);

            // Another port type: the gateway rule does not apply.
            ports.PortType.Value = (int)PortAddress.EnumPortType.SerialPort;
            Assert.True(ports.Address.AreConstraintsSatisfied);
        }
    }
}
