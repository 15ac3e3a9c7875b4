/*
 * Online port for the failure margin test, built around a new FailureMarginTestSession. Connect
 * and disconnect events set the session's FailureMarginTest.IsConnected flag. Deactivation is
 * overridden as a coroutine sequence: the entry method prepares a SequenceContext and hands it to
 * CoRoutine.ExecuteSequence, which calls the proxy and then the step implementation. The steps
 * first cancel the failure margin test, then run the base deactivation, then mark the context
 * Finished.
 */
using System;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Fdh1.DeviceModel.FailureMarginTest;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Fdh1.DeviceModel.Online;
using Briririx.Adm.DeviceModel;
namespace Briririx.Fdh1.DeviceModel {
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
public class FailureMarginTestGuiPort : OnlineGuiPort {
    public FailureMarginTestGuiPort()
        : base(true, (Fdh1SystemOnlineSession)(new FailureMarginTestSession())) {
                	// The handlers are attached here so the IsConnected flag tracks every later
                	// connect and disconnect of this port.
                	this.ConnectedIndication += FailureMarginTestGuiPortConnectedIndication;
			this.DisconnectedIndication += FailureMarginTestGuiPortDisconnectedIndication;
    }
    /// <summary>
    /// Hides the base property with a typed view; as yields null if the container is not a
    /// FailureMarginTestSession, though the constructor passes one.
    /// </summary>
    protected FailureMarginTestSession SessionDataObjectContainer {
        get {
            return (base.SessionDataObjectContainer as FailureMarginTestSession);
        }
    }
            protected override void Sequence_DeactivateOnlinePort(SequenceContext context) {
            SequenceFunction sequenceFunction;
            sequenceFunction = new SequenceFunction(this.Sequence_DeactivateOnlinePort_Proxy_1EBA578E);
            // A null context starts a fresh run; a disposed one belongs to a finished run and
            // cannot be reused.
            if ((context == null)) {
                context = new SequenceContext();
            }
            if (context.IsDisposed()) {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is dis" +
                        "posed. Re-create the SequenceContext object or set it to null to start sequenc" +
                        "e again.");
            }
            // The proxy must be bound before ExecuteSequence so the coroutine knows which step
            // method to run.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters;
            sequenceParameters = new object[] {
            };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
    [SequenceImplementationFound()]
    private void Sequence_DeactivateOnlinePort_Proxy_1EBA578E(SequenceContext context) {
        object[] parameters = context.SequenceParameters;
        Sequence_DeactivateOnlinePort_Impl_1EBA578E(context);
    }
        private void Sequence_DeactivateOnlinePort_Impl_1EBA578E(SequenceContext context) {
		if (context.ExecutionPosition < 0) {
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
		}
		context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
		// Step 0 starts the cancel as a child sequence and yields. If WaitForResponse(1) is true
		// the method returns here, and 1 is the position of the block that follows; otherwise
		// BreakAfterYield is set and control falls straight through.
		if (context.ExecutionPosition == 0) {
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                System.Diagnostics.Debugger.Break();
            }
			this.SessionDataObjectContainer.FailureMarginTest.Sequence_CancelFailureMarginTest(context.NewChild(), null);
			context.Yield();
			if (context.WaitForResponse(1)) {
				return;
			}
			else {
				context.BreakAfterYield = true;
			}
		}
		if (context.ExecutionPosition == 1) {
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                System.Diagnostics.Debugger.Break();
            }
			// The base deactivation runs only after the cancel step, so the test is stopped before
			// the port itself is deactivated.
			base.Sequence_DeactivateOnlinePort(context.NewChild());
			context.Yield();
			if (context.WaitForResponse(2)) {
				return;
			}
			else {
				context.BreakAfterYield = true;
			}
		}
		// Position 2 means both child steps are done and falls through to Finished; any higher
		// position means the run already ended.
		if (context.ExecutionPosition > 2) {
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
		}
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                System.Diagnostics.Debugger.Break();
            }
		context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
        private void FailureMarginTestGuiPortConnectedIndication(object sender, System.EventArgs e) {
		this.SessionDataObjectContainer.FailureMarginTest.IsConnected.Value = true;
	}
		private void FailureMarginTestGuiPortDisconnectedIndication(object sender, System.EventArgs e) {
		this.SessionDataObjectContainer.FailureMarginTest.IsConnected.Value = false;
	}
}
}
