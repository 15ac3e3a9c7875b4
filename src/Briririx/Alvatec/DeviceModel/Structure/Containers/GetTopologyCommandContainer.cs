/*
 * Runs the get-topology command as a resumable sequence. When GetTopologyCommand fires, a
 * SequenceContext over the configured domain drives a step function through three stages. It
 * starts the online command and waits, then checks its result and requests a timer synchronization
 * and waits again, then turns the returned configuration into a topology. Collaborators come from
 * Initialize and from the Set methods, which must be called before the command executes. Between
 * stages the step function saves its locals on the context and returns, and ChangedIndication
 * resumes it once the subscribed command reaches a finished state.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Shared.DataObjects;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.TopologyHandling;
using AlleLix;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	/// <summary>
	///  Start reading Topology from ALVATEC (GSD)
	/// </summary>
	public class GetTopologyCommandContainer : DataObjectContainerBase, ISyncSubscriber
	{
		/// <summary>
		/// Domain for every SequenceContext built by the execute handler; Initialize rejects a
		/// missing value.
		/// </summary>
		private string _sequenceDomain;
		IModuleTimerServer _timerServer;
		
		/// <summary>
		/// These four are filled only through the matching Set methods; the execute handler checks
		/// the online commands, topology and communication containers for null before starting.
		/// </summary>
		private AlvatecOnlineCommandsSessionContainer _onlineCommands;
		private AlvatecTopologyObject _topologyContainer;
		/// <summary>
		/// Template topology from Initialize that the importer combines with the read
		/// configuration; the result is stored in _topologyContainer, not here.
		/// </summary>
		private AlvatecTopologyObject _deviceModelTopology;
		private TopologySession _sessionContainer;
		private CommunicationInformationContainer _communicationInformation;

		[DAWritable]
		[ConstantErrorHelp("Alvatec.Strings", "GetTopoloyContainer.GetTopologyCommand.Help", "d9084a80-7ec4-471e-9126-6abce7ea4f01", "GetTopology from ALVATEC", "Helptext GetTopology from ALVATEC command")]
		[ConstantLabel("Alvatec.Strings", "GetTopoloyContainer.GetTopologyCommand.Label", "e984c62e-b145-4bb6-845b-077b8bf70cdb", "Get Topology from ALVATEC", "Command GetTopologyFromAlvatec Label")]
		[NoConstraints]
		public PrireLin.Frameworks.DataObjects.CommandDataObject GetTopologyCommand;
		
		public override void  Initialize(IDictionary initData)
		{
			base.Initialize (initData);
			// Each key must hold a value of the right type, because "as" yields null on a mismatch
			// and the DbC checks below then fail.
			_sequenceDomain = initData ["SequenceDomain"] as string;
			_timerServer = initData ["ModuleTimerServer"] as IModuleTimerServer;
			_deviceModelTopology = initData ["DeviceModelTopology"] as AlvatecTopologyObject;

			#region initialization tests:
			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _timerServer);
			DbC.RequireMemberNotNull(this, _deviceModelTopology);
			#endregion
		}
		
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
		
		public override void  Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate (name, forceInternal, initializationFinished, isSession);
			// The handler is attached only here, so executing the command before Decorate starts
			// nothing in this class.
			GetTopologyCommand.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(GetTopologyCommand_ExecuteCommandEvent);
		}

		
		/// <summary>
		/// Starts at -1 and holds the request identifier of the running sequence, which
		/// ChangedIndication passes to ContinueSequence.
		/// </summary>
		private int _commandIdentifier = -1;
		
		private void GetTopologyCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			#region Precondition:
			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _onlineCommands);
			DbC.RequireMemberNotNull(this, _timerServer);
			DbC.RequireMemberNotNull(this, _topologyContainer);
			DbC.RequireMemberNotNull(this, _communicationInformation);
			#endregion
			
			// A new context per execution, so each run starts again at position 0.
			SequenceContext sequenceContext = new SequenceContext(_sequenceDomain);
			Sequence_GetTopology(sequenceContext, e.Command);
		}
		
		private bool CheckCommunicationSet()
		{
			DbC.RequireMemberNotNull(this, _communicationInformation);
			return _communicationInformation.CommunicationEnabled.Value;
		}

		/// <summary>
		/// Step function keyed by context.ExecutionPosition: 0 starts the online command, 1 checks
		/// its outcome and requests timer synchronization, 2 imports the topology. Before each
		/// suspension it pushes alvatecConfig then topology and stores the command in
		/// SequenceParameters[0], so the proxy can call back in with the same arguments.
		/// </summary>
		private void Sequence_GetTopology_Impl_6AC96EBF(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject command)
		{
			ALVATECConfig alvatecConfig = default(ALVATECConfig);
			TEAlvatec topology = default(TEAlvatec);

			if (context.ExecutionPosition < 0) { throw new ExecutionNotStartedException (); }

			context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionRunning;
			// On re-entry the locals are popped in reverse push order, topology first; at position
			// 0 nothing has been pushed yet.
			if (context.ExecutionPosition != 0)
			{
				topology = (TEAlvatec)context.PopObject();
				alvatecConfig = (ALVATECConfig)context.PopObject();
			}

			int position = context.ExecutionPosition;
			// Positions above 2 mean the sequence already completed.
			if (position > 2) { throw new ExecutionFinishedException(); }

			if (position == 0)
			{
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { System.Diagnostics.Debugger.Break(); };

				// The identifier is stored before subscribing, so a finish notification arriving
				// right after StartCommand can resume this sequence.
				_commandIdentifier = context.RequestIdentifier;
				_onlineCommands.GetTopologyCommand.AddUsingSubscriber(this);
				_onlineCommands.GetTopologyCommand.StartCommand();

				context.Yield();
				// If WaitForResponse(1) is true the sequence suspends and later re-enters at
				// position 1; otherwise BreakAfterYield is set and control falls through to the
				// next stage in this same call.
				if (context.WaitForResponse(1))
				{
					context.PushObject(alvatecConfig);
					context.PushObject(topology);
					context.SequenceParameters[0] = command;
					return;
				}
				context.BreakAfterYield = true;
			}

			// Also reached directly from position 0 by fall-through, and after resuming at 1,
			// where both popped locals are still defaults.
			if (position <= 1)
			{
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { System.Diagnostics.Debugger.Break(); };

				// Unsubscribing before the state check stops later changes of the online command
				// from resuming this sequence again.
				_onlineCommands.GetTopologyCommand.RemoveUsingSubscriber(this);
				if (_onlineCommands.GetTopologyCommand.State == ECommandState.ExecutionFinishedWithError)
				{
					// set correct resultScreen whether communcation is enabled or not
					if (CheckCommunicationSet() == false)
						_sessionContainer.WizardResultDescription.Value = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportFromAlvatecFailed.CommunicationNotSet", "fbda4c36-8dc6-421b-9c09-4aee354fd233", "Cannot read Topology from the ALVATEC.\r\nCommunication not set on the ALVATEC DTM.", "Error message when Get Topology from ALVATEC failed becuase of communication not set");
					else
						_sessionContainer.WizardResultDescription.Value = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportFromAlvatecFailed.Message", "4f8ac378-6f7c-47d0-8dc5-d933211a5aed", "Cannot read Topology from the ALVATEC. Please check if:\r\n- ALVATEC is started\r\n- ALVATEC connection parameters are set\r\n- ALVATEC Dtm is connected", "Error message when Get Topology from ALVATEC failed");

					_sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
					command.ExecutionFinishedWithError();
					context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
					return;
				}
				// Resumption from this request re-enters at position 2, which reads the
				// configuration.
				_timerServer.SynchronizeRequest (context.RequestIdentifier);

				context.Yield();
				if (context.WaitForResponse(2))
				{
					context.PushObject(alvatecConfig);
					context.PushObject(topology);
					context.SequenceParameters[0] = command;
					return;
				}
				context.BreakAfterYield = true;
			}

			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { System.Diagnostics.Debugger.Break(); };

			// Reached only when the online command did not end with error; the configuration is
			// read from its parameters, not from the popped local.
			alvatecConfig = _onlineCommands.Parameters.CONFIGURATION.Value;
			topology = TopologyImporter.CreateFromAlvatecConfig(_deviceModelTopology.Value, alvatecConfig);
			_topologyContainer.Value = topology;

			// Marks the session as changed so the new topology counts as a session modification.
			_topologyContainer.IsSessionModified = true;
			command.ExecutionFinishedWithSuccess();

			context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
		}

		[SequenceImplementationFound]
		private void Sequence_GetTopology_Proxy_6AC96EBF(SequenceContext context)
		{
			// Slot 0 holds the command, whether set before a suspension or supplied when the
			// sequence first started.
			object[] parameters = context.SequenceParameters;
			Sequence_GetTopology_Impl_6AC96EBF(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
		}

		private void Sequence_GetTopology(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject command)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_GetTopology_Proxy_6AC96EBF);
            // A null context is replaced by one without a domain.
            if (context == null) context = new SequenceContext();

            // A finished sequence disposes its context, so reusing it for a new run is refused.
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, command);
		}

		/// <summary>
		/// Resumes the waiting sequence only when the sending command has finished with success or
		/// with error; any other state change is ignored. DeviceModelCommandDataObject senders are
		/// checked first, and other CommandDataObject senders take the same decision in the second
		/// branch.
		/// </summary>
		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			if ((sender is DeviceModelCommandDataObject))
			{
				if ((sender as DeviceModelCommandDataObject).State != ECommandState.ExecutionFinishedWithSuccess && (sender as DeviceModelCommandDataObject).State != ECommandState.ExecutionFinishedWithError)
				{
					return;
				}
				BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ContinueSequence(_commandIdentifier);
			}
			else if (sender as PrireLin.Frameworks.DataObjects.CommandDataObject != null)
			{
				if ((sender as PrireLin.Frameworks.DataObjects.CommandDataObject).State == ECommandState.ExecutionFinishedWithSuccess || (sender as PrireLin.Frameworks.DataObjects.CommandDataObject).State == ECommandState.ExecutionFinishedWithError)
				{
					BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ContinueSequence(_commandIdentifier);
				}
			}
		}
	}
}
