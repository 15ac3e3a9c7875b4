/*
 * Owns the ALVATEC comm master adapter and wires it into the module framework. Initialize creates
 * the adapter. InitializeServicesRequest then gives it a system failure client, a module timer,
 * its servers and two boolean options, and hooks the state machine's activate and deactivate
 * requests. Activation is answered at once. Deactivation runs as a co-routine sequence in the
 * shutdown domain: it waits for the adapter, then for the module's sequence domain to empty. Other
 * ports reach the adapter, the dummy parent server and worker-thread registration through the
 * public members.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Infrastructure.Threading;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;

namespace Briririx.Alvatec.CommServer
{
	/// <summary>
	/// The dummy parent and config evaluation services are fetched below with true as the third
	/// argument and may be null. Messaging is asserted non-null.
	/// </summary>
	[OptionallyRequiredService("DummyParentCommunication", typeof(ITransactionManagementServer))]
	[OptionallyRequiredService("ConfigEval", typeof(IAlvatecConfigEvaluationServer))]
	[RequiredService("Messaging", typeof(IMessagingServer))] 
	public class StaticMainPort : MainPortBase
	{
		/// <summary>
		/// Called by these ports when the first connection from COMX gets opened
		/// </summary>
		private AlvatecCommMasterAdapter _alvatecCommMaster;
		/// <summary>
		/// Created in Initialize, so it is null before that call. GetServiceClient and the
		/// state-machine handlers require it.
		/// </summary>
		public AlvatecCommMasterAdapter AlvatecCommMaster { get { return _alvatecCommMaster; } }

		/// <summary>
		/// This dummy parent communication port is only used when the
		/// RAKData of the ALVATEC is the parameter database for this ADM.
		/// This is the dummyness server for this communication server.
		/// </summary>
		private ITransactionManagementServer _dummyParentCommServer;
		/// <summary>
		/// Null when DummyParentCommunication is not connected.
		/// AlvatecDirectPortTransactionServerPort passes it to every transaction server it builds.
		/// </summary>
		public ITransactionManagementServer DummyParentCommServer { get { return _dummyParentCommServer; } }

		public const string DummyParentCommunicationPortAlias = "DummyParentCommunication";
		public const string ConfigEvalAlias = "ConfigEval";
		public const string MessagingPortPortAlias = "Messaging";

		protected override void Initialize()
		{
			_alvatecCommMaster = new AlvatecCommMasterAdapter(
					ResourceManager, SequenceDomain);
		}

		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			// The application server is cast with as, so the system failure client is null if it
			// lacks ISystemFailureClient. The explicit ITimerServer cast below throws
			// InvalidCastException instead.
			ISystemFailureClient systemFailureClient = ApplicationServer as ISystemFailureClient;
			_alvatecCommMaster.SetSystemFailureClient(systemFailureClient);
			_alvatecCommMaster.SetTimerServer(new ModuleTimerServer(SequenceDomain, ModuleName,
					                                            new ModuleTimerClient(), (ITimerServer)ApplicationServer));
			
			IAlvatecConfigEvaluationServer alvatecConfigEvaluation = requiredServices.GetService(StaticMainPort.ConfigEvalAlias,
				typeof(IAlvatecConfigEvaluationServer), true) as IAlvatecConfigEvaluationServer;

			IMessagingServer messagingClient = requiredServices.GetService(StaticMainPort.MessagingPortPortAlias,
				typeof(IMessagingServer)) as IMessagingServer;

			_dummyParentCommServer = requiredServices.GetService(StaticMainPort.DummyParentCommunicationPortAlias,
				typeof(ITransactionManagementServer), true) as ITransactionManagementServer;
			
			// Only messaging is checked; a null config evaluation or dummy parent server is passed
			// to the comm master as is.
			DbC.Assert(this, messagingClient != null, "Didn't get messaging server");
			_alvatecCommMaster.SetServers(alvatecConfigEvaluation, _dummyParentCommServer, messagingClient);

			StatemachineContribution.ModuleActivateRequest += new StateChangeRequestDelegate(StatemachineContribution_ActivateRequest);
			StatemachineContribution.ModuleDeactivateRequest += new StateChangeRequestDelegate(StatemachineContribution_DeactivateRequest);

			StatemachineContribution.AddModuleWorkerThread(_alvatecCommMaster);

			try
			{
				// A missing or non-boolean FailOnOutdatedAlvatec attribute is only logged; the comm
				// master keeps its default.
				bool failOnOutdatedAlvatec = GetBooleanConfigAttribute("FailOnOutdatedAlvatec");
				_alvatecCommMaster.FailOnOutdatedAlvatec = failOnOutdatedAlvatec;
			}
			catch (Exception e)
			{
				Log.Warn(this, "InitializeServicesRequest: converting FailOnOutdatedAlvatec attribute to bool failed", e);
			}
			
			try
			{
				bool isPrm = GetBooleanConfigAttribute("IsPrm");
				_alvatecCommMaster.IsPrm = isPrm;
			}
			catch (Exception e)
			{
				Log.Warn(this, "InitializeServicesRequest: converting IsPrm attribute to bool failed", e);
			}

            // The response comes only after the adapter, the state-machine handlers, the
            // worker-thread registration and both config options are set up.
            InitializeServicesResponse();
		}

		public override BrinoLin.Services.AbstractService.IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
		{
			DbC.RequireParameterNotNull(this, portAliasName);
			DbC.RequireParameterNotNull(this, requestedService);
			DbC.RequireMemberNotNull(this, _alvatecCommMaster);

			// Each known alias and type pair gets a new client of the matching kind. A matching
			// alias with any other type falls through to the base.
			if (portAliasName == ConfigEvalAlias && requestedService == typeof(IAlvatecConfigEvaluationServer))
				return new AlvatecConfigEvaluationClient();
			else if (portAliasName == MessagingPortPortAlias && requestedService == typeof(IMessagingServer))
				return new MessagingClient();
			else if (portAliasName == DummyParentCommunicationPortAlias && requestedService == typeof(ITransactionManagementServer))
				return new TransactionManagementClient();
			return base.GetServiceClient(portAliasName, requestedService);
		}

		private void StatemachineContribution_ActivateRequest(int requestId)
		{
			DbC.RequireMemberNotNull(this, _alvatecCommMaster);
			// Activation is synchronous: the adapter is activated and success is reported in the
			// same call, with no sequence involved.
			_alvatecCommMaster.Activate();
			StatemachineContribution.ModuleActivateResponse(requestId, CoDIAException.Success);
		}

		private void StatemachineContribution_DeactivateRequest(int requestId)
		{
			Sequence_Deactivate(new SequenceContext(SequenceDomainShutdown), requestId);
		}

		/// <summary>
		/// Step form of the deactivation sequence: deactivates the comm master and, if it is still
		/// pending, yields until it continues this sequence; then reports deactivation once no
		/// co-routines are still running.
		/// </summary>
		private void Sequence_Deactivate_Impl(SequenceContext context, int requestId)
		{
			// ExecutionPosition drives a two-step sequence. Position 0 is the first entry and 1
			// the resumption after the adapter continues it; a negative position or one above 1
			// throws.
			if (context.ExecutionPosition < 0) { throw new ExecutionNotStartedException(); }
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1) { throw new ExecutionFinishedException(); }
			if (context.ExecutionPosition == 0)
			{
				DbC.RequireMemberNotNull(this, _alvatecCommMaster);
				// If Deactivate returns true, the adapter is done and execution falls through to
				// the domain check. If it returns false, the sequence yields and returns when
				// WaitForResponse(1) says to wait; otherwise it sets BreakAfterYield and
				// continues.
				if (!_alvatecCommMaster.Deactivate(context.RequestIdentifier, SequenceDomainShutdown))
				{
					context.Yield();
					if (context.WaitForResponse(1))
						return;
					context.BreakAfterYield = true;
				}
			}

			// The module only reports deactivation (to the state machine, which asked) once no
			// co-routines of its domain are still running.
			if (CoRoutine.SequenceDomains.IsEmptyDomain(SequenceDomain))
				StatemachineContribution.ModuleDeactivateResponse(requestId, CoDIAException.Success);
			else
			{
				// handler is declared as null first so that the anonymous method can refer to
				// itself and unsubscribe. The name check skips events for other domains, and
				// unsubscribing before responding sends the response only once.
				SequenceDomains.EmptyDomainEventHandler handler = null;
				handler = delegate(string domainName)
				{
					if (domainName != SequenceDomain)
						return;
					CoRoutine.SequenceDomains.OnDomainEmpty -= handler;
					StatemachineContribution.ModuleDeactivateResponse(requestId, CoDIAException.Success);
				};
				CoRoutine.SequenceDomains.OnDomainEmpty += handler;
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_Deactivate_Proxy(SequenceContext context)
		{
			// The request id given to CoRoutine.ExecuteSequence in Sequence_Deactivate comes back
			// here as the first sequence parameter and is unboxed to int.
			Sequence_Deactivate_Impl(context, (int)context.SequenceParameters[0]);
		}

		private void Sequence_Deactivate(SequenceContext context, int requestId)
		{
			context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_Deactivate_Proxy);
			CoRoutine.ExecuteSequence(context, requestId);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && !this._disposed)
			{
				LogTrace.Method.Disposing(this);

				// The adapter is disposed first and then removed from the state machine's worker
				// threads if a contribution exists. The _disposed check limits this to one
				// explicit dispose.
				_alvatecCommMaster.Dispose();
				if (StatemachineContribution != null)
					StatemachineContribution.RemoveModuleWorkerThread(_alvatecCommMaster);
			}

			base.Dispose(disposing);
		}

		public void AddModuleWorkerThread(IModuleWorkerThread workerThread)
		{
			// Calls made after disposal, or while there is no state machine contribution, are
			// dropped silently.
			if(!this._disposed && StatemachineContribution != null)
				StatemachineContribution.AddModuleWorkerThread(workerThread);
		}

		public void RemoveModuleWorkerThread(IModuleWorkerThread workerThread)
		{
			if(!this._disposed && StatemachineContribution != null)
				StatemachineContribution.RemoveModuleWorkerThread(workerThread);
		}
	}
}
