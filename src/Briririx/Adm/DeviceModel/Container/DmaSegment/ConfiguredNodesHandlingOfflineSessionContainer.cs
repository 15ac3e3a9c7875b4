/*
 * Offline session container offering two commands that add and remove configured nodes. Decorate
 * attaches the command handlers, and SetNodesContainer must supply the nodes container before any
 * command executes, since both handlers require it. Each handler checks state and argument,
 * delegates the change to the nodes container, and ends the command with success or error
 * depending on what the container reports. The online subclass reuses the container through the
 * protected NodesContainer property.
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
    /// A container that holds all attributes and commands for session handling configured nodes
    /// </summary>
    public class ConfiguredNodesHandlingOfflineSessionContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Adds a new configured node with the minimum node address that is not configured in offline use cases;
        /// </summary>
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "AddConfiguredNode.Label", "c6005cb2-004c-4623-b0b1-20a7bcdc5342", "Add new Field Device", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "AddConfiguredNode.Help", "c6005cb2-004c-4623-b0b1-20a7b23c5342", "Adds a new Field Device with the lowest unused address to configuration", "Device Model Parameter")]
        [NoConstraints]
        public SessionFreezingCommandDataObject AddConfiguredNode;

        /// <summary>
        /// Removes the active and inactive configured node with the given node address; 
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "RemoveConfiguredNode.Help", "b340ce97-e318-44a2-be07-edfe316ba955", "Removes the selected Field Device from configuration", "Device Model Parameter")]
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "RemoveConfiguredNode.Label", "7d866898-974f-4510-92f6-4b9012207f67", "Remove selected Field Device", "Device Model Parameter")]
        [DAWritable]
        public SessionFreezingU8CommandDataObject RemoveConfiguredNodeByAddress;

        /// <summary>
        /// Node container
        /// </summary>
        NodesContainerBase _nodesContainer;

        /// <summary>
        /// Access to node container for derived classes
        /// </summary>
        protected NodesContainerBase NodesContainer
        {
            get { return _nodesContainer; }
        }

        /// <summary>
        /// Handlers are attached only after base.Decorate has run, so the command fields are
        /// dereferenced once base decoration is complete. Because these are event subscriptions,
        /// decorating twice would run each handler twice per execution.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            AddConfiguredNode.ExecuteCommandEvent += ExecuteAddConfiguredNode;
            RemoveConfiguredNodeByAddress.ExecuteCommandEvent += ExecuteRemoveConfiguredNodeByAddress;
			
        }

        /// <summary>
        /// Sets the node container reference
        /// </summary>
		public void SetNodesContainer(NodesContainerBase nodesContainer)
        {
            // There is no null check here; a null container is caught later, when a command
            // executes and RequireMemberNotNull fails.
            _nodesContainer = nodesContainer;
        }

        /// <summary>
        /// Execute command AddConfiguredNode
        /// </summary>
        void ExecuteAddConfiguredNode(object sender, CommandExecutionEventArgs e)
        {
            // All preconditions are checked before the container is touched: the command must be
            // Active and must take no argument. An empty string counts the same as null.
            DbC.RequireMemberNotNull(this, _nodesContainer);
            DbC.Require(this, e.Command.State == ECommandState.Active,
                          "Command must be in state 'Active' when to be executed.");
            // Check if arguments are present
            DbC.Require(this, (e.Argument == null) || (e.Argument == string.Empty), "This command requires no argument");

            // FindAvailableIndex returns -1 when there is no free slot. In that case the command
            // ends with an error, no address is requested and the list stays unchanged.
            int index = _nodesContainer.FindAvailableIndex();
            if (index == -1)
            {
                e.Command.ExecutionFinishedWithError();
            }
            else
            {
                // The slot index and the node address are obtained separately. The index chooses
                // the list position, and the address is passed along with it to the new entry.
                byte inAddress = _nodesContainer.GetAvailableNodeAddress();
                _nodesContainer.AddNewConfiguredNodeToConfiguredNodesList(index, inAddress);
                e.Command.ExecutionFinishedWithSuccess();
            }
        }

        /// <summary>
        /// Execute command RemoveConfiguredNodeByAddress
        /// </summary>
        void ExecuteRemoveConfiguredNodeByAddress(object sender, CommandExecutionEventArgs e)
        {
            DbC.RequireMemberNotNull(this, _nodesContainer);
            DbC.Require(this, e.Command.State == ECommandState.Active,
                          "Command must be in state 'Active' when it is supposed to be executed.");
            DbC.Require(this, e.Command is U8CommandDataObject, "Parameter sender must be of type U8CommandDataObject.");   

            byte inAddress = 0;
            // Short-circuit order matters: if the byte argument cannot be read, removal is never
            // attempted. A parse failure and a false result from RemoveConfiguredNodeByAddress
            // both end in the same error, so the caller cannot tell them apart.
            if ((sender as U8CommandDataObject).GetU8Argument(out inAddress)
                && (_nodesContainer.RemoveConfiguredNodeByAddress(inAddress)))
            {
                e.Command.ExecutionFinishedWithSuccess();
            }
            else
            {
                e.Command.ExecutionFinishedWithError();
            }
        }
    }
}
