/*
 * GUI port that owns a commissioning session and copies the port's connection state into the
 * commissioning container's IsConnected value. It also replaces online-port deactivation with a
 * resumable two-step sequence. The override prepares a SequenceContext and hands the proxy to
 * CoRoutine.ExecuteSequence. The implementation first cancels commissioning, then runs the base
 * deactivation, and resumes by ExecutionPosition after each child step.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace Briririx.Fdh1.DeviceModel
{
	/// <summary>
	///  Device model GUI port class
	/// </summary>
	[ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
	[RequiredService("DataSync",typeof(IDataSynchronizationServer))]
	[ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
	public class CommissioningGuiPort : OnlineGuiPort
	{
		/// <summary>
		///  Creates the port with a commissioning session and hooks the connection indications.
		/// </summary>
		public CommissioningGuiPort() : base(true, new Commissioning.CommissioningSession())
		{
			// Both handlers write to the session's commissioning container, so the session passed
			// to the base constructor must be a CommissioningSession.
			ConnectedIndication+=new EventHandler(CommissioningGuiPortConnectedIndication);
			DisconnectedIndication += new EventHandler(CommissioningGuiPortDisconnectedIndication);
		}

		/// <summary>
		/// Typed view that hides the base property; the as cast gives null if the session is some
		/// other type.
		/// </summary>
		protected new Commissioning.CommissioningSession SessionDataObjectContainer => base.SessionDataObjectContainer as Commissioning.CommissioningSession;

		private void Sequence_DeactivateOnlinePort_Impl(SequenceContext context)
		{
			// Negative position means not started, 1 and 2 resume after the matching child, above
			// 2 means finished, and 0 runs from the start.
			if(context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if(context.ExecutionPosition == 1) goto __sequencePosition1;
			if(context.ExecutionPosition == 2) goto __sequencePosition2;
			if(context.ExecutionPosition > 2) throw new ExecutionFinishedException();
			// Commissioning is cancelled as a child sequence before the base deactivation starts.
			SessionDataObjectContainer.Commissioning.Sequence_CancelCommissioning(context.NewChild(), null);
			context.Yield();
			// When WaitForResponse(1) returns true the method returns, and the next entry jumps to
			// position 1.
			if(context.WaitForResponse(1)) return;
			context.BreakAfterYield = true;
			__sequencePosition1:
			base.Sequence_DeactivateOnlinePort(context.NewChild());
			context.Yield();
			if(context.WaitForResponse(2)) return;
			context.BreakAfterYield = true;
			__sequencePosition2:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_DeactivateOnlinePort_Proxy(SequenceContext context)
		{
			Sequence_DeactivateOnlinePort_Impl(context);
		}

		protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
		{
			// A null context starts a fresh run; a disposed one cannot be reused.
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			// The coroutine calls the proxy, which forwards to the implementation with the same
			// context.
			context.ContextInformation.SequenceFunction = Sequence_DeactivateOnlinePort_Proxy;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		void CommissioningGuiPortConnectedIndication(object sender, EventArgs e)
		{

			SessionDataObjectContainer.Commissioning.IsConnected.Value = true;

		}

		void CommissioningGuiPortDisconnectedIndication(object sender, EventArgs e)
		{
			SessionDataObjectContainer.Commissioning.IsConnected.Value = false;
		}
	}

}
