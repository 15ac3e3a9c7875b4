/*
 * Adds device-specific hooks that run before and after an upload, both done through
 * UpDownloadHelper. The pre-upload hook reads the protocol revision into the offline device model.
 * The post-upload hook first copies the TAG_DoNotUse values from the uploaded dataset into the
 * offline model, for the general part and for each segment. It then runs the save-data command and
 * reads device info into the uploaded dataset. Each hook is a resumable sequence: a public entry
 * binds a proxy to a SequenceContext and hands it to CoRoutine.ExecuteSequence. The implementation
 * is then re-entered with ExecutionPosition selecting the step to run. Locals survive a suspension
 * by being pushed onto the context and popped in reverse order on re-entry.
 */
using System.Diagnostics;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using Implementation = BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using PrireLin.Frameworks.BaseModules;

using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Briririx.Adm.DeviceModel.Algorithms.UpDownload;

namespace Briririx.Adm.DeviceModel
{
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    public class UploadPort : UploadPortBase
    {
        /// <summary>
        /// Uses an as-cast, so this is null when the session container is not a
        /// SystemOnlineSession.
        /// </summary>
        private SystemOnlineSession OnlineSession
        {
            get { return SessionDataObjectContainer as SystemOnlineSession; }
        }

        /// <summary>
        /// Uses an as-cast, so this is null when the offline container is not a
        /// SystemOfflineDeviceModelBase.
        /// </summary>
        private SystemOfflineDeviceModelBase OfflineDeviceModel
        {
            get { return OfflineSessionDataObjectContainer as SystemOfflineDeviceModelBase; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UploadPort() : base(new SystemOnlineSession())
        {
        }

        /// <summary>
        /// Implementation of abstract function initialize
        /// </summary>
        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Answers the service request at once, without reading requiredServices.
            InitializeServicesResponse();
        }

        protected override void Sequence_PreUploadHook(SequenceContext context)
        {
            Implementation.SequenceFunction func = new Implementation.SequenceFunction(Sequence_PreUploadHook_Proxy_54713004);
            // A null context starts a fresh run, so callers can pass null to begin the sequence.
            if (context == null)
                context = new SequenceContext();

            // A finished context cannot be reused; it must be replaced or passed as null.
            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            // Binding the proxy here is what tells ExecuteSequence which body to step through.
            context.ContextInformation.SequenceFunction = func;

            object[] parameters = new object[] { };
            CoRoutine.ExecuteSequence(context, parameters);
        }

        [Implementation.SequenceImplementationFound]
        private void Sequence_PreUploadHook_Proxy_54713004(SequenceContext context)
        {
            Sequence_PreUploadHook_Impl_54713004(context);
        }

        /// <summary>
        /// Position 0 is the first entry; position 1 is the resume after the protocol-revision
        /// read.
        /// </summary>
        private void Sequence_PreUploadHook_Impl_54713004(SequenceContext context)
        {
            // A negative position means ExecuteSequence never started this context.
            if (context.ExecutionPosition < 0)
                throw new Implementation.ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            UpDownloadHelper helper = default (UpDownloadHelper);
            // On the first entry nothing has been saved yet. On a resume, the helper pushed before
            // suspending is restored.
            if (context.ExecutionPosition != 0)
            {
                helper = (UpDownloadHelper)context.PopObject();
            }

            switch (context.ExecutionPosition)
            {
                case 0:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // The helper works on the offline model, the online session and both
                    // communication servers.
                    helper = new UpDownloadHelper(OfflineDeviceModel, OnlineSession, DirectExplicitDataObjectCommunicationServer, ExplicitDataObjectCommunicationServer);
                    // The read runs as a child sequence, so its outcome arrives later in
                    // context.ExecutionResult.
                    helper.Sequence_ReadProtocolRevisionIntoOfflineDeviceModel(context.NewChild());
                    context.Yield();
                    // When the child is still pending, the helper is saved and the method returns;
                    // the runtime re-enters it at position 1. When the child already finished,
                    // control falls straight into case 1.
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(helper);
                        break;
                    }
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // A failed child read becomes the sequence result, carrying the child's
                    // response code.
                    if (!context.ExecutionResult.IsSuccessful())
                        context.SetSequenceResult(new CoDIAException("PreUploadHook: Unable to read PROTOCOL_REVISION", context.ExecutionResult.Result.ResponseCode));
                    else
                        context.SetSequenceResult(CoDIAException.Success);

                    // Marking the sequence terminated means any further entry lands in the default
                    // case.
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Terminated;
                    break;

                default:
                    // The position is past the last step, so the sequence has already run to its
                    // end.
                    throw new Implementation.ExecutionFinishedException();
            }
        }
        
        protected override void Sequence_PostUploadHook(SequenceContext context)
        {
            Implementation.SequenceFunction func = new Implementation.SequenceFunction(Sequence_PostUploadHook_Proxy_4D39353F);
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = func;

            object[] parameters = new object[] { };
            CoRoutine.ExecuteSequence(context, parameters);
        }

        [Implementation.SequenceImplementationFound]
        private void Sequence_PostUploadHook_Proxy_4D39353F(SequenceContext context)
        {
            Sequence_PostUploadHook_Impl_4D39353F(context);
        }

        private void Sequence_PostUploadHook_Impl_4D39353F(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new Implementation.ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            SystemOfflineDeviceModelBase uploadedModel = default (SystemOfflineDeviceModelBase);
            int segmentIndex = default (int);
            UpDownloadHelper helper = default (UpDownloadHelper);
            // Pops happen in reverse of the push order at 570-572 (uploadedModel, segmentIndex,
            // helper). Changing either order would cast the wrong objects.
            if (context.ExecutionPosition != 0)
            {
                helper = (UpDownloadHelper)context.PopObject();
                segmentIndex = (int)context.PopObject();
                uploadedModel = (SystemOfflineDeviceModelBase)context.PopObject();
            }

            switch (context.ExecutionPosition)
            {
                case 0:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // Dataset holds the uploaded model. Only tag values are copied into the live
                    // offline model before the device commands run.
                    uploadedModel = Dataset as SystemOfflineDeviceModelBase;
                    OfflineDeviceModel.General.RAW_DATA.TAG_DoNotUse.Value = uploadedModel.General.RAW_DATA.TAG_DoNotUse.Value;
                    // The loop runs over the uploaded segments and writes the offline segment with
                    // the same index. With 3 uploaded segments it copies indexes 0, 1 and 2, so
                    // the offline model needs at least that many segments.
                    for (segmentIndex = 0; segmentIndex < uploadedModel.Segment_.Length; segmentIndex++) OfflineDeviceModel.Segment_[segmentIndex].General.RAW_DATA.TAG_DoNotUse.Value = uploadedModel.Segment_[segmentIndex].General.RAW_DATA.TAG_DoNotUse.Value;

                    helper = new UpDownloadHelper(OfflineDeviceModel, OnlineSession, DirectExplicitDataObjectCommunicationServer, ExplicitDataObjectCommunicationServer);
                    // The save-data command runs as child sequence 1; its result is checked on
                    // re-entry at case 1.
                    helper.Sequence_ExecuteSaveDataCmd(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(uploadedModel);
                        context.PushObject(segmentIndex);
                        context.PushObject(helper);
                        break;
                    }
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // A failed save stops here and skips the device-info read entirely.
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        context.SetSequenceResult(new CoDIAException("Unable to read C_SAVE_DATA_CMD", context.ExecutionResult.Result.ResponseCode));
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Terminated;
                        break;
                    }

                    // Device info is read into the uploaded dataset rather than into
                    // OfflineDeviceModel.
                    helper.Sequence_ReadDeviceInfoIntoOfflineDataset(context.NewChild(), Dataset as SystemOfflineDeviceModelBase);
                    context.Yield();
                    // Pending means the method resumes at position 2 with the same three values
                    // saved. Otherwise it continues directly in case 2.
                    if (context.WaitForResponse(2))
                    {
                        context.PushObject(uploadedModel);
                        context.PushObject(segmentIndex);
                        context.PushObject(helper);
                        break;
                    }
                    context.BreakAfterYield = true;
                    goto case 2;

                case 2:
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // Success here depends only on the device-info read, because a failed save
                    // already ended the sequence at case 1.
                    if (!context.ExecutionResult.IsSuccessful())
                        context.SetSequenceResult(new CoDIAException("Unable to read D_ST_REV", context.ExecutionResult.Result.ResponseCode));
                    else
                        context.SetSequenceResult(CoDIAException.Success);

                    context.ExecutionState = SequenceContext.SequenceExecutionState.Terminated;
                    break;

                default:
                    throw new Implementation.ExecutionFinishedException();
            }
        }
    }
}
