/*
 * Base for command containers that scan ports and report progress through Status and Progress.
 * Initialize reads the sequence domain, timer server and device model topology from the init data.
 * The topology object, online command container, topology session and communication information
 * come from separate setters. ScanPortsFunction checks that the references a scan needs are
 * present and then starts Sequence_ScanPorts in a new sequence context. As an ISyncSubscriber,
 * ChangedIndication resumes the suspended sequence stored under _commandIdentifier when the
 * command it watches finishes or aborts. Initialize and the setters must therefore run before
 * ScanPortsFunction.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;

using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using Briririx.Shared.DataObjects;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// A Command container base to scan ports.
    /// </summary>
    public partial class ScanProgessCommandContainerBase : DataObjectContainerBase, ISyncSubscriber
    {
        /// <summary>
        /// Domain in which the scan sequences run. It comes from the "SequenceDomain" init entry.
        /// </summary>
        protected string _sequenceDomain;

        /// <summary>
        /// Topology taken from the "DeviceModelTopology" init entry. It is kept apart from
        /// _topologyContainer, which only SetTopologyObject assigns.
        /// </summary>
        protected Briririx.Shared.DataObjects.AlvatecTopologyObject _deviceModelTopology;
        protected TopologySession _sessionContainer;
        protected AlvatecOnlineCommandsSessionContainer _onlineCommands;
        protected AlvatecTopologyObject _topologyContainer;

        protected IModuleTimerServer _timerServer;
        const int NumAdmsPerScanRequest = 5;

        /// <summary>
        /// Set to true by Deactivate.
        /// </summary>
        private bool _cancelScan;
        private CommunicationInformationContainer _communicationInformation;

        /// <summary>
        /// Identifier of the suspended sequence that ChangedIndication resumes. It starts at -1.
        /// </summary>
        protected int _commandIdentifier = -1;

        [ConstantHelp("Alvatec.Strings", "TopologyGui.ScanPort.Progress.Help", "6a1a9554-7290-4294-a666-cc62c08876f7", "Progress of the operation", "ScanProgessCommandContainer parameter"),
        ConstantLabel("Alvatec.Strings", "TopologyGui.ScanPort.Progress", "ca0f5bc3-7045-4e18-84ea-212a82503e33", "Progress", "ScanProgessCommandContainer parameter"),
        NoConstraints
        ] 
            public LocalizedStringDataObject Status;

        /// <summary>
        /// Min and Max are dynamic attributes of the progress object, so its range can change while
        /// the container is running.
        /// </summary>
        [ConstantLabel("Alvatec.Strings", "TopologyGui.ScanPort.Progress", "ac50678e-c164-4b33-85b7-1b7aa2391407", "Progress", "ScanProgessCommandContainer parameter"),
        DynamicAttribute("Min"),
        DynamicAttribute("Max"),
        ConstantHelp("Alvatec.Strings", "TopologyGui.ScanPort.Progress.Help", "44034fc6-e9c0-4845-98f0-ccaa2e0fb28b", "Progress of the operation", "ScanProgessCommandContainer parameter"),
        NoConstraints
        ]
            public ProgressDataObject Progress;

        /// <summary>
        /// Initialize will be called after the module containers have built the session and module sub-tree completely. The initData
        /// can be used to access other tree branches via the main root branch. At this moment it is ensured that all trees are initially
        /// decorated and read-up is done.
        /// </summary>
        public override void Initialize(System.Collections.IDictionary initData)
        {
            base.Initialize(initData);

            // Each entry is read with an as-cast, so a missing or wrongly typed value becomes null
            // and fails the checks below.
            _sequenceDomain = initData["SequenceDomain"] as string;
            _timerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            _deviceModelTopology = initData["DeviceModelTopology"] as AlvatecTopologyObject;

            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _timerServer);
            DbC.RequireMemberNotNull(this, _deviceModelTopology);
        }

        /// <summary>
        /// The setters only store their references. Their null checks wait until a scan starts or
        /// communication is queried.
        /// </summary>
        public void SetTopologyObject(AlvatecTopologyObject topologyContainer)
        {
            _topologyContainer = topologyContainer;
        }

        public void SetOnlineCommandContainer(AlvatecOnlineCommandsSessionContainer onlineContainer)
        {
            _onlineCommands = onlineContainer;
        }

        public void SetTopologySessionContainer(TopologySession sessionContainer)
        {
            _sessionContainer = sessionContainer;
        }

        public void SetCommunicationInformationContainer(CommunicationInformationContainer container)
        {
            _communicationInformation = container;
        }

        public void Deactivate() { _cancelScan = true; }

        /// <summary>
        /// Fails the contract check if SetCommunicationInformationContainer has not been called.
        /// Otherwise it returns the current CommunicationEnabled flag.
        /// </summary>
        protected bool CheckCommunicationSet()
        {
            DbC.RequireMemberNotNull(this, _communicationInformation);

            return _communicationInformation.CommunicationEnabled.Value;
        }

        protected void ScanPortsFunction(TEPort[] ports, uint scanLowerLimit, int scanUpperLimit, CommandDataObject command)
        {
            // The setter-supplied references are checked here because Initialize does not check
            // them.
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _onlineCommands);
            DbC.RequireMemberNotNull(this, _timerServer);
            DbC.RequireMemberNotNull(this, _communicationInformation);
            
            // A fresh context per scan keeps each run's request identifier separate.
            var context = new SequenceContext(_sequenceDomain);
            Sequence_ScanPorts(context, ports, scanLowerLimit, scanUpperLimit, command);
        }

        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // Notifications from senders that are not command objects are ignored.
            if (sender is CommandDataObjectBase)
            {
                CommandDataObjectBase readCommand = sender as CommandDataObjectBase;
                // A finished command resumes the sequence with a success result. An aborted one
                // resumes it with an exception.
                if (readCommand.State == PrireLin.DataTypes.ECommandState.Finished)
                {
                    CoRoutine.ContinueSequence(_commandIdentifier, CoDIAException.Success);
                }
                else if (readCommand.State == PrireLin.DataTypes.ECommandState.Aborted)
                {
                    CoRoutine.ContinueSequence(_commandIdentifier, new CoDIAException("Command finished with error"));
                }
            }
        }

        /// <summary>
        /// Puts the exception text into the message when one is given; a null exception yields a
        /// generic hint to check that ALVATEC is running and the connection settings.
        /// </summary>
        protected virtual LocalizedStringValue PrepareScanProgressErrorWizardDescription(AlvatecScanPortException exception)
        {
            if (exception != null)
            {
                return new LocalizedStringValue(
                    "Alvatec.Strings", "TopologyGui.ScanPortError.ScanPortsFailedWithMessage.Message", "1d2887e0-8166-40ee-a200-509462454475",
                    "Scanning the Ports for ADMs failed.\r\n{0}",
                    "Scan Ports Error Message when scan ports has error message",
                    new object[] { exception.Message });
            }
            else
            {
                return new LocalizedStringValue(
                    "Alvatec.Strings", "TopologyGui.ScanPortError.ScanPortsFailed.Message", "7f34c6f2-ebba-4752-a6b3-565aed47b205",
                    "Scanning the Ports for ADMs failed.\r\nPlease check if ALVATEC is started and connection parameters are set correctly.",
                    "Scan Ports Error Message");
            }
        }
    }
}
