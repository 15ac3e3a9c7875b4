/*
 * Turns each of seven writable commands into a call of a named online function on the main port
 * and stores the answer, in Parameters for most commands and in the main port's current
 * configuration for SetTopology. Decorate attaches one handler per command; a handler creates a
 * SequenceContext in the configured sequence domain and starts a resumable sequence through
 * StartSequence and Sequence_Command_Proxy. Each sequence runs its function in a child context and
 * then either continues inline or saves its locals on the context stack and returns, to be
 * re-entered at a higher ExecutionPosition when the answer arrives. Inputs come from
 * ScanPortSettings, or from the topology for SetTopology, and are read once at the first entry.
 * Both Initialize methods must run before any command executes, and each sequence ends by
 * reporting success or error on its CommandDataObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Shared.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.UserInteraction;
using FunctionExecutionService = PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;
using Briririx.Services.CommonLibrary;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using DiagGateway = AlleLix.DiagGateway;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	/// <summary>
	/// Container of the online commands sent to the ALVATEC server through the main port; each command
	/// runs as a resumable sequence and reports completion through its CommandDataObject.
	/// </summary>
	public class AlvatecOnlineCommandsContainer : DataObjectContainerBase
	{
	  /// <summary>
	  /// Each command field gets its handler in Decorate; executing one starts the matching
	  /// sequence, which reports its outcome back through ExecutionFinishedWithSuccess or
	  /// ExecutionFinishedWithError on that same object.
	  /// </summary>
	  [NoConstraints, DAWritable]
		public CommandDataObject GetTopologyCommand;
		[DAWritable, NoConstraints]
		public CommandDataObject SetTopologyCommand;
		[NoConstraints, DAWritable]
		public CommandDataObject GetPortsCommand;
		[DAWritable, NoConstraints]
		public CommandDataObject ScanPortCommand;
		[DAWritable, NoConstraints]
		public CommandDataObject GetMaxRequestTimeoutCommand;
		[DAWritable, NoConstraints]
		public CommandDataObject FindNeighboursCommand;
		[NoConstraints, DAWritable]
		public CommandDataObject LocateDiagGatewaysCommand;

		/// <summary>
		/// Receives the results: in this class CONFIGURATION, AVAILABLE_PORTS, SCAN_PORT,
		/// MAX_REQUEST_TIMEOUTS, NEIGHBOURS and LOCATE_DIAG_GATEWAYS are each written by the
		/// success branch of one sequence, so a failed call leaves the old value in place.
		/// </summary>
		public AlvatecParametersContainer Parameters;
		/// <summary>
		/// Supplies the inputs read at position 0 of the ScanPort, GetMaxRequestTimeout,
		/// FindNeighbours and LocateDiagGateways sequences; because they are read only at the
		/// start, later changes do not affect a sequence that is already waiting.
		/// </summary>
		public ScanPortSettingsContainer ScanPortSettings;

		/// <summary>
		/// Domain passed to every SequenceContext the handlers create; set only by
		/// Initialize(IDictionary).
		/// </summary>
		private string _sequenceDomain;
		/// <summary>
		/// Runs every online function; it is set by Initialize(mainPort, topology) and checked for
		/// null at the start of each sequence rather than when it is assigned.
		/// </summary>
		private StaticMainPortBase _mainPort;
		private IAlvatecTopology _topology;
		/// <summary>
		/// Shows the error and information dialogs of SetTopology, using the request identifier of
		/// the running sequence context.
		/// </summary>
		private BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer _messagingServer;

		#region Init & Decoratore
		/// <summary>
		/// Stores the port and topology without checks; it must be called before the first command
		/// executes, since every sequence requires _mainPort and SetTopology reads _topology.
		/// </summary>
		public void Initialize(StaticMainPortBase mainPort, IAlvatecTopology topology)
		{
			_mainPort = mainPort;
			_topology = topology;
		}
		/// <summary>
		/// The as casts turn an entry of another type into null, and the checks that follow then
		/// reject it before the base class is initialized.
		/// </summary>
		public override void Initialize(IDictionary initData)
		{
			_messagingServer = initData["MessagingService"] as BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer;
			_sequenceDomain = initData["SequenceDomain"] as string;
			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _messagingServer);

			base.Initialize(initData);
		}
		/// <summary>
		/// The handlers are attached after the base decoration, so the command fields must be
		/// non-null once base.Decorate returns. Each call adds one more handler per command, so a
		/// second Decorate call would start two sequences for a single execution.
		/// </summary>
		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			this.GetTopologyCommand.ExecuteCommandEvent += new  System.EventHandler< PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs > (GetTopologyCommand_ExecuteCommandEvent);
			this.SetTopologyCommand.ExecuteCommandEvent += new  System.EventHandler< PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs > (SetTopologyCommand_ExecuteCommandEvent);
			this.GetPortsCommand.ExecuteCommandEvent += new  System.EventHandler< PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs > (GetPortsCommand_ExecuteCommandEvent);
			this.ScanPortCommand.ExecuteCommandEvent += new  System.EventHandler< PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs > (ScanPortCommand_ExecuteCommandEvent);
			this.GetMaxRequestTimeoutCommand.ExecuteCommandEvent += new  System.EventHandler< PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs > (GetMaxRequestTimeoutCommand_ExecuteCommandEvent);
			this.FindNeighboursCommand.ExecuteCommandEvent += new  System.EventHandler< PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs > (FindNeighboursCommand_ExecuteCommandEvent);
			this.LocateDiagGatewaysCommand.ExecuteCommandEvent += new  System.EventHandler< PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs > (this.LocateDiagGatewaysCommand_ExecuteCommandEvent);
		}
		#endregion

		#region Command Handler
		/// <summary>
		/// Runs a command's sequence (written in the step form: it keeps its sender in
		/// SequenceParameters[0] across its waits) as a sequence of the co-routine framework.
		/// </summary>
		private static void StartSequence(SequenceContext context, Action<SequenceContext, CommandDataObject> sequence, CommandDataObject sender)
		{
			// Registering the proxy as the sequence function lets the framework call one fixed
			// static method; the proxy expects the command at slot 0 and the delegate at slot 1 of
			// SequenceParameters.
			context.ContextInformation.SequenceFunction = Sequence_Command_Proxy;
			CoRoutine.ExecuteSequence(context, sender, sequence);
		}

		/// <summary>
		/// Recovers the delegate from slot 1 and the command from slot 0 and invokes the sequence,
		/// so a resumed sequence receives the command that its previous run stored back into slot 0
		/// before returning.
		/// </summary>
		[SequenceImplementationFound]
		[SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
		private static void Sequence_Command_Proxy(SequenceContext context)
		{
			((Action<SequenceContext, CommandDataObject>)context.SequenceParameters[1])(context, (CommandDataObject)context.SequenceParameters[0]);
		}

		/// <summary>
		/// GetTopology Command Event Handler
		/// </summary>
		void GetTopologyCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// A new context for each execution means that two runs of the same command share no
			// saved state.
			SequenceContext context = new SequenceContext(_sequenceDomain);
			StartSequence(context, this.Sequence_ExecuteGetTopologyCommand, e.Command);
		}
		/// <summary>
		/// Position 0 is the first entry and starts GetTopology on the main port in a child
		/// context; position 1 is the re-entry after an asynchronous answer. Any other positive
		/// position throws ExecutionFinishedException and a negative one
		/// ExecutionNotStartedException. On success the returned configuration is written to
		/// Parameters.CONFIGURATION.
		/// </summary>
		[SequenceImplementation]
		void Sequence_ExecuteGetTopologyCommand(SequenceContext context, CommandDataObject sender )
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			FunctionExecutionService.FunctionExecutionResultData GetTopologyResult = null;
			OnlineHelperFunctions.GetTopologyResult onlineResult = null;
			// On re-entry the saved locals are popped in reverse push order: GetTopologyResult is
			// pushed before onlineResult, so onlineResult comes off first. Adding a local means
			// changing the push list and this pop list in mirror order.
			if (context.ExecutionPosition > 0)
			{
				onlineResult = (OnlineHelperFunctions.GetTopologyResult)context.PopObject();
				GetTopologyResult = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				case 1:
				break;
				case 0:
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.RequireMemberNotNull(this, _mainPort);
					// The child context runs the named function; null means no parameters are
					// sent.
					_mainPort.Sequence_ExecuteOnlineFunction(context.NewChild(), "GetTopology", null, true);
					context.Yield();
					// A true result means the answer is still pending: the locals are saved, the
					// command is put back into slot 0 for the proxy, and the method returns, to be
					// re-entered at position 1. On false the answer is already there and execution
					// falls through to the result handling below.
					if (context.WaitForResponse(1))
					{
						context.PushObject(GetTopologyResult);
						context.PushObject(onlineResult);
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
				}
				break;
				default:
					throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// The same result handling serves the inline path and the resumed path. The asserts
			// require a FunctionExecutionResultData whose FunctionResult is a GetTopologyResult; a
			// failed call only reports an error, with no dialog.
			if (context.ExecutionResult.IsSuccessful())
			{
				GetTopologyResult = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, GetTopologyResult != null, "Did not get FunctionResult");
				DbC.Assert(this, GetTopologyResult.FunctionResult != null, "Did not get FunctionResult");
				onlineResult = GetTopologyResult.FunctionResult as OnlineHelperFunctions.GetTopologyResult;
				DbC.Assert(this, onlineResult != null, "Did not get FunctionResult");
				Parameters.CONFIGURATION.VariantValue = onlineResult.Config;
				sender.ExecutionFinishedWithSuccess();
			}
			else
			{
				sender.ExecutionFinishedWithError();
			}
			// Finished is set on both outcomes, only after the command has been told its result.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		}

		/// <summary>
		/// SetTopology Command Event Handler
		/// </summary>
		void SetTopologyCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			StartSequence(context, this.Sequence_ExecuteSetTopologyCommand, e.Command);
		}
		/// <summary>
		/// Positions: 0 is the first entry, 1 follows the SetTopology answer, 2 follows the
		/// no-communication dialog and 3 follows the invalid-topology dialog. Positions 2 and 3
		/// both end the command with an error without reading the dialog answer, so a dialog never
		/// turns the command into a success.
		/// </summary>
		[SequenceImplementation]
		void Sequence_ExecuteSetTopologyCommand(SequenceContext context, CommandDataObject sender )
		{
			AlvatecConfigValue config = null;
			FunctionExecutionService.FunctionExecutionResultData SetTopologyResult=null, GetTopologyResult=null;
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Pops GetTopologyResult, SetTopologyResult and config in reverse of their push order.
			// Each of the three suspension points pushes the same three values, so this single pop
			// block fits every re-entry.
			if (context.ExecutionPosition > 0)
			{
				GetTopologyResult = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
				SetTopologyResult = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
				config = (AlvatecConfigValue)context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				case 1:
					break;
				case 2:
				case 3:
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					sender.ExecutionFinishedWithError();
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}
				case 0:
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.RequireMemberNotNull(this, _mainPort);
					DbC.RequireMemberNotNull(this, _messagingServer);

					// Only when every member constraint of this container holds is anything sent;
					// otherwise an error dialog is shown and the command fails without the server
					// being contacted.
					if (AllMembersConstraintsSatisfied)
					{
						// The configuration is built from the uncloned topology tree and kept in
						// config so that, once the server accepts it, the same value becomes the
						// main port's current configuration.
						config = new AlvatecConfigValue(_topology.TopologyTree.UnclonedValue.GetALVATECConfiguration());
						_mainPort.Sequence_ExecuteOnlineFunction(context.NewChild(), "SetTopology", new OnlineHelperFunctions.SetTopologyParameters(config), true);
						context.Yield();
						if (context.WaitForResponse(1))
						{
							context.PushObject(config);
							context.PushObject(SetTopologyResult);
							context.PushObject(GetTopologyResult);
							context.SequenceParameters[0] = sender;
							return;
						}
						context.BreakAfterYield = true;
					}
					else
					{
						_messagingServer.ShowInputDialogRequest(
								context.RequestIdentifier,
								new LocalizedStringValue("Alvatec.Strings", "MessageBox.SetTopology.InvalidSession.Title", "1372359c-9155-4ee8-bb4c-e43e32d75f49", "Failed setting Topology to ALVATEC server", "Error Message title when set topology failed because of invalid session"),
								new LocalizedStringValue("Alvatec.Strings", "MessageBox.SetTopology.InvalidSession.Text", "ad17e688-2a56-40bf-a2cd-9faabbe84b8a", 
									"The given ALVATEC Topology is invalid and contains not allowed tags or addresses.\r\nPlease correct the ALVATEC Topology before setting topology.", "Error Message text when set topology failed because of invalid session"),
								BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogIcon.Error,
								BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButtons.Ok,
								BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButton.None);
						context.Yield();
						// A pending dialog answer suspends the sequence until it resumes at
						// position 3, which fails the command; if the dialog is answered before
						// the yield, the lines below fail it at once.
						if (context.WaitForResponse(3))
						{
							context.PushObject(config);
							context.PushObject(SetTopologyResult);
							context.PushObject(GetTopologyResult);
							context.SequenceParameters[0] = sender;
							return;
						}
						context.BreakAfterYield = true;
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						sender.ExecutionFinishedWithError();
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
					}
				}
				break;
				default:
					throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// A successful SetTopology must return no FunctionResult; only then is the sent config
			// copied into CurrentAlvatecConfig, so the stored configuration changes only after the
			// server has accepted it.
			if (context.ExecutionResult.IsSuccessful())
			{
				SetTopologyResult = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, SetTopologyResult != null, "Did not get FunctionResult");
				DbC.Assert(this, SetTopologyResult.FunctionResult == null, "Got a FunctionResult, but did not expect one");
				_mainPort.AlvatecDatasetBase.CurrentAlvatecConfig.Value = config.Value;
				sender.ExecutionFinishedWithSuccess();
			}
			else
			{
				// On failure the result data is read into GetTopologyResult and must carry a
				// ResponseCode. A response message of exactly No communication set shows an
				// information dialog; any other message fails the command without a dialog.
				GetTopologyResult = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, GetTopologyResult != null, "Did not get FunctionResult");
				DbC.Assert(this, GetTopologyResult.FunctionResult == null, "Got a FunctionResult, but did not expect one");
				DbC.Assert(this,GetTopologyResult.ResponseCode != null, "Did not get a Response code, but expected one");
				if (GetTopologyResult.ResponseCode.Message == "No communication set")
				{
					_messagingServer.ShowInputDialogRequest(
							context.RequestIdentifier,
							new LocalizedStringValue("Alvatec.Strings", "MessageBox.SetTopology.NoCommunicationSet.Title", "f8f8e5dd-2660-448d-8d14-6fadaf4e26f4", "Failed setting Topology to ALVATEC server", "Error Message title when set topology failed because of communication not set"),
							new LocalizedStringValue("Alvatec.Strings", "MessageBox.SetTopology.NoCommunicationSet.Text", "1de752c6-3b39-4fae-a39c-9758d1a3dc7d",
								"No communication allowed.\r\nPlease enable communication of the ALVATEC DTM.", "Error Message text when set topology failed because of communication not set"),
							BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogIcon.Information,
							BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButtons.Ok,
							BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButton.None);
					context.Yield();
					// Suspends until the dialog is answered and resumes at position 2; an answer
					// given before the yield continues to the error report below.
					if (context.WaitForResponse(2))
					{
						context.PushObject(config);
						context.PushObject(SetTopologyResult);
						context.PushObject(GetTopologyResult);
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
				}
				// Reached for any other response message and after a dialog answered inline; both
				// end in an error.
				sender.ExecutionFinishedWithError();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		}

		/// <summary>
		/// GetPorts Command Event Handler
		/// </summary>
		void GetPortsCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			StartSequence(context, this.Sequence_ExecuteGetPortsCommand, e.Command);
		}
		/// <summary>
		/// Follows the same pattern as GetTopology: no parameters are sent, and on success the port
		/// list from the GetPortsResult replaces Parameters.AVAILABLE_PORTS.
		/// </summary>
		[SequenceImplementation]
		void Sequence_ExecuteGetPortsCommand(SequenceContext context, CommandDataObject sender )
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			FunctionExecutionService.FunctionExecutionResultData GetPortsResult = null;
			OnlineHelperFunctions.GetPortsResult onlineResult = null;
			if (context.ExecutionPosition > 0)
			{
				onlineResult = (OnlineHelperFunctions.GetPortsResult)context.PopObject();
				GetPortsResult = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				case 1:
				break;
				case 0:
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.RequireMemberNotNull(this, _mainPort);
					_mainPort.Sequence_ExecuteOnlineFunction(context.NewChild(), "GetPorts", null, true);
					context.Yield();
					if (context.WaitForResponse(1))
					{
						context.PushObject(GetPortsResult);
						context.PushObject(onlineResult);
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
				}
				break;
				default:
					throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			if (context.ExecutionResult.IsSuccessful())
			{
				GetPortsResult = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, GetPortsResult != null, "Did not get FunctionResult");
				DbC.Assert(this, GetPortsResult.FunctionResult != null, "Did not get FunctionResult");
				onlineResult = GetPortsResult.FunctionResult as OnlineHelperFunctions.GetPortsResult;
				DbC.Assert(this, onlineResult != null, "Did not get GetPortsResult");
              Parameters.AVAILABLE_PORTS.Value = onlineResult.Ports;
				sender.ExecutionFinishedWithSuccess();
			}
			else
			{
				sender.ExecutionFinishedWithError();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		}

		/// <summary>
		/// ScanPort Command Event Handler
		/// </summary>
		void ScanPortCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			StartSequence(context, this.Sequence_ExecuteScanPortCommand, e.Command);
		}
		/// <summary>
		/// Scans one port between two addresses taken from ScanPortSettings; for example Port P
		/// with StartAddress 1 and EndAddress 10 becomes a single ScanPortSettings(P, 1, 10) entry
		/// in the array sent to the server. On success the result goes to Parameters.SCAN_PORT; on
		/// a scan-specific failure the serialized exception is handed to the command as error data.
		/// </summary>
		[SequenceImplementation]
		void Sequence_ExecuteScanPortCommand(SequenceContext context, CommandDataObject sender )
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			string port = null;
			// startPort and endPort are boxed as byte when pushed and unboxed with (byte) when
			// popped; unboxing needs the exact type, so changing either local's type without
			// changing its cast makes the resume throw InvalidCastException.
			byte startPort = 0, endPort = 0;
			FunctionExecutionService.FunctionExecutionResultData ScanPortResultContext = null;
			OnlineHelperFunctions.ScanPortResult onlineResult = null;
			FunctionExecutionService.FunctionExecutionResultData responseContext = null;
			AlvatecScanPortException ex = null;            
			string alvatecScanPortException = "";
			AlvatecCommunicationContext.ScanPortSettings[] scanPortSettings = null;
			string[] scanPortException = null; 
			// Ten values come off in reverse push order: scanPortException, pushed last, comes off
			// first, and port, pushed first, comes off last.
			if (context.ExecutionPosition > 0)
			{
				scanPortException = (string[])context.PopObject();
				scanPortSettings = (AlvatecCommunicationContext.ScanPortSettings[])context.PopObject();
            alvatecScanPortException = (string)context.PopObject();
				ex = (AlvatecScanPortException)context.PopObject();
            responseContext = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
            onlineResult = (OnlineHelperFunctions.ScanPortResult)context.PopObject();
            ScanPortResultContext = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
				endPort = (byte)context.PopObject();
				startPort = (byte)context.PopObject();
				port = (string)context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				case 1:
				break;
				case 0:
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.RequireMemberNotNull(this, _mainPort);
					port = ScanPortSettings.Port.Value;
					startPort = ScanPortSettings.StartAddress.Value;
					endPort = ScanPortSettings.EndAddress.Value;													
					scanPortSettings = new AlvatecCommunicationContext.ScanPortSettings[] { new AlvatecCommunicationContext.ScanPortSettings(port, startPort, endPort) };
					_mainPort.Sequence_ExecuteOnlineFunction(context.NewChild(), "ScanPort", new OnlineHelperFunctions.ScanPortParameters(scanPortSettings), true);
					context.Yield();
					if (context.WaitForResponse(1))
					{
						context.PushObject(port);
						context.PushObject(startPort);
						context.PushObject(endPort);
						context.PushObject(ScanPortResultContext);
						context.PushObject(onlineResult);
						context.PushObject(responseContext);
						context.PushObject(ex);
						context.PushObject(alvatecScanPortException);
						context.PushObject(scanPortSettings);
						context.PushObject(scanPortException);
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
				}
				break;
				default:
					throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			if (context.ExecutionResult.IsSuccessful())
			{
				ScanPortResultContext = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, ScanPortResultContext != null, "Did not get FunctionResult");
				DbC.Assert(this, ScanPortResultContext.FunctionResult != null, "Did not get FunctionResult");
				onlineResult = ScanPortResultContext.FunctionResult as OnlineHelperFunctions.ScanPortResult;
				DbC.Assert(this, onlineResult != null, "Did not get ScanPortResult");
				Parameters.SCAN_PORT.Value = onlineResult.Result;
				sender.ExecutionFinishedWithSuccess();
			}
			else
			{
				responseContext = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				// Only a ResponseCode of type AlvatecScanPortException is passed on, serialized
				// with SerializationHelper and delivered as a one-element string array; any other
				// failure, including a missing result or response code, ends with a plain error.
				if (responseContext != null && responseContext.ResponseCode != null && responseContext.ResponseCode is AlvatecScanPortException)
				{
					ex = (AlvatecScanPortException)responseContext.ResponseCode;
					alvatecScanPortException = SerializationHelper.Serialize(ex);
					scanPortException = new string[] { alvatecScanPortException };
					sender.ExecutionFinishedWithError(scanPortException);
				}
				else
				{
					sender.ExecutionFinishedWithError();
				}
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		}

		/// <summary>
		/// GetMaxRequestTimeout Command Event Handler
		/// </summary>
		void GetMaxRequestTimeoutCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			StartSequence(context, this.Sequence_ExecuteGetMaxRequestTimeoutCommand, e.Command);
		}
		/// <summary>
		/// Asks the server for the maximum request timeouts of the ports listed in
		/// ScanPortSettings.MaxRequestTimeoutPorts and stores them in
		/// Parameters.MAX_REQUEST_TIMEOUTS.
		/// </summary>
		[SequenceImplementation]
		void Sequence_ExecuteGetMaxRequestTimeoutCommand(SequenceContext context, CommandDataObject sender )
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			string[] ports=null;
			OnlineHelperFunctions.GetMaxRequestTimeoutParameters parameters = null;
			FunctionExecutionService.FunctionExecutionResultData GetMaxRequestTimeoutResultContext = null;
			OnlineHelperFunctions.GetMaxRequestTimeoutResult onlineResult = null;
			// Four values pop in reverse push order: onlineResult first and ports last.
			if (context.ExecutionPosition > 0)
			{
				onlineResult = (OnlineHelperFunctions.GetMaxRequestTimeoutResult)context.PopObject();
				GetMaxRequestTimeoutResultContext = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
				parameters = (OnlineHelperFunctions.GetMaxRequestTimeoutParameters)context.PopObject();
				ports = (string[])context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				case 1:
				break;
				case 0:
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.RequireMemberNotNull(this, _mainPort);
					ports = ScanPortSettings.MaxRequestTimeoutPorts.Value;
					// An empty port list fails this precondition before anything is sent to the
					// server.
					DbC.Require(this, ports.Length > 0, "ScanPortSettings.MaxRequestTimeoutPorts must be set before executing GetMaxRequestTimeout");
					parameters = new OnlineHelperFunctions.GetMaxRequestTimeoutParameters(new AlvatecCommunicationContext.MaxRequestTimeoutSettings(ports));
					_mainPort.Sequence_ExecuteOnlineFunction(context.NewChild(), "GetMaxRequestTimeout", parameters, true);
					context.Yield();
					if (context.WaitForResponse(1))
					{
						context.PushObject(ports);
						context.PushObject(parameters);
						context.PushObject(GetMaxRequestTimeoutResultContext);
						context.PushObject(onlineResult);
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
				}
				break;
				default:
					throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			if (context.ExecutionResult.IsSuccessful())
			{
				GetMaxRequestTimeoutResultContext = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, GetMaxRequestTimeoutResultContext != null, "Did not get FunctionResult");
				DbC.Assert(this, GetMaxRequestTimeoutResultContext.FunctionResult != null, "Did not get FunctionResult");
				onlineResult = GetMaxRequestTimeoutResultContext.FunctionResult as OnlineHelperFunctions.GetMaxRequestTimeoutResult;
				DbC.Assert(this, onlineResult != null, "Did not get GetMaxRequestTimeoutResult");
             Parameters.MAX_REQUEST_TIMEOUTS.Value = onlineResult.MaxRequestTimeouts;
				sender.ExecutionFinishedWithSuccess();
			}
			else
			{
				sender.ExecutionFinishedWithError();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		}

		/// <summary>
		/// FindNeighbours Command Event Handler
		/// </summary>
		void FindNeighboursCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			StartSequence(context, this.Sequence_ExecuteFindNeighboursCommand, e.Command);
		}
		/// <summary>
		/// Asks the server for the neighbour subnets of the gateways in
		/// ScanPortSettings.DiagGateways and stores a filtered copy in Parameters.NEIGHBOURS; the
		/// overall status from the server's answer is passed through unchanged.
		/// </summary>
		[SequenceImplementation]
		void Sequence_ExecuteFindNeighboursCommand(SequenceContext context, CommandDataObject sender )
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			string[] diagGateways=null;
			OnlineHelperFunctions.FindNeighboursParameters parameters = null;
			FunctionExecutionService.FunctionExecutionResultData FindNeighboursResultContext = null;
			OnlineHelperFunctions.FindNeighboursResult onlineResult = null;
			// The loop variables are saved at the suspension point even though they still hold
			// their initial null or zero values there, because the single pop block below must
			// match the push list exactly.
			System.Collections.ArrayList Subnets = null,DiagGateWays = null;
			AlleLix.NeighboursNet neighbourNet = null;
			AlleLix.DiagGateway gateway = null;
			String[] productGroups = null;
			String productGroup = null;
			AlleLix.NeighboursNet[] resultSubnets = null;
			int k = 0;
			DiagGateway[] netGateways = null;
			int l = 0;
			char[] sep = null;
			string[] strs = null;
			int m = 0;
			// Seventeen values pop in reverse push order: m, pushed last, comes off first and
			// diagGateways comes off last. k, l and m were boxed as int and must be unboxed as
			// int.
			if (context.ExecutionPosition > 0)
			{
				m = (int)context.PopObject();
				strs = (string[])context.PopObject();
				sep = (char[])context.PopObject();
				l = (int)context.PopObject();
				netGateways = (DiagGateway[])context.PopObject();
				k = (int)context.PopObject();
				resultSubnets = (AlleLix.NeighboursNet[])context.PopObject();
				productGroup = (string)context.PopObject();
				productGroups = (String[])context.PopObject();
				gateway = (DiagGateway)context.PopObject();
				neighbourNet = (AlleLix.NeighboursNet)context.PopObject();
				DiagGateWays = (System.Collections.ArrayList)context.PopObject();
				Subnets = (System.Collections.ArrayList)context.PopObject();
				onlineResult = (OnlineHelperFunctions.FindNeighboursResult)context.PopObject();
				FindNeighboursResultContext = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
				parameters = (OnlineHelperFunctions.FindNeighboursParameters)context.PopObject();
				diagGateways = (string[])context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				case 1:
				break;
				case 0:
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.RequireMemberNotNull(this, _mainPort);
					diagGateways = ScanPortSettings.DiagGateways.Value;
					parameters = new OnlineHelperFunctions.FindNeighboursParameters(new AlvatecCommunicationContext.FindNeighboursSettings(diagGateways));
					_mainPort.Sequence_ExecuteOnlineFunction(context.NewChild(), "FindNeighbours", parameters, true);
					context.Yield();
					if (context.WaitForResponse(1))
					{
						context.PushObject(diagGateways);
						context.PushObject(parameters);
						context.PushObject(FindNeighboursResultContext);
						context.PushObject(onlineResult);
						context.PushObject(Subnets);
						context.PushObject(DiagGateWays);
						context.PushObject(neighbourNet);
						context.PushObject(gateway);
						context.PushObject(productGroups);
						context.PushObject(productGroup);
						context.PushObject(resultSubnets);
						context.PushObject(k);
						context.PushObject(netGateways);
						context.PushObject(l);
						context.PushObject(sep);
						context.PushObject(strs);
						context.PushObject(m);
						context.SequenceParameters[0] = sender;
						return;
					}
					context.BreakAfterYield = true;
				}
				break;
				default:
					throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			if (context.ExecutionResult.IsSuccessful())
			{
				FindNeighboursResultContext = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, FindNeighboursResultContext != null, "Did not get FunctionResult");
				DbC.Assert(this, FindNeighboursResultContext.FunctionResult != null, "Did not get FunctionResult");
				onlineResult = FindNeighboursResultContext.FunctionResult as OnlineHelperFunctions.FindNeighboursResult;
				DbC.Assert(this, onlineResult != null, "Did not get FindNeighboursResult");
				Subnets = new System.Collections.ArrayList();
				DiagGateWays = new System.Collections.ArrayList();
				// Each subnet is rebuilt with only the gateways whose product group qualifies,
				// while its name, status and IsLocal flag are copied unchanged.
				resultSubnets = onlineResult.Result.Subnets;
				//Removing Diaggateways that are not marked as "QuameRen Diagnostic Gateway"
				k=0; while(k < resultSubnets.Length){
					neighbourNet = resultSubnets[k];
					// One ArrayList is reused for every subnet and cleared first; ToArray copies
					// its contents, so clearing it does not empty the arrays already placed in
					// earlier rebuilt subnets.
					DiagGateWays.Clear();
					netGateways = neighbourNet.DiagGateways;
					l=0; while(l < netGateways.Length){
						gateway = netGateways[l];
						productGroup = gateway.ProductGroup;
							sep = new char[1];
							sep[0] = ';';
						// ProductGroup is a ';'-separated list; a gateway is kept if any entry
						// equals "QuameRen Diagnostic Gateway" or "DGW_V1" exactly, with case
						// and spaces significant, and it is added at most once because of the
						// break.
						productGroups = productGroup.Split(sep);
						strs=productGroups;
						m = 0; while(m < strs.Length){
							productGroup=strs[m];
							if(productGroup == "QuameRen Diagnostic Gateway" || productGroup == "DGW_V1"){
								DiagGateWays.Add(gateway);
								break;
							}m++;
						}l++;
					}
					// A non-local subnet is kept even when none of its gateways qualify, and then
					// carries an empty gateway array; a local subnet survives only if at least one
					// gateway qualifies. For example, a local subnet whose only gateway has
					// product group Router;Switch is dropped, while the same gateway with
					// Router;DGW_V1 keeps it.
					if(!neighbourNet.IsLocal || DiagGateWays.Count>0)
						Subnets.Add(new AlleLix.NeighboursNet(neighbourNet.Name,neighbourNet.Status,(AlleLix.DiagGateway[])DiagGateWays.ToArray(typeof(AlleLix.DiagGateway)),neighbourNet.IsLocal));
				k++;}
				// If the server returns no subnets, the loop never runs and NEIGHBOURS still
				// receives a status with an empty subnet array.
				Parameters.NEIGHBOURS.Value = new AlleLix.FindNeighboursStatus(onlineResult.Result.Result,(AlleLix.NeighboursNet[])Subnets.ToArray(typeof(AlleLix.NeighboursNet)));
				sender.ExecutionFinishedWithSuccess();
			}
			else
			{
				sender.ExecutionFinishedWithError();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		}
		
		/// <summary>
		/// Starts the LocateDiagGateways sequence for this execution with a new context in the
		/// configured sequence domain, in the same way as the other handlers.
		/// </summary>
		void LocateDiagGatewaysCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			SequenceContext context = new SequenceContext(_sequenceDomain);
			StartSequence(context, this.Sequence_ExecuteLocateDiagGatewaysCommand, e.Command);
		}
		/// <summary>
		/// Sends the gateways in ScanPortSettings.LocateDiagGateways together with the LocateEnable
		/// flag, and stores the server's results in Parameters.LOCATE_DIAG_GATEWAYS.
		/// </summary>
		[SequenceImplementation]
		void Sequence_ExecuteLocateDiagGatewaysCommand(SequenceContext context, CommandDataObject sender )
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			string[] diagGateways = null;
			bool locableEnable = false;
			OnlineHelperFunctions.LocateDiagGatewaysParameters parameters = null;
			FunctionExecutionService.FunctionExecutionResultData LocateDiagGatewaysResultContext = null;
			OnlineHelperFunctions.LocateDiagGatewaysResult onlineResult = null;
			if (context.ExecutionPosition > 0)
			{
				// Five values pop in reverse push order; locableEnable was boxed as bool and must
				// be unboxed as bool.
				onlineResult = (OnlineHelperFunctions.LocateDiagGatewaysResult)context.PopObject();
				LocateDiagGatewaysResultContext = (FunctionExecutionService.FunctionExecutionResultData)context.PopObject();
				parameters = (OnlineHelperFunctions.LocateDiagGatewaysParameters)context.PopObject();
				locableEnable = (bool)context.PopObject();
				diagGateways = (string[])context.PopObject();
			}

			switch (context.ExecutionPosition)
			{
				case 1:
					break;
				case 0:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						DbC.RequireMemberNotNull(this, _mainPort);
						diagGateways = ScanPortSettings.LocateDiagGateways.Value;
						locableEnable = ScanPortSettings.LocateEnable.Value;
						parameters = new OnlineHelperFunctions.LocateDiagGatewaysParameters(new AlvatecCommunicationContext.LocateDiagGatewaysSettings(diagGateways, locableEnable));
						_mainPort.Sequence_ExecuteOnlineFunction(context.NewChild(), "LocateDiagGateways", parameters, true);
						context.Yield();
						if (context.WaitForResponse(1))
						{
							context.PushObject(diagGateways);
							context.PushObject(locableEnable);
							context.PushObject(parameters);
							context.PushObject(LocateDiagGatewaysResultContext);
							context.PushObject(onlineResult);
							context.SequenceParameters[0] = sender;
							return;
						}
						context.BreakAfterYield = true;
					}
					break;
				default:
					throw new ExecutionFinishedException();
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			if (context.ExecutionResult.IsSuccessful())
			{
				LocateDiagGatewaysResultContext = context.ExecutionResult.Result as FunctionExecutionService.FunctionExecutionResultData;
				DbC.Assert(this, LocateDiagGatewaysResultContext != null, "Did not get FunctionResult");
				DbC.Assert(this, LocateDiagGatewaysResultContext.FunctionResult != null, "Did not get FunctionResult");
				onlineResult = LocateDiagGatewaysResultContext.FunctionResult as OnlineHelperFunctions.LocateDiagGatewaysResult;
				DbC.Assert(this, onlineResult != null, "Did not get LocateDiagGatewaysResult");             
				// Results are stored only on success; a failed call leaves LOCATE_DIAG_GATEWAYS
				// unchanged and only reports an error on the command.
				Parameters.LOCATE_DIAG_GATEWAYS.Value = onlineResult.Results;
				sender.ExecutionFinishedWithSuccess();
			}
			else
			{
				sender.ExecutionFinishedWithError();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			return;
		}
		#endregion
	}
}
