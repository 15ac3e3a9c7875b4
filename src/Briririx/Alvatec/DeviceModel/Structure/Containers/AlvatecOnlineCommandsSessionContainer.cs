/*
 * Declares the session container for the ALVATEC online commands: reading and writing topology,
 * listing and scanning COM ports, getting the maximum request timeout, finding neighbours and
 * locating diagnostic gateways. It also holds child containers for parameters and scan-port
 * settings. The class has no methods, and its behavior is declared through attributes. Each of the
 * seven commands starts non-writable, and a dependency rule governs when it becomes writable. Six
 * of them depend on CommunicationInformation.CommunicationEnabled, while the topology write
 * depends on Topology.Tree. Labels and help texts are referenced by key in Alvatec.Strings.
 */
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Groups the online commands sent to the ALVATEC server, plus their parameter and scan-port
    /// settings containers.
    /// </summary>
    public class AlvatecOnlineCommandsSessionContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Starts non-writable because Initial is false. DAWritableIfTrueRule on
        /// CommunicationEnabled decides when it becomes writable.
        /// </summary>
        [NoConstraints]
        [ConstantHelp("Alvatec.Strings", "GetTopologyCommand.Help",
                      "99f45559-404f-4e40-b795-0538dcf7e56f", "GetTopologyCommand",
                      "Read Topology from ALVATEC server")]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueRule), "^.CommunicationInformation.CommunicationEnabled")]
        [ConstantLabel("Alvatec.Strings", "GetTopologyCommand.Label",
                       "76a379a7-f197-4d55-962b-f9c80db11da8", "GetTopologyCommand",
                       "Read Topology from ALVATEC server")]
        public DeviceModelCommandDataObject GetTopologyCommand;

        /// <summary>
        /// Unlike the other commands, its writability is computed by SetTopologyDAWritableRule from
        /// the Topology.Tree path, not from CommunicationEnabled. Changing topology handling can
        /// therefore alter when this command becomes available.
        /// </summary>
        [ConstantHelp("Alvatec.Strings", "SetTopologyCommand.Help",
                      "ad66b0a7-cee6-4c21-86d7-8cc66a9d118b", "Write Topology into ALVATEC server",
                      "Write Topology into ALVATEC server")]
        [NoConstraints]
        [DAWritable(Initial = false)]
        [Dependency(typeof(SetTopologyDAWritableRule),
                    "^.Topology.Tree")]
        [ConstantLabel("Alvatec.Strings", "SetTopologyCommand.Label",
                       "351a0491-91e3-43b8-a89c-2a460b4960e5",
                       "Set Topology",
                       "Write Topology into ALVATEC server")]
        public DeviceModelCommandDataObject SetTopologyCommand;

        /// <summary>
        /// Lists the COM ports on the machine running the ALVATEC server; writable only while
        /// communication is enabled.
        /// </summary>
        [ConstantLabel("Alvatec.Strings", "GetPortsCommand.Label",
                       "7a4f6192-f419-433a-8f9b-b885e2bf01be", "GetPortsCommand",
                       "Get COM ports from ALVATEC server")]
        [Dependency(typeof(DAWritableIfTrueRule), "^.CommunicationInformation.CommunicationEnabled")]
        [ConstantHelp("Alvatec.Strings", "GetPortsCommand.Help",
                      "c5e88a25-18a3-4f46-ad8e-5db83aa2c3ea", "GetPortsCommand",
                      "Get COM ports available in the PC the ALVATEC server is running on.")]
        [NoConstraints]
        [DAWritable(Initial = false)]
        public DeviceModelCommandDataObject GetPortsCommand;

        /// <summary>
        /// Scans a single COM port for ADMs. The port to scan is presumably held in
        /// ScanPortSettings, but nothing here links the two; the command only shares the
        /// communication-enabled writability rule.
        /// </summary>
        [NoConstraints]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueRule), "^.CommunicationInformation.CommunicationEnabled")]
        [ConstantHelp("Alvatec.Strings", "ScanPortCommand.Help",
                      "c1acff17-2411-48cc-b8a7-0e51ff01d34e", "ScanPortCommand",
                      "Scan a COM port for available ADMs.")]
        [ConstantLabel("Alvatec.Strings", "ScanPortCommand.Label",
                       "31aa0979-e903-4fd2-b868-b1840a1f20f9", "ScanPortCommand",
                       "Scan Port")]
        public DeviceModelCommandDataObject ScanPortCommand;

        /// <summary>
        /// Same writability rule as the other communication commands. It starts disabled and
        /// follows CommunicationEnabled.
        /// </summary>
        [DAWritable(Initial = false)]
        [NoConstraints]
        [Dependency(typeof(DAWritableIfTrueRule), "^.CommunicationInformation.CommunicationEnabled")]
        [ConstantLabel("Alvatec.Strings", "GetMaxRequestTimeoutCommand.Label",
                       "09ef6f76-06d3-4bcd-ba9e-6e1fe8c4c1df", "GetMaxRequestTimeoutCommand",
                       "Get maximum timeout for SOAP requests")]
        [ConstantHelp("Alvatec.Strings", "GetMaxRequestTimeoutCommand.Help",
                      "259cf53a-26e0-49fb-b2e8-b2e67831f8ee", "GetMaxRequestTimeoutCommand",
                      "Get maximum timeout for SOAP requests")]
        public DeviceModelCommandDataObject GetMaxRequestTimeoutCommand;

        /// <summary>
        /// Exposes the FindNeighbours SOAP function as a command. It starts non-writable and is
        /// gated by CommunicationEnabled.
        /// </summary>
        [ConstantLabel("Alvatec.Strings", "FindNeighboursCommand.Label",
                       "3997d6e3-dcee-4970-8ab9-89dfd8021b76", "FindNeighboursCommand",
                       "ALVATEC::FindNeighbours SOAP function")]
        [Dependency(typeof(DAWritableIfTrueRule), "^.CommunicationInformation.CommunicationEnabled")]
        [NoConstraints]
        [DAWritable(Initial = false)]
        [ConstantHelp("Alvatec.Strings", "FindNeighboursCommand.Help",
                      "9502246e-f957-4760-9d12-5281937e3d41", "FindNeighboursCommand",
                      "ALVATEC::FindNeighbours SOAP function")]
        public DeviceModelCommandDataObject FindNeighboursCommand;

        /// <summary>
        /// Exposes the LocateDiagGateways SOAP function as a command. It has the same initial state
        /// and the same CommunicationEnabled dependency as the commands above.
        /// </summary>
        [Dependency(typeof(DAWritableIfTrueRule), "^.CommunicationInformation.CommunicationEnabled")]
        [ConstantLabel("Alvatec.Strings", "LocateDiagGatewaysCommand.Label",
                       "b069e111-68ed-429e-bb14-7a6fde857976", "LocateDiagGatewaysCommand",
                       "ALVATEC::LocateDiagGateways SOAP function")]
        [NoConstraints]
        [DAWritable(Initial = false)]
        [ConstantHelp("Alvatec.Strings", "LocateDiagGatewaysCommand.Help",
                      "fc2f332d-42d6-4ea2-ab27-c327fe47e9e6", "LocateDiagGatewaysCommand",
                      "ALVATEC::LocateDiagGateways SOAP function")]
        public DeviceModelCommandDataObject LocateDiagGatewaysCommand;

        /// <summary>
        /// Both child containers start null and carry no attributes here, so they get no label,
        /// help text or writability rule from this class.
        /// </summary>
        public AlvatecParametersContainer Parameters = null;
        public ScanPortSettingsContainer ScanPortSettings = null;
    }
}
