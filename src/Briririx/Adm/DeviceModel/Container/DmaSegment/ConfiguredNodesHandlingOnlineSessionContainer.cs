/*
 * Online counterpart of the configured-nodes handling container. It keeps the two inherited
 * commands and adds seven more: moving nodes from the unconfigured to the configured list,
 * removing inactive nodes and resetting measured bits. Four of them delegate directly to the nodes
 * container, which must be a SessionNodesOnlineContainer, and finish inside their handler. The
 * other three act as front ends for internal commands under the Reset node, which are located once
 * decoration has finished. These three start the internal command only when it is ready and hand
 * finishing to a CommandFinishingSubscriber, so they depend on DecorationFinished having set their
 * fields.
 */
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DmaStructure.Container.DmaSegment;
using Briririx.Adm.DeviceModel.CommonLibrary;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    /// <summary>
    /// A container that holds all attributes and commands for online sessions for handling configured nodes
    /// </summary>
    public class ConfiguredNodesHandlingOnlineSessionContainer : ConfiguredNodesHandlingOfflineSessionContainer
    {
        /// <summary>
        /// Removes all currently inactive nodes from configuration
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "RemoveAllInactiveConfiguredNodes.Label", "eaf9e5d0-6b3c-455d-a481-42c13cd76563", "Remove all inactive Field Devices", "Device Model Parameter")]
        [DAWritable]
        [ConstantHelp("Briririx.Adm.DeviceModel", "RemoveAllInactiveConfiguredNodes.Help", "fb906e51-b0cf-4b6a-8c82-02d701f9d587", "Removes all currently inactive Field Devices from configuration", "Device Model Parameter")]
        [NoConstraints]
        public SessionFreezingCommandDataObject RemoveAllInactiveConfiguredNodes;

        /// <summary>
        /// Adds the unconfigured node with the given address to configured nodes
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "AddConfiguredNodeByAddress.Label", "1a54e433-0529-4bb3-b0b7-9734a71a939b", "Add selected Field Device", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "AddConfiguredNodeByAddress.Help", "1a54e433-0529-4bb3-b0b7-9734561a939b", "Adds the selected unconfigured Field Device to configuration", "Device Model Parameter")]
        [NoConstraints]
        [DAWritable]
        public SessionFreezingU8CommandDataObject AddConfiguredNodeFromUnconfiguredByAddress;

        /// <summary>
        /// Adds all active nodes to configured nodes
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "AddAllActiveUnconfiguredNodesToConfiguration.Label", "ef13a49b-2e52-45ea-a66d-4b5ea718c97b", "Add all active Field Devices", "Device Model Parameter")]
        [DAWritable]
        [NoConstraints]
        [ConstantHelp("Briririx.Adm.DeviceModel", "AddAllActiveUnconfiguredNodesToConfiguration.Help", "2a428729-7e05-4d19-b43c-f0eee23b382b", "Adds all active unconfigured Field Devices to configuration", "Device Model Parameter")]
        public SessionFreezingCommandDataObject AddAllActiveUnconfiguredNodesToConfiguration;

        /// <summary>
        /// Adds all unconfigured nodes to configured nodes
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "AddAllUnconfiguredNodesToConfiguration.Label", "44b1e586-a9ce-492e-bd3f-d50807b62e0d", "Add all Field Devices", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "AddAllUnconfiguredNodesToConfiguration.Help", "68c449e4-6f9f-46cf-a65e-fddf06a85b9f", "Adds all unconfigured Field Devices to configuration", "Device Model Parameter")]
        [DAWritable]
        [NoConstraints]
        public SessionFreezingCommandDataObject AddAllUnconfiguredNodesToConfiguration;

        /// <summary>
        /// Remove inactive nodes
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "RemoveAllInactiveUnconfiguredNodes.Label", "446688c1-8ee6-4dfc-840d-f2ba6b160360", "Remove all inactive Field Devices", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "RemoveAllInactiveUnconfiguredNodes.Help", "be5487da-4662-44b1-b0e0-dc6b740b40f0", "Removes all inactive unconfigured Field Devices from the list", "Device Model Parameter")]
        public CommandDataObject RemoveAllInactiveUnconfiguredNodes;

        /// <summary>
        /// Remove the selected node, must be inactive
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantHelp("Briririx.Adm.DeviceModel", "RemoveInactiveUnconfiguredNode.Help", "66cb0166-1909-411c-9b23-9de173c11f5b", "Removes the selected unconfigured Field Device from the list (works only for inactive Field Devices)", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "RemoveInactiveUnconfiguredNode.Label", "ec2189fb-f84e-4996-867d-d91191ab3bcf", "Remove selected (inactive) Field Device", "Device Model Parameter")]
        public U8CommandDataObject RemoveInactiveUnconfiguredNode;

        /// <summary>
        /// Reset all node measured bits
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "ResetAllNodeMeasuredBits.Help", "8d02aae6-b5d8-4b26-a507-6b6c5f500674", "Reset All Node-Measured Bits", "Device Model Parameter")]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "ResetAllNodeMeasuredBits.Label", "b786e1ad-1eaa-4111-bd40-50871e74d730", "Reset All Node-Measured Bits", "Device Model Parameter")]
        [NoConstraints]
        public CommandDataObject ResetAllNodeMeasuredBits;

        /// <summary>
        /// The node container
        /// </summary>
        SessionNodesOnlineContainer NodesContainerOnline
        {
            // Returns null when the container given to SetNodesContainer is not a
            // SessionNodesOnlineContainer. The NodesContainer check in the handlers passes for any
            // NodesContainerBase, so the online handlers rely on the container having this exact
            // type.
            get { return NodesContainer as SessionNodesOnlineContainer; }
        }

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession, System.Collections.IDictionary moduleConfig)
        {
            // The DecorationFinished handler is subscribed before base decoration runs, so it is
            // in place whatever the base does with initializationFinished. It resolves the
            // internal Reset commands that three of the handlers below depend on.
            initializationFinished.DecorationFinished += DecorationFinished;
            base.Decorate(name, forceInternal, initializationFinished, isSession, moduleConfig);
            // Handlers are attached after base.Decorate, as in the base class, so all seven
            // command fields are dereferenced only once base decoration has run.
            AddConfiguredNodeFromUnconfiguredByAddress.ExecuteCommandEvent += ExecuteAddConfiguredNodeFromUnconfiguredByAddress;
            RemoveAllInactiveConfiguredNodes.ExecuteCommandEvent += ExecuteRemoveAllInactiveConfiguredNodes;
            AddAllActiveUnconfiguredNodesToConfiguration.ExecuteCommandEvent += ExecuteAddAllActiveUnconfiguredNodesToConfiguration;
            AddAllUnconfiguredNodesToConfiguration.ExecuteCommandEvent += ExecuteAddAllUnconfiguredNodesToConfiguration;
            RemoveAllInactiveUnconfiguredNodes.ExecuteCommandEvent += ExecuteRemoveAllInactiveUnconfiguredNodes;
            RemoveInactiveUnconfiguredNode.ExecuteCommandEvent += ExecuteRemoveInactiveUnconfiguredNode;
            ResetAllNodeMeasuredBits.ExecuteCommandEvent += ExecuteResetAllNodeMeasuredBits;
        }

        /// <summary>
        /// Handler for DecorationFinished event
        /// </summary>
        private void DecorationFinished()
        {
            // The lookups happen here rather than in Decorate because they resolve paths in the
            // finished tree. The as-casts yield null for an object that is missing or of a
            // different type, and the asserts report that case.
            _resetRemoveAllInactiveUnconfiguredNodesInternal = Treenode.FindDataObject("^.^.Reset.RemoveAllInactiveUnconfiguredNodesInternal") as DeviceModelCommandDataObject;
            _resetRemoveInactiveUnconfiguredNodeInternal = Treenode.FindDataObject("^.^.Reset.RemoveInactiveUnconfiguredNodeInternal") as DeviceModelCommandDataObject;
            DbC.Assert(this, _resetRemoveAllInactiveUnconfiguredNodesInternal != null, "_resetRemoveAllInactiveUnconfiguredNodesInternal not found");
            DbC.Assert(this, _resetRemoveInactiveUnconfiguredNodeInternal != null, "_resetRemoveInactiveUnconfiguredNodeInternal not found");
            _resetResetAllNodeMeasuredBitsInternal = Treenode.FindDataObject("^.^.Reset.ResetAllNodeMeasuredBitsInternal") as DeviceModelCommandDataObject;
            DbC.Assert(this, _resetResetAllNodeMeasuredBitsInternal != null, "_resetResetAllNodeMeasuredBitsInternal not found");
        }

        /// <summary>
        /// Execute command AddConfiguredNodeFromUnconfiguredByAddress
        /// </summary>
        void ExecuteAddConfiguredNodeFromUnconfiguredByAddress(object sender, CommandExecutionEventArgs e)
        {
            // Unlike the bulk commands, this one requires a non-empty argument holding the node
            // address as a byte.
            DbC.RequireMemberNotNull(this, NodesContainer);
            DbC.Require(this, e.Command.State == ECommandState.Active,
                          "Command must be in state 'Active' when it is supposed to be executed.");

            DbC.Require(this, e.Command is U8CommandDataObject, "Parameter sender must be of type U8CommandDataObject.");
            // Check if arguments are present
            DbC.Require(this, (e.Argument != null) && (e.Argument != string.Empty), "This command requires an argument: byte");

            byte inAddress = 0;
            // The add is attempted only if the argument parses as a byte. A parse failure and a
            // false result from AddConfiguredNodeFromUnconfigured both end as an error.
            if ((sender as U8CommandDataObject).GetU8Argument(out inAddress)
                && ( NodesContainerOnline.AddConfiguredNodeFromUnconfigured(inAddress)))
            {
                e.Command.ExecutionFinishedWithSuccess();
            }
            else
            {
                e.Command.ExecutionFinishedWithError();
            }
        }

        /// <summary>
        /// Execute RemoveAllInactiveConfiguredNodes command
        /// </summary>
        void ExecuteRemoveAllInactiveConfiguredNodes(object sender, CommandExecutionEventArgs e)
        {
            // The bulk commands take no argument; null and an empty string are both accepted as
            // none.
            DbC.RequireMemberNotNull(this, NodesContainer);
            DbC.Require(this, e.Command.State == ECommandState.Active,
                          "Command must be in state 'Active' when it is supposed to be executed.");
            // Check if arguments are present
            DbC.Require(this, (e.Argument == null) || (e.Argument == string.Empty), "This command requires no argument");

            // No result is checked here: once the call returns, the command finishes with success.
            // Failures inside the container can only surface as exceptions, and the same holds for
            // the two add-all handlers below.
            NodesContainerOnline.RemoveAllInactiveConfiguredNodes();

            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Execute AddAllActiveUnconfiguredNodesToConfiguration command
        /// </summary>
        void ExecuteAddAllActiveUnconfiguredNodesToConfiguration(object sender, CommandExecutionEventArgs e)
        {
            DbC.RequireMemberNotNull(this, NodesContainer);
            DbC.Require(this, e.Command.State == ECommandState.Active,
                          "Command must be in state 'Active' when it is supposed to be executed.");
            // Check if arguments are present
            DbC.Require(this, (e.Argument == null) || (e.Argument == string.Empty), "This command requires no argument");

            // Unlike AddAllUnconfiguredNodesToConfiguration, this command is limited to active
            // nodes; the handler is otherwise identical.
            NodesContainerOnline.AddAllActiveUnconfiguredNodesToConfiguration();

            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Execute AddAllUnconfiguredNodesToConfiguration command
        /// </summary>
        void ExecuteAddAllUnconfiguredNodesToConfiguration(object sender, CommandExecutionEventArgs e)
        {
            DbC.RequireMemberNotNull(this, NodesContainer);
            DbC.Require(this, e.Command.State == ECommandState.Active,
                          "Command must be in state 'Active' when it is supposed to be executed.");
            // Check if arguments are present
            DbC.Require(this, (e.Argument == null) || (e.Argument == string.Empty), "This command requires no argument");

            NodesContainerOnline.AddAllUnconfiguredNodesToConfiguration();

            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Execute RemoveAllInactiveUnconfiguredNodes command
        /// </summary>
        void ExecuteRemoveAllInactiveUnconfiguredNodes(object sender, CommandExecutionEventArgs e)
        {
            // This handler makes no DbC checks and only asks whether the internal Reset command is
            // ready. If the internal command is busy, the public command fails at once instead of
            // waiting.
            if (_resetRemoveAllInactiveUnconfiguredNodesInternal.IsReady)
            {
                // The subscriber is activated with both the public and the internal command before
                // the internal command starts, so the link exists before the internal command can
                // finish. This branch leaves e.Command unfinished and hands finishing to the
                // subscriber.
                _resetRemoveAllFinished.Activate(e.Command, _resetRemoveAllInactiveUnconfiguredNodesInternal);
                _resetRemoveAllInactiveUnconfiguredNodesInternal.StartCommand();
            }
            else
            {
                e.Command.ExecutionFinishedWithError();
            }
        }

        /// <summary>
        /// Execute RemoveInactiveUnconfiguredNode command
        /// </summary>
        void ExecuteRemoveInactiveUnconfiguredNode(object sender, CommandExecutionEventArgs e)
        {
            // The address is read and asserted before the readiness check. A missing argument is
            // therefore reported by assertion even when the internal command is busy.
            DbC.Assert(this, sender is U8CommandDataObject, "sender must be an U8CommandDataObject");
            U8CommandDataObject command = sender as U8CommandDataObject;
            byte inAddress = 0;
            bool result = command.GetU8Argument(out inAddress);
            DbC.Assert(this, result, "This command needs the node address as argument");

            if (_resetRemoveInactiveUnconfiguredNodeInternal.IsReady)
            {
                _resetRemoveOneFinished.Activate(e.Command, _resetRemoveInactiveUnconfiguredNodeInternal);
                // The byte address is passed on as its decimal text; for example, address 17
                // becomes the argument "17" of the internal command.
                _resetRemoveInactiveUnconfiguredNodeInternal.StartCommand(inAddress.ToString());
            }
            else
            {
                // When the internal command is not ready, the address read above is discarded and
                // the public command fails immediately.
                e.Command.ExecutionFinishedWithError();
            }
        }
        /// <summary>
        /// Execute ResetAllNodeMeasuredBits command
        /// </summary>
        void ExecuteResetAllNodeMeasuredBits(object sender, CommandExecutionEventArgs e)
        {
            // This follows the same front-end pattern as the two removal commands. It uses its own
            // subscriber, so activating it leaves their subscribers untouched.
            if (_resetResetAllNodeMeasuredBitsInternal.IsReady)
            {
                _resetMeasuredBitsFinished.Activate(e.Command, _resetResetAllNodeMeasuredBitsInternal);
                _resetResetAllNodeMeasuredBitsInternal.StartCommand();
            }
            else
            {
                e.Command.ExecutionFinishedWithError();
            }
        }

        /// <summary>
        /// The internal command that removes all inactive unconfigured nodes
        /// </summary>
        DeviceModelCommandDataObject _resetRemoveAllInactiveUnconfiguredNodesInternal;

        /// <summary>
        /// The internal command that removes a single inactive unconfigured node
        /// </summary>
        DeviceModelCommandDataObject _resetRemoveInactiveUnconfiguredNodeInternal;

        /// <summary>
        /// The reset all node measured bits command
        /// </summary>
        DeviceModelCommandDataObject _resetResetAllNodeMeasuredBitsInternal;

        /// <summary>
        /// The finishing subscriber for the RemoveAll command
        /// </summary>
        Briririx.Adm.DeviceModel.CommonLibrary.CommandFinishingSubscriber _resetRemoveAllFinished = new CommandFinishingSubscriber();

        /// <summary>
        /// The finishing subscriber for the RemoveOne command
        /// </summary>
        Briririx.Adm.DeviceModel.CommonLibrary.CommandFinishingSubscriber _resetRemoveOneFinished = new CommandFinishingSubscriber();

        /// <summary>
        /// The finishing subscriber for the ResetMeasured command
        /// </summary>
        Briririx.Adm.DeviceModel.CommonLibrary.CommandFinishingSubscriber _resetMeasuredBitsFinished = new CommandFinishingSubscriber();
    }
}
