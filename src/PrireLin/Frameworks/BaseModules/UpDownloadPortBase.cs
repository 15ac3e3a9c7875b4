using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The common part of the upload and the download port: the function (named by the derived
    /// port) runs the pre hook, the device step before the transfer (the upload reads the device),
    /// the transfer between the online session (the device's values) and the offline session (a
    /// session copy of the dataset), the device step after it (the download writes the device),
    /// then the post hook; its end is told with the result of the first step that fails, and a
    /// successful one marks the dataset equal to the device. The device steps go through the main
    /// port's explicit data object communication; while there is none, they end at once.
    /// </summary>
    public abstract class UpDownloadPortBase : OnlineFunctionExecutionPortBase
    {
        private OfflineDeviceModelBase _offlineSession;

        protected UpDownloadPortBase(OnlineSessionBase session)
            : base(session)
        {
        }

        /// <summary>
        /// The session copy of the dataset the transfer works on (created with its first use,
        /// with the dataset's values).
        /// </summary>
        public OfflineDeviceModelBase OfflineSessionDataObjectContainer
        {
            get
            {
                if (_offlineSession == null)
                {
                    _offlineSession = (OfflineDeviceModelBase)Activator.CreateInstance(Dataset.GetType());
                    _offlineSession.Decorate(string.Empty, false, null, true);
                    Hashtable initData = new Hashtable();
                    GetSessionInitData(BoundServices, initData);
                    _offlineSession.Initialize(initData);
                    Copy(Dataset, _offlineSession);
                }
                return _offlineSession;
            }
        }

        protected abstract string FunctionName { get; }

        protected abstract void Sequence_PreHook(SequenceContext context);

        protected abstract void Sequence_PostHook(SequenceContext context);

        /// <summary>
        /// Moves the values between the sessions (and the dataset); the result tells whether it
        /// succeeded.
        /// </summary>
        protected abstract CoDIAException Transfer(FunctionInstanceHandle handle);

        /// <summary>
        /// The device step before the transfer; ends at once unless the port overrides it.
        /// </summary>
        protected virtual void Sequence_TransferFromDevice(SequenceContext context)
        {
            Sequence_DeviceStep(context, null, false);
        }

        /// <summary>
        /// The device step after the transfer; ends at once unless the port overrides it.
        /// </summary>
        protected virtual void Sequence_TransferToDevice(SequenceContext context)
        {
            Sequence_DeviceStep(context, null, false);
        }

        /// <summary>
        /// Reads (or writes) the data objects through the explicit data object communication, under
        /// ReadWriteMultipleClientReference; with none to move, or no communication, the step ends at once.
        /// </summary>
        protected void Sequence_DeviceStep(SequenceContext context, IDataObjectBase[] dataObjects, bool write)
        {
            IExplicitDataObjectCommunicationServer communication = ExplicitDataObjectCommunicationServer;
            if (communication == null || dataObjects == null || dataObjects.Length == 0)
            {
                context.ContextInformation.SequenceFunction = Sequence_NoDeviceStep;
                CoRoutine.ExecuteSequence(context, new object[0]);
            }
            else if (write)
                communication.Sequence_WriteMultipleDataObjectsRequest(context, ReadWriteMultipleClientReference, dataObjects);
            else
                communication.Sequence_ReadMultipleDataObjectsRequest(context, ReadWriteMultipleClientReference, dataObjects);
        }

        /// <summary>
        /// The client reference the port's reads and writes of several data objects carry (whose
        /// progress notifications are the function's); a hook sets it to its own requests' while they run.
        /// </summary>
        protected int ReadWriteMultipleClientReference { get; set; }

        [SequenceImplementationFound]
        private static void Sequence_NoDeviceStep(SequenceContext context)
        {
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// The device parameters among the data objects (the writable ones only, to write).
        /// </summary>
        protected static IDataObjectBase[] DeviceParameters(IEnumerable<DataObjectBase> dataObjects, bool write)
        {
            List<IDataObjectBase> parameters = new List<IDataObjectBase>();
            foreach (DataObjectBase dataObject in dataObjects)
                if (write ? dataObject.IsDeviceWritable : dataObject.IsDeviceParameter)
                    parameters.Add(dataObject);
            return parameters.ToArray();
        }

        /// <summary>
        /// The progress the function reports after finishedTransactions of totalTransactions.
        /// </summary>
        protected virtual uint GetProgressPercentage(int totalTransactions, int finishedTransactions)
        {
            if (totalTransactions <= 0)
                return 100;
            return (uint)(finishedTransactions * 100 / totalTransactions);
        }

        protected void ReportProgress(FunctionInstanceHandle handle, int totalTransactions, int finishedTransactions)
        {
            FunctionExecutionServer.ProgressNotification(handle, GetProgressPercentage(totalTransactions, finishedTransactions));
        }

        protected override void AddFunctionDescriptors(FunctionExecutionServer server)
        {
            server.AddFunctionDescriptor(new FunctionDescriptor(FunctionName, StartFunction, null));
        }

        private object StartFunction(FunctionInstanceHandle handle, FunctionParameters parameters)
        {
            SequenceContext context = new SequenceContext(SequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_UpDownload_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { handle });
            return context;
        }

        [SequenceImplementationFound]
        private void Sequence_UpDownload_Proxy(SequenceContext context)
        {
            FunctionInstanceHandle handle = (FunctionInstanceHandle)context.SequenceParameters[0];
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 5)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            CoDIAException result;
            switch (context.ExecutionPosition)
            {
                case 0:
                    // the device model goes online first where it has a communication (the hooks
                    // and the transfer then reach the device)
                    if (!MainPort.CommunicationConfigured)
                        goto case 1;
                    MainPort.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    if (context.ExecutionPosition == 1)
                    {
                        result = ResultOf(context);
                        if (!result.IsSuccess())
                        {
                            Finish(context, handle, result);
                            return;
                        }
                    }
                    Sequence_PreHook(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    goto case 2;
                case 2:
                    result = ResultOf(context);
                    if (!result.IsSuccess())
                    {
                        Finish(context, handle, result);
                        return;
                    }
                    Sequence_TransferFromDevice(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(3))
                        return;
                    context.BreakAfterYield = true;
                    goto case 3;
                case 3:
                    result = ResultOf(context);
                    if (result.IsSuccess())
                        result = Transfer(handle);
                    if (!result.IsSuccess())
                    {
                        Finish(context, handle, result);
                        return;
                    }
                    Sequence_TransferToDevice(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(4))
                        return;
                    context.BreakAfterYield = true;
                    goto case 4;
                case 4:
                    result = ResultOf(context);
                    if (!result.IsSuccess())
                    {
                        Finish(context, handle, result);
                        return;
                    }
                    Sequence_PostHook(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(5))
                        return;
                    context.BreakAfterYield = true;
                    goto case 5;
                case 5:
                    result = ResultOf(context);
                    if (result.IsSuccess())
                        MainPort.OnUpDownloadFinished();
                    Finish(context, handle, result);
                    return;
            }
        }

        private static CoDIAException ResultOf(SequenceContext context)
        {
            return context.ExecutionResult.Result == null ? CoDIAException.Success : context.ExecutionResult.Result.ResponseCode;
        }

        private void Finish(SequenceContext context, FunctionInstanceHandle handle, CoDIAException result)
        {
            context.SetSequenceResult(result);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            FunctionExecutionServer.FunctionExecutionFinishedNotification(handle, result, null);
        }

        /// <summary>
        /// Gives the data objects of "to" the values of the data objects of "from" at the same
        /// path (those that hold one, and records, whose value is their members'); the paths taken are returned.
        /// </summary>
        protected static List<string> Copy(DataObjectContainerBase from, DataObjectContainerBase to)
        {
            List<string> copied = new List<string>();
            Dictionary<string, DataObjectBase> targets = DataObjectContainerDatasetBase.DataObjects(to);
            foreach (KeyValuePair<string, DataObjectBase> source in DataObjectContainerDatasetBase.DataObjects(from))
            {
                DataObjectBase target;
                if ((source.Value.UnclonedVariantValue == null && !(source.Value is SimpleRecordDataObjectBase)) || !targets.TryGetValue(source.Key, out target))
                    continue;
                CopyValue(source.Value, target);
                copied.Add(source.Key);
            }
            return copied;
        }

        /// <summary>
        /// Gives the target the source's value.
        /// </summary>
        protected static void CopyValue(DataObjectBase source, DataObjectBase target)
        {
            if (source is SimpleRecordDataObjectBase && target is SimpleRecordDataObjectBase && source.GetType() != target.GetType())
            {
                // records of two forms (an online record has members the offline one has not):
                // member by member, by their names
                foreach (System.Reflection.FieldInfo field in target.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                {
                    System.Reflection.FieldInfo sourceField = source.GetType().GetField(field.Name);
                    DataObjectBase member = field.GetValue(target) as DataObjectBase, value = sourceField == null ? null : sourceField.GetValue(source) as DataObjectBase;
                    if (member != null && value != null)
                        member.VariantValue = value.VariantValue;
                }
            }
            else
                target.VariantValue = source.VariantValue;
        }
    }
}
