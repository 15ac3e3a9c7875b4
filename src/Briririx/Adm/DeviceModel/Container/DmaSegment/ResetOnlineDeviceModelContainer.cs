/*
 * Maps a set of reset commands for one segment onto writes of a single 16-bit reset register,
 * C_H1_RESET_CMD_INTERNAL, sent through an explicit communication server. Decorate wires each
 * command object's execute event to a handler. That handler builds a code whose high byte selects
 * the action and, for per-node commands, whose low byte carries the node number, then runs a
 * sequence that writes the code and waits for the write response. A separate command writes one
 * reset code per entry of the nodes short list in a single multi-value request. Initialize must
 * supply the sequence domain and server, SetSegmentContainer must run before the measured-bits
 * reset, and ResetCommandIsActive mirrors whether the register has a write in progress.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Communication;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;

using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	/// <summary>
	/// Implementation segment for device-model reset-online commands. 
	/// </summary>
	[DeviceModelOnlyContainer]
	public class ResetOnlineDeviceModelContainer : DataObjectContainerBase
	{
		/// <summary>
		/// CLEAR_DATA_VALUES_CONST. 
		/// </summary>
		protected const UInt16 CLEAR_DATA_VALUES_CONST = 0x0100; 

		/// <summary>
		/// REMOVE_UNCONFIGURED_NODES_CONST. 
		/// </summary>
		protected const UInt16 REMOVE_UNCONFIGURED_NODES_CONST = 0x0200; 

		/// <summary>
		/// RESET_NODE_APPEARANCE_CONST. 
		/// </summary>
		protected const UInt16 RESET_NODE_APPEARANCE_CONST = 0x0400; 

		/// <summary>
		/// RESET_ALL_NODE_MEASURED_BITS_CONST. 
		/// </summary>
		protected const UInt16 RESET_ALL_NODE_MEASURED_BITS_CONST = 0x0800; 

		/// <summary>
		/// RESET_ALL_ALARMS_CONST. 
		/// </summary>
		protected const UInt16 RESET_ALL_ALARMS_CONST = 0x1000; 

		/// <summary>
		/// REMOVE_NODE_FROM_NODE_REF_LIST_CONST. 
		/// </summary>
		protected const UInt16 REMOVE_NODE_FROM_NODE_REF_LIST_CONST = 0x2000; 

		/// <summary>
		/// CLEAR_60K_AND_HISTORY_COUNTERS_CONST. 
		/// </summary>
		protected const UInt16 CLEAR_60K_AND_HISTORY_COUNTERS_CONST = 0x4000; 

		/// <summary>
		/// RESET_NODE_BACKGROUND_COUNTERS_CONST. 
		/// </summary>
		protected const UInt16 RESET_NODE_BACKGROUND_COUNTERS_CONST = 0x8000; 

		#region Process Parameters

#pragma warning disable 1591
		#region H1_RESET_CMD_INTERNAL

		/// <summary>
		/// H1_RESET_CMD_INTERNAL.
		/// </summary>
		[ProcessClassAttributes]
		internal ParameterTemplates.System.C_H1_RESET_CMD C_H1_RESET_CMD_INTERNAL;

		#endregion

		#region H1_RESET_ClearDataValues

		/// <summary>
		/// H1_RESET_ClearDataValues.
		/// </summary>
		[NoConstraints]
		public CommandDataObject ClearDataValues;

		#endregion

		#region H1_RESET_Clear60kAndHistoryCounters

		/// <summary>
		/// H1_RESET_Clear60kAndHistoryCounters.
		/// </summary>
		[NoConstraints]
		public CommandDataObject Clear60kAndHistoryCounters;

		#endregion

		#region H1_RESET_ResetAllAlarms

		/// <summary>
		/// H1_RESET_ResetAllAlarms.
		/// </summary>
		[NoConstraints]
		[ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllAlarms.Label", "a8077b8f-8729-4fc7-89e2-1648b393b923", "Reset All Alarms", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllAlarms.Help", "50eda8fb-d7ae-4bbc-81a0-ea15fb951c2b", "Resets the Unacknowledged Flag for all Alarms of this Segment and all Alarms of all Nodes of this Segment", "Device Model Parameter")]
		public CommandDataObject ResetAllAlarms;

		#endregion

		#region H1_RESET_ResetNodeCounters

		/// <summary>
		/// H1_RESET_ResetNodeCounters (do not use ResetNodeCountersInternal).
		/// </summary>
		[NoConstraints]
		public CommandDataObject ResetNodeCounters;

		#endregion

		#region H1_RESET_RemoveUnconfiguredNodes

		/// <summary>
		/// _H1_RESET_RemoveUnconfiguredNodes
		/// </summary>
		[NoConstraints]
		[ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveUnconfiguredNodes.Label", "5c774b50-7731-47ca-9d93-daa4fa31cb2b", "Remove Unconfigured Nodes", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveUnconfiguredNodes.Help", "9b483e7a-4713-452e-bea1-31afd69c1172", "Remove Unconfigured Nodes of this Segment", "Device Model Parameter")]
		internal CommandDataObject RemoveAllInactiveUnconfiguredNodesInternal;

		#endregion

		#region H1_RESET_RemoveNodeFromNodeRefList

		/// <summary>
		/// H1_RESET_RemoveNodeFromNodeRefList.
		/// </summary>
		[NoConstraints]
		[ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveNodeFromNodeRefList.Label", "2092da99-4ddb-47fd-957a-cfe929fff8f7", "Remove Node from Node Reference List", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_RemoveNodeFromNodeRefList.Help", "bae0caa4-9271-4fab-ac7f-d6a12d2d0cd8", "Remove Node from Node Reference List", "Device Model Parameter")]
		internal U8CommandDataObject RemoveInactiveUnconfiguredNodeInternal;

		#endregion

		#region H1_RESET_ResetNodeCounters

		/// <summary>
		/// H1_RESET_ResetNodeCountersInternal. 
		/// </summary>
		[NoConstraints]
		[ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeCounters.Label", "fffd6655-7bae-4803-84a1-eb499e15b10a", "Reset Node Appearance", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeCounters.Help", "b207dd77-b9aa-44af-b610-dc2daa02098c", "Reset Node Appearance", "Device Model Parameter")]
		internal U8CommandDataObject ResetNodeCountersInternal;

		#endregion

		#region H1_RESET_ResetNodeBackgroundCounters 

		/// <summary>
		/// H1_RESET_ResetNodeBackgroundCounters.
		/// </summary>
		[NoConstraints]
		[ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeBackgroundCounters.Label", "96c51ee9-5737-44c7-9465-38a014172bb7", "Reset Node Background Counters", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetNodeBackgroundCounters.Help", "cfe0c417-0c5d-41e0-8767-9cdd3a5575e1", "Reset Node Background Counters", "Device Model Parameter")]
		internal U8CommandDataObject ResetNodeBackgroundCountersInternal;

		#endregion

		#region C_H1_RESET_ResetAllNodeMeasuredBits

		/// <summary>
		/// C_H1_RESET_ResetAllNodeMeasuredBits.
		/// </summary>
		[NoConstraints]
		[ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeMeasuredBits.Label", "e37cd8ff-3050-4077-8b03-524320e05d77", "Reset All Node-Measured Bits", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_RESET_ResetAllNodeMeasuredBits.Help", "61284766-737d-4a3e-8879-9f10df7622c7", "Reset All Node-Measured Bits", "Device Model Parameter")]
		internal CommandDataObject ResetAllNodeMeasuredBitsInternal;

		#endregion

		#region Dependency ResetCommandIsActive.

		/// <summary>
		/// Dependency ResetCommandIsActive.
		/// </summary>
		[Dependency(typeof(IsTrueIfWriteCommandActive), new string[] {"C_H1_RESET_CMD_INTERNAL"})]
		[NoConstraints]
		public BooleanDataObject ResetCommandIsActive;

		#endregion

		#endregion

		/// <summary>
		/// Set by Initialize from the "ExplicitDataObjectCommunicationServer" entry; both sequences
		/// send their write requests through it.
		/// </summary>
		private IExplicitDataObjectCommunicationServer _commServer;
		/// <summary>
		/// Read from the "SequenceDomain" entry; each command handler builds a new SequenceContext
		/// in this domain.
		/// </summary>
		private string _sequenceDomain;
		/// <summary>
		/// Assigned only through SetSegmentContainer and null until then; ResetAllNodeMeasuredBits
		/// requires it.
		/// </summary>
		private SegmentOnlineDeviceModelContainer _segmentContainer;

		//-------------------------------------------------------------

		#region IDecoratable members

		/// <summary>
		/// Decorate method of this container.
		/// </summary>
		/// <param name="name">Name of container; used for logging and debugging.</param>
		/// <param name="forceInternal">Internal flag.</param>
		/// <param name="initializationFinished">Initialization handler.</param>
		/// <param name="isSession">Session flag.</param>
		public override void Decorate(
			string name, 
			bool forceInternal, 
			DecorationFinishedHandler initializationFinished,
			bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			// register events
			ClearDataValues.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);
			// These eight code-writing commands share ExecuteResetCommand, which tells them apart
			// by comparing the sender against each field.
			RemoveAllInactiveUnconfiguredNodesInternal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);
			ResetNodeCountersInternal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);
			ResetAllNodeMeasuredBitsInternal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);
			ResetAllAlarms.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);
			RemoveInactiveUnconfiguredNodeInternal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);
			Clear60kAndHistoryCounters.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);
			ResetNodeBackgroundCountersInternal.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ExecuteResetCommand);

			// The argument-less ResetNodeCounters has its own handler, which resets every node of
			// the short list instead of a single node.
			ResetNodeCounters.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ResetNodeCounters_ExecuteCommandEvent);

			// The short-list lookup is deferred to DecorationFinished, which runs once the
			// initialization handler signals that decoration has finished.
			initializationFinished.DecorationFinished += new DecorationFinishedDelegate(DecorationFinished);
		}

		#endregion

		#region IDataObjectContainer members

		/// <summary>
		/// Filled in DecorationFinished; Sequence_ResetNodeCounters reads the node addresses from
		/// it.
		/// </summary>
		private GenericListDataObject<NodesShortListItem> _nodesShortListDataObject;

		private void DecorationFinished()
		{
			// The path is resolved from this container's tree node; the `as` cast yields null if
			// the object is missing or of another type, which the assertion below then reports.
			_nodesShortListDataObject = Treenode.FindDataObject("^.Nodes.NODES_SHORT_LIST")
				as GenericListDataObject<NodesShortListItem>;
			DbC.Assert(this, _nodesShortListDataObject != null, "NODES_SHORT_LIST not found");
		}

		/// <summary>
		/// Initialtion of container.
		/// </summary>
		/// <param name="initData">Initial data.</param>
		public override void Initialize(IDictionary initData)
		{
			// get sequence domain
			_sequenceDomain = initData["SequenceDomain"] as string;

			// get communication server
			_commServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;

			// Both values are checked only after being read, so a missing key or an entry of the
			// wrong type (the cast gives null) fails here, before base initialization runs.
			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _commServer);

			// finish
			base.Initialize(initData);
		}

		#endregion

		/// <summary>
		/// SetSegmentContainer.
		/// </summary>
		/// <param name="segmentContainer">Segment container.</param>
		public void SetSegmentContainer(SegmentOnlineDeviceModelContainer segmentContainer)
		{
            // Stored for ResetAllNodeMeasuredBits, which walks the node data records of this
            // segment container.
            _segmentContainer = segmentContainer;
		}

		/// <summary>
		/// Execute reset command event handler. 
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void ExecuteResetCommand(object sender, CommandExecutionEventArgs e)
		{
			// Initialize must have run before any reset command is executed.
			DbC.RequireMemberNotNull(this, _sequenceDomain);
			// Every command handled here writes the same register, so a new reset command is
			// refused while a write of that register is still active.
			DbC.Require(this, !C_H1_RESET_CMD_INTERNAL.IsWriteCommandActive,
				"C_H1_RESET_CMD_INTERNAL is currently being used by another command!");

			// compute command code
			UInt16 commandCode = 0; 
			// Each sender maps to one flag in the high byte; for example ResetAllAlarms gives
			// 0x1000 and ClearDataValues gives 0x0100.
			if (sender == ClearDataValues)
				commandCode = CLEAR_DATA_VALUES_CONST;
			else if (sender == RemoveAllInactiveUnconfiguredNodesInternal)
				commandCode = REMOVE_UNCONFIGURED_NODES_CONST;
			else if (sender == ResetNodeCountersInternal)
				commandCode = RESET_NODE_APPEARANCE_CONST;
			else if (sender == ResetAllNodeMeasuredBitsInternal)
				commandCode = RESET_ALL_NODE_MEASURED_BITS_CONST;
			else if (sender == ResetAllAlarms)
				commandCode = RESET_ALL_ALARMS_CONST;
			else if (sender == RemoveInactiveUnconfiguredNodeInternal)
				commandCode = REMOVE_NODE_FROM_NODE_REF_LIST_CONST;
			else if (sender == Clear60kAndHistoryCounters)
				commandCode = CLEAR_60K_AND_HISTORY_COUNTERS_CONST;
			else if (sender == ResetNodeBackgroundCountersInternal)
				commandCode = RESET_NODE_BACKGROUND_COUNTERS_CONST;
			else
				DbC.Fail(this, "Unknown dataobject " + sender + " triggered this command.");
			
			// examine arguments
			byte nodeNumber;
			// Only these three commands address a single node; their 8-bit argument becomes the
			// low byte of the code.
			if (sender == ResetNodeCountersInternal || sender == RemoveInactiveUnconfiguredNodeInternal 
				|| sender == ResetNodeBackgroundCountersInternal)
			{
				DbC.Require(this, sender is U8CommandDataObject, 
					"For this command, we need an U8CommandDataObject");

				// A byte fills bits 0–7 and every flag lies in bits 8–15, so the OR cannot disturb
				// the flag: node 5 with ResetNodeCountersInternal gives 0x0400 | 0x05 = 0x0405.
				if ((sender as U8CommandDataObject).GetU8Argument(out nodeNumber)) 
					commandCode |= nodeNumber;
				else
					DbC.Fail(this, "This command needs an U8 as argument");
			}
			else
				DbC.Assert(this, String.IsNullOrEmpty(e.Argument), 
					"This command takes no argument");

			// execute command asynchronously
			SequenceContext context = new SequenceContext(_sequenceDomain);

			// e.Command is passed on rather than sender; the sequence reports success on it and
			// compares it to decide on the measured-bits follow-up.
			Sequence_WriteResetCmd(context, e.Command, commandCode);
		}

		/// <summary>
		/// Written as a step machine: ExecutionPosition below 0 throws as not started, 0 does
		/// nothing, 1 writes the code and waits for the response, and 2 or more throws as already
		/// finished.
		/// </summary>
		[Sequence]
		private void Sequence_WriteResetCmd(SequenceContext context, CommandDataObject sender, UInt16 value)
		{
			// Identifies step 1 to WaitForResponse.
			int position;

			// read variables from instance variables
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();

			// initialization
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			switch (context.ExecutionPosition)
			{
				case 0:
					// Position 0 performs no work and leaves the state at Running.
					break;
				case 1: // write command
					position = 1;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();

					// write command to DE layer
					DbC.RequireMemberNotNull(this, _commServer);
					// The code is placed into the shared register object before the write request
					// is issued for it.
					C_H1_RESET_CMD_INTERNAL.Value = value;
					_commServer.Sequence_WriteDataObjectRequest(context.NewChild(), 
						C_H1_RESET_CMD_INTERNAL);
					// After yielding, if WaitForResponse returns true the method returns here; the
					// response check, follow-up and success report run only on a pass where it
					// returns false.
					context.Yield();

					// analyze response
					if (context.WaitForResponse(position)) return;
					// Any response other than a single-object write response fails the assertion;
					// the measured-bits command clears the local status bits only after this check
					// has passed.
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));

					// finishing commands
					if (sender == ResetAllNodeMeasuredBitsInternal)
						ResetAllNodeMeasuredBits();

					// finish write operation
					sender.ExecutionFinishedWithSuccess();
					// The command object is told of success before the context is marked
					// Succeeded.
					context.ExecutionState = SequenceContext.SequenceExecutionState.Succeeded;

					// done
					goto default;
				// Reached by fall-through from step 1 as well as for any position other than 0 and
				// 1; only positions 2 and above throw.
				default: 
					if (context.ExecutionPosition >= 2) throw new ExecutionFinishedException();
					break;
			}
		}

		#region Additional code for CLEAR_DATA_VALUES command (Pep 10404)
		/// <summary>
		/// ResetAllNodeMeasuredBits
		/// </summary>
		private void ResetAllNodeMeasuredBits()
		{
			// SetSegmentContainer must have been called before this command is executed.
			DbC.Require(this, _segmentContainer != null, "_segmentContainer not set");

			// reset "Node measured"-bits
			UInt16 nodeStatus;
			NodeStatusDevice status;
			// Covers every record in D_NODE_DATA_DEVICE, not only the nodes listed in the short
			// list.
			foreach (NodeDataRecordDataObject nodeDataRecord 
						 in _segmentContainer.NodesInternal.D_NODE_DATA_DEVICE)
			{
				nodeStatus = nodeDataRecord.D_NODE_STATUS.Value;
				// Clears only the bit with value 16 and keeps all others: status 0x0013 becomes
				// 0x0003; the int result of the AND is cast back to 16 bits.
				status = new NodeStatusDevice((UInt16)(nodeStatus & (~16)));
				// The new status is written through VariantValue as a U16Value built from the
				// NodeStatusDevice.
				nodeDataRecord.D_NODE_STATUS.VariantValue = 
					new U16Value(status.Value);
			}
		}
		#endregion
		
		#region Additional code for 11404 

		/// <summary>
		/// NODES_SHORT_LIST
		/// </summary>
		private void ResetNodeCounters_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// Only the sequence domain is required here; this command takes no argument and builds
			// no single command code.
			DbC.RequireMemberNotNull(this, _sequenceDomain);

			// execute command asynchronously
			SequenceContext context = new SequenceContext(_sequenceDomain);
            
			// As in ExecuteResetCommand, e.Command is handed to the sequence, which reports
			// success on it.
			Sequence_ResetNodeCounters(context, e.Command);
		}

		/// <summary>
		/// Same step layout as Sequence_WriteResetCmd; step 1 sends one value per short-list node
		/// in a single multi-value write request.
		/// </summary>
		[Sequence]
		private void Sequence_ResetNodeCounters(SequenceContext context, 
			CommandDataObject sender)
		{
			// Built in step 1 as parallel arrays in which entry i pairs the register object with
			// the value for node i.
			IDataObjectBase[] dataObjects = null;
			CoDIAValue[] values = null;
			int i = 0;

			int position;

			// read variables from instance variables
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();

			// initialization
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			switch (context.ExecutionPosition)
			{
				case 0:
					break;
				case 1: // write command
					position = 1;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();

					// write command to DE layer
					DbC.RequireMemberNotNull(this, _commServer, _nodesShortListDataObject);
					// With an empty short list no request is sent, and the command still reports
					// success.
					if (_nodesShortListDataObject.Value.Length > 0)
					{
						dataObjects = new IDataObjectBase[
							_nodesShortListDataObject.Value.Length];
						values = new CoDIAValue[
							_nodesShortListDataObject.Value.Length];
						for (i = 0; i < _nodesShortListDataObject.Value.Length; i++)
						{
							// Every entry names the same register, so the single request carries
							// one value for it per node.
							dataObjects[i] = C_H1_RESET_CMD_INTERNAL;
							// Uses the same layout as the single-node code: a node with ADDRESS 7
							// gives 0x0400 | 7 = 0x0407.
							values[i] = new U16Value((UInt16)(
								RESET_NODE_APPEARANCE_CONST 
								| _nodesShortListDataObject.Value[i].ADDRESS));
						}

						// fire request command
						_commServer.Sequence_WriteMultipleDataObjectValuesRequest(
							context.NewChild(), (UInt16)_DE_StatementId.H1_ResetCmd, 
							dataObjects, values);
						context.Yield();

						// analyze response
						if (context.WaitForResponse(position)) return;
						// Only a multi-object write response passes; any other response type fails
						// the assertion before success is reported.
						DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse));
					}

					// finish write operation
					sender.ExecutionFinishedWithSuccess();
					context.ExecutionState = SequenceContext.SequenceExecutionState.Succeeded;

					// done
					goto default;
				default: 
					// Positions 2 and above mean the sequence already ran to completion.
					if (context.ExecutionPosition >= 2) throw new ExecutionFinishedException();
					break;
			}
		}
		#endregion

		#region Dependency Implementation class

		/// <summary>
		/// Computes ResetCommandIsActive from the single argument named in its Dependency
		/// attribute, C_H1_RESET_CMD_INTERNAL.
		/// </summary>
		private class IsTrueIfWriteCommandActive : ArgumentListeningDependencyBase
		{  
			public override void PerformDbCChecks()
			{
				// Checks the wiring: exactly one U16DataObject argument and a BooleanDataObject
				// target, matching the attribute on ResetCommandIsActive.
				DbC.Require(this, Arguments.Length == 1, 
					"NotDAWritableIfWriteCommandActive requires exactly one argument - C_H1_RESET_CMD_INTERNAL");
				DbC.Require(this, Arguments[0] is U16DataObject , 
					"Argument shall be of type U16DataObject");
				DbC.Require(this, DataObject is BooleanDataObject,
					"Destination object shall be of type BooleanDataObject");
			}

			public override void Calculate(object sender)
			{
				U16DataObject argument0 = Arguments[0] as U16DataObject;
				BooleanDataObject outputValue = DataObject as BooleanDataObject;

				// The output becomes true while the register has a write in progress, which is the
				// same flag ExecuteResetCommand checks before issuing a new code.
				outputValue.Value = argument0.IsWriteCommandActive;
			}
		}

		#endregion
	}
}
