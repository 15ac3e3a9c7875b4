using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The port of the "Upload" function (device to dataset): after Sequence_PreUploadHook the
    /// online session's values (the device's) go into the offline session and from there into
    /// the dataset (the session's device parameters read from the device first, where the module
    /// communicates with it); then Sequence_PostUploadHook runs.
    /// </summary>
    public abstract class UploadPortBase : UpDownloadPortBase
    {
        protected UploadPortBase(OnlineSessionBase session)
            : base(session)
        {
        }

        protected override string FunctionName
        {
            get { return WellKnownFunctionIdentifiers.Upload; }
        }

        protected abstract void Sequence_PreUploadHook(SequenceContext context);

        protected abstract void Sequence_PostUploadHook(SequenceContext context);

        protected sealed override void Sequence_PreHook(SequenceContext context)
        {
            Sequence_PreUploadHook(context);
        }

        protected sealed override void Sequence_PostHook(SequenceContext context)
        {
            Sequence_PostUploadHook(context);
        }

        /// <summary>
        /// The online session's device parameters are read from the device first.
        /// </summary>
        protected override void Sequence_TransferFromDevice(SequenceContext context)
        {
            Sequence_DeviceStep(context, DeviceParameters(DataObjectContainerDatasetBase.DataObjects(SessionDataObjectContainer).Values, false), false);
        }

        protected override CoDIAException Transfer(FunctionInstanceHandle handle)
        {
            List<string> read = Copy(SessionDataObjectContainer, OfflineSessionDataObjectContainer);
            ReportProgress(handle, read.Count * 2, read.Count);
            Copy(OfflineSessionDataObjectContainer, Dataset);
            ReportProgress(handle, read.Count * 2, read.Count * 2);
            return CoDIAException.Success;
        }
    }
}
