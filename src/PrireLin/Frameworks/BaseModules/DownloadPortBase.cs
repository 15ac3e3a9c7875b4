using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The port of the "Download" function (dataset to device): the offline session takes the
    /// dataset's values, Sequence_PreDownloadHook runs, the data objects GetDataObjects names go
    /// to the online session's data objects of the same path (the device's; the writable device
    /// parameters among them are written to the device, where the module communicates with it), then
    /// Sequence_PostDownloadHook runs.
    /// </summary>
    public abstract class DownloadPortBase : UpDownloadPortBase
    {
        protected DownloadPortBase(OnlineSessionBase session)
            : base(session)
        {
        }

        protected override string FunctionName
        {
            get { return WellKnownFunctionIdentifiers.Download; }
        }

        protected abstract void Sequence_PreDownloadHook(SequenceContext context);

        protected abstract void Sequence_PostDownloadHook(SequenceContext context);

        protected sealed override void Sequence_PreHook(SequenceContext context)
        {
            Copy(Dataset, OfflineSessionDataObjectContainer);
            Sequence_PreDownloadHook(context);
        }

        protected sealed override void Sequence_PostHook(SequenceContext context)
        {
            Sequence_PostDownloadHook(context);
        }

        /// <summary>
        /// The data objects of the offline session the download writes: those that hold a value, and
        /// records (their value is their members').
        /// </summary>
        protected virtual IDataObjectBase[] GetDataObjects()
        {
            List<IDataObjectBase> dataObjects = new List<IDataObjectBase>();
            foreach (DataObjectBase dataObject in DataObjectContainerDatasetBase.DataObjects(OfflineSessionDataObjectContainer).Values)
                if (dataObject.UnclonedVariantValue != null || dataObject is SimpleRecordDataObjectBase)
                    dataObjects.Add(dataObject);
            return dataObjects.ToArray();
        }

        private readonly List<DataObjectBase> _written = new List<DataObjectBase>();

        /// <summary>
        /// The device parameters the transfer gave the online session are written to the device.
        /// </summary>
        protected override void Sequence_TransferToDevice(SequenceContext context)
        {
            Sequence_DeviceStep(context, DeviceParameters(_written, true), true);
        }

        protected override CoDIAException Transfer(FunctionInstanceHandle handle)
        {
            Dictionary<DataObjectBase, string> paths = new Dictionary<DataObjectBase, string>();
            foreach (KeyValuePair<string, DataObjectBase> entry in DataObjectContainerDatasetBase.DataObjects(OfflineSessionDataObjectContainer))
                paths[entry.Value] = entry.Key;
            Dictionary<string, DataObjectBase> online = DataObjectContainerDatasetBase.DataObjects(SessionDataObjectContainer);
            IDataObjectBase[] dataObjects = GetDataObjects();
            _written.Clear();
            int written = 0;
            foreach (IDataObjectBase dataObject in dataObjects)
            {
                string path;
                DataObjectBase target;
                DataObjectBase source = dataObject as DataObjectBase;
                if (source != null && paths.TryGetValue(source, out path) && online.TryGetValue(path, out target))
                {
                    CopyValue(source, target);
                    _written.Add(target);
                }
                ReportProgress(handle, dataObjects.Length, ++written);
            }
            return CoDIAException.Success;
        }
    }
}
