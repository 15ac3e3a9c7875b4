/*
 * Online data-access port for uploads, built around a new UploadSession. It exposes typed views of
 * its session, of the main port and of that port's online device model. Initialize does nothing,
 * and service setup reports completion at once. Activation and deactivation are overridden as
 * one-step coroutine sequences that only mark their context Finished, each with an entry method, a
 * proxy and a step method.
 */
using System;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Fdh1.DeviceModel.Upload;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Fdh1.DeviceModel.Online;
using Briririx.DataTypes.Fdh1;
namespace Briririx.Fdh1.DeviceModel {
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
public class UploadGuiPort : DataAccessServerOnlinePortBase {
    public UploadGuiPort()
        : base(true, (OnlineSessionBase)(new UploadSession())) {
    }
    /// <summary>
    /// Typed view of the base session; as yields null if the container is not an UploadSession,
    /// though the constructor passes one.
    /// </summary>
    protected UploadSession SessionDataObjectContainer {
        get {
            return (base.SessionDataObjectContainer as UploadSession);
        }
    }
    /// <summary>
    /// Reached through MainPort, so it depends on that property's cast.
    /// </summary>
    protected Fdh1SystemOnlineDeviceModel OnlineDeviceModel {
        get {
            return MainPort.OnlineDeviceModel;
        }
    }
    /// <summary>
    /// new hides the base member; the direct cast throws InvalidCastException if the main port is
    /// not a StaticMainPort, and callers going through the base type get the untyped property.
    /// </summary>
    protected new StaticMainPort MainPort {
        get {
            return (StaticMainPort)base.MainPort;
        }
    }
    protected override void Initialize() {
        
    }
    
    /// <summary>
    /// Answers right away without reading requiredServices, so setup never waits on the DataSync
    /// service named in the attributes.
    /// </summary>
    protected override void InitializeServicesRequest(RequiredServices requiredServices) {
        InitializeServicesResponse(); 
    }
            protected override void Sequence_ActivateOnlinePort(SequenceContext context) {
            SequenceFunction sequenceFunction;
            sequenceFunction = new SequenceFunction(this.Sequence_ActivateOnlinePort_Proxy_58C76389);
            // A null context starts a fresh run; a disposed context throws instead of being
            // reused.
            if ((context == null)) {
                context = new SequenceContext();
            }
            if (context.IsDisposed()) {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is dis" +
                        "posed. Re-create the SequenceContext object or set it to null to start sequenc" +
                        "e again.");
            }
            // Binding the proxy tells ExecuteSequence which step method to call.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters;
            sequenceParameters = new object[] {
            };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
    [SequenceImplementationFound()]
    private void Sequence_ActivateOnlinePort_Proxy_58C76389(SequenceContext context) {
        object[] parameters = context.SequenceParameters;
        Sequence_ActivateOnlinePort_Impl_58C76389(context);
    }
        private void Sequence_ActivateOnlinePort_Impl_58C76389(SequenceContext context) {
		if (context.ExecutionPosition < 0) {
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
		}
		context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
		// Only position 0 is valid: there is no yield, so any later position means the run is over
		// and throws ExecutionFinishedException.
		if (context.ExecutionPosition > 0) {
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
		}
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                System.Diagnostics.Debugger.Break();
            }
		// Finishes in the same call without calling the base sequence, so activation does no work
		// here.
		context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
            protected override void Sequence_DeactivateOnlinePort(SequenceContext context) {
            SequenceFunction sequenceFunction;
            sequenceFunction = new SequenceFunction(this.Sequence_DeactivateOnlinePort_Proxy_AF8DE647);
            // Same layout as activation: a null context starts anew, a disposed one throws.
            if ((context == null)) {
                context = new SequenceContext();
            }
            if (context.IsDisposed()) {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is dis" +
                        "posed. Re-create the SequenceContext object or set it to null to start sequenc" +
                        "e again.");
            }
            // Binds the deactivation proxy before handing off to the coroutine runner.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters;
            sequenceParameters = new object[] {
            };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
    [SequenceImplementationFound()]
    private void Sequence_DeactivateOnlinePort_Proxy_AF8DE647(SequenceContext context) {
        object[] parameters = context.SequenceParameters;
        Sequence_DeactivateOnlinePort_Impl_AF8DE647(context);
    }
        private void Sequence_DeactivateOnlinePort_Impl_AF8DE647(SequenceContext context) {
		if (context.ExecutionPosition < 0) {
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
		}
		context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
		// As in activation, only position 0 is accepted.
		if (context.ExecutionPosition > 0) {
			throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
		}
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                System.Diagnostics.Debugger.Break();
            }
		// Completes at once without calling the base deactivation.
		context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
}
}
