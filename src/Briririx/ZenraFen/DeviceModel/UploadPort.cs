/*
 * Runs the upload flow for a SystemOnlineSession on top of UploadPortBase and links it to the
 * StaticMainPort through two sequence hooks. Before upload, the pre-upload hook gives the offline
 * session container to the main port as its offline session context. After upload, the post-upload
 * hook runs the main port's up/download-successful sequence as a child with the online session and
 * waits for it. The typed properties recast the base's dataset and containers.
 */
using System.Diagnostics;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.UserInteraction;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;


using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure;


namespace Briririx.ZenraFen.DeviceModel {
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class UploadPort : UploadPortBase {

        /// <summary>
        /// Each property hides a base member with an as cast, so it yields null instead of throwing
        /// when the base object is of another type, and callers such as the pre-upload hook pass
        /// that null on.
        /// </summary>
        protected SystemOfflineDeviceModel Dataset { get { return base.Dataset as SystemOfflineDeviceModel; } }
        protected SystemOnlineSession SessionDataObjectContainer { get { return base.SessionDataObjectContainer as SystemOnlineSession; } }
        protected SystemOfflineDeviceModel OfflineSessionDataObjectContainer { get { return base.OfflineSessionDataObjectContainer as SystemOfflineDeviceModel; } }

        /// <summary>
        /// The port starts with a new SystemOnlineSession, which the SessionDataObjectContainer
        /// property casts back to that type.
        /// </summary>
        public UploadPort()
            : base(new Structure.SystemOnlineSession()) {
        }

        protected override void Initialize() {
        }

        /// <summary>
        /// Answers the service request at once through the base response; requiredServices is not
        /// read here.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices) {
            base.InitializeServicesResponse();

        }

        //presets the session context information as soon as loaded session is moved to the device port
        protected override void Sequence_PreUploadHook(SequenceContext context) {
            // Single-step sequence: a negative position throws as not started and any position
            // above 0 throws as already finished, so the work runs only on entry at position 0.
            if(context.ExecutionPosition<0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState=SequenceContext.SequenceExecutionState.Executing;
            if(context.ExecutionPosition==0) {
{
                }
            }
            if(context.ExecutionPosition>0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            // Stops in the debugger when the diagnostic automatic-breakpoint check reports a break
            // for this context.
            if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            ((StaticMainPort)MainPort).SetOfflineSessionContext(OfflineSessionDataObjectContainer);
            context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
        }

        //forward Up-/Download successfull event to StaticMainPort
        protected override void Sequence_PostUploadHook(SequenceContext context) {
            // Two-stage sequence: position 0 starts the child, position 1 is the entry after the
            // child, and any higher position throws as already finished.
            if(context.ExecutionPosition<0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState=SequenceContext.SequenceExecutionState.Executing;
            if(context.ExecutionPosition==0) {
{
                }
            }
            // MainPort must be a StaticMainPort or the cast in this block throws. The child
            // sequence receives the online session, not the offline container.
            if(context.ExecutionPosition!=1) {
                if(context.ExecutionPosition>1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                ((StaticMainPort)MainPort).Sequence_UpDownloadSuccessful(context.NewChild(), SessionDataObjectContainer);
                context.Yield();
                // When WaitForResponse(1) is true the method exits here. An entry at position 1
                // skips this block and goes straight to finishing, and BreakAfterYield is set only
                // when no wait was needed.
                if(context.WaitForResponse(1)) return;
                context.BreakAfterYield=true;
            }
            if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
        }

    }

}
