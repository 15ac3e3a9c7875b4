/*
 * Exposes a history export session as an online data-access port whose activation and deactivation
 * each run as a one-step sequence. Each protected Sequence_ override wraps a proxy delegate in a
 * SequenceContext and hands it to CoRoutine.ExecuteSequence. The proxy calls the matching Impl
 * method, which calls Activate or Deactivate on SessionDataObjectContainer cast to
 * HistoryExportSession. Session init data extends the base's with an EAdmTime entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using static Briririx.Services.CommonLibrary.CommonFunctions;

namespace Briririx.Adm.DeviceModel
{
	[ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer), typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
	[ProvidedService(typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionServer), typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionClient))]
	[RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
	public class HistoryExportGuiPort : DataAccessServerOnlinePortBase
	{
		/// <summary>
		/// Hands the base a new HistoryExportSession. The sequence bodies expect
		/// SessionDataObjectContainer to be a HistoryExportSession, because their as-cast would
		/// otherwise yield null.
		/// </summary>
		public HistoryExportGuiPort() : base(true, new HistoryExportSession())
		{
		}

		protected override void Initialize()
		{
		}

		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			// Answers the services request right away, without looking up the DataSync service
			// declared on the class.
			base.InitializeServicesResponse();
		}

		protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
		{
			base.GetSessionInitData(requiredServices, initData);
			// The entry is keyed by the enum type's full name and holds EAdmTime.G.
			// IDictionary.Add throws if that key is already present.
			initData.Add(typeof(EAdmTime).FullName, EAdmTime.G);
		}

		#region Sequence Implementations
		#region Sequence SequenceOfIncomingOrders
		[SequenceImplementationFound]
		private void Sequence_ActivateOnlinePort_Proxy_5C77C826(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ActivateOnlinePort_Impl_5C77C826(context);
		}

		private void Sequence_ActivateOnlinePort_Impl_5C77C826(SequenceContext context)
		{
			// Only execution position 0 runs the body: a negative position means the sequence
			// never started, and a position above 0 means its single step has already run.
			if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

			// Breaks into the debugger when the coroutine diagnostics report an automatic
			// breakpoint for this context.
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
			// Activate signals
			(SessionDataObjectContainer as HistoryExportSession).Activate();

			// Reached only after Activate returns, so an exception from Activate leaves the state
			// at Running.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		protected override void Sequence_ActivateOnlinePort(SequenceContext context)
		{
			SequenceFunction function = new SequenceFunction(Sequence_ActivateOnlinePort_Proxy_5C77C826);

			// A null context is replaced by a fresh one. A disposed context is rejected, because a
			// finished sequence cannot be rerun on it.
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = function;
			// The sequence takes no parameters, so an empty array is passed.
			object[] parameters = new object[]{ };
			CoRoutine.ExecuteSequence(context, parameters);
		}
		#endregion
		#region Sequence SequenceOfOutgoingOrders
		[SequenceImplementationFound]
		private void Sequence_DeactivateOnlinePort_Proxy_DA18AEB1(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_DeactivateOnlinePort_Impl_DA18AEB1(context);
		}

		private void Sequence_DeactivateOnlinePort_Impl_DA18AEB1(SequenceContext context)
		{
			// These are the same position guards as activation, so only position 0 reaches
			// Deactivate.
			if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
			// Deactivate signals
			(SessionDataObjectContainer as HistoryExportSession).Deactivate();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
		{
			SequenceFunction function = new SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_DA18AEB1);

			// Context handling is the same as activation, with the deactivation proxy bound as the
			// sequence function.
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = function;
			object[] parameters = new object[]{ };
			CoRoutine.ExecuteSequence(context, parameters);
		}
		#endregion
		#endregion
	}
}
