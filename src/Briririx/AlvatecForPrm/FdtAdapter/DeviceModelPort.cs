/*
 * Overrides the adapter start sequence as a resumable co-routine. When the dataset has
 * UpdateFrom1_25_X set, it first reads the referenced data objects from the device model data
 * access server and copies each returned value into the matching cached object's
 * InitialVariantValue. It then runs the base start sequence as a child. Sequence_StartAdapter
 * binds the proxy to the context and hands it to CoRoutine.ExecuteSequence, and the proxy calls
 * the Impl method. The Impl method is entered at execution positions 0, 1 and 2. Its locals
 * survive suspension because they are pushed onto the context by SaveSequenceState and popped in
 * reverse on re-entry.
 */
namespace Briririx.AlvatecForPrm.FdtAdapter {
    using System;
    using PrireLin.Frameworks.FdtParametersAdapter;
    using BrinoLin.Frameworks.BasicDataObjects.Framework;
    using BrinoLin.Frameworks.BasicDataObjects;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Services.Application.DataAccess.DataAccessService;
    using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService;
    using BrinoLin.Frameworks.DeviceApplicationModules;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [RequiredService("DeviceModelOfflineDataset", typeof(IDataAccessServer))]
    [ProvidedService(typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerServer), typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerClient))]
    [RequiredService("DeviceModelOfflineDataset", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
    public class DeviceModelPort : PrireLin.Frameworks.FdtParametersAdapter.DeviceModelPort {
        /// <summary>
        /// Position 0 is the first entry and 1 resumes after the read response. Position 2 resumes
        /// after the child base sequence, and any position above 2 means the sequence has already
        /// finished.
        /// </summary>
        private void Sequence_StartAdapter_Impl_4BA372F4(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse responseData = null;
            ReadResponseData dataItem = null;
            IBasicObject cachedObject = null;
            ReadResponseData[] receivedDataObjects = null;
            int receivedDataObjectIndex = 0;
            if (context.ExecutionPosition < 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            // These pops are the exact reverse of the pushes in SaveSequenceState, so the two must
            // change together; any reordering would cast the wrong object.
            if (context.ExecutionPosition != 0) {
                receivedDataObjectIndex = (int)context.PopObject();
                receivedDataObjects = (ReadResponseData[])context.PopObject();
                cachedObject = (IBasicObject)context.PopObject();
                dataItem = (ReadResponseData)context.PopObject();
                responseData = (BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse)context.PopObject();
            }
            // Reaching position 2 means the child base sequence has returned, so only the state
            // change to Finished remains.
            if (context.ExecutionPosition == 2) {
                context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
                return;
            }
            if (context.ExecutionPosition > 2)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            // At position 1 the read result is already in ExecutionResult, so the request block is
            // skipped and the values are copied right away.
            bool responseAvailable = context.ExecutionPosition == 1;
            // Lese den für diesen Adapter benötigten Datensatz aus der DataBase
            if (!responseAvailable && (ModuleDataset as Dataset).UpdateFrom1_25_X) {
                // Der AdaptionStart benötigt nachfolgende Parameter
                _dmDataAccessServer.ReadDataObjectsRequest(context.RequestIdentifier, _dmRefs.ToArray());
                context.Yield();
                // If WaitForResponse(1) returns true, the locals are saved and the method returns,
                // to be re-entered with position 1. Otherwise it carries on in this same call with
                // responseAvailable set.
                if (context.WaitForResponse(1)) {
                    SaveSequenceState(context, responseData, dataItem, cachedObject, receivedDataObjects, receivedDataObjectIndex);
                    return;
                }
                context.BreakAfterYield = true;
                responseAvailable = true;
            }
            if (responseAvailable) {
                // Both assertions run before the cast and dereference, so a failed or differently
                // typed response stops here instead of at responseData.DataObjects.
                DbC.AssertResponseSuccess(this, context);
                DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse));
                responseData = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse;
                receivedDataObjects = responseData.DataObjects;
                receivedDataObjectIndex = 0;
                // Example: a response with three items writes three InitialVariantValues as the
                // index goes 0, 1, 2 and stops at 3; an empty array writes none. Each item's
                // ClientReference is the key into _clientRefToCacheDataObject.
                while (receivedDataObjectIndex < receivedDataObjects.Length) {
                    dataItem = receivedDataObjects[receivedDataObjectIndex];
                    // Setze den Initalvariantwert im Dataset für jeden Parameter, der von der DataBase empfangen wurde (Übertragung der Daten von der DataBase ins Dataset)
                    cachedObject = _clientRefToCacheDataObject[dataItem.ClientReference];
                    cachedObject.InitialVariantValue = dataItem.Value;
                    receivedDataObjectIndex++;
                }
            }
            // The base start sequence runs in a child context on every path, whether or not the
            // read was made.
            base.Sequence_StartAdapter(context.NewChild());
            context.Yield();
            // Same suspension pattern as the read, except that here the method resumes at position
            // 2.
            if (context.WaitForResponse(2)) {
                SaveSequenceState(context, responseData, dataItem, cachedObject, receivedDataObjects, receivedDataObjectIndex);
                return;
            }
            context.BreakAfterYield = true;
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// The index is pushed last so that it is popped first at the start of the Impl method.
        /// </summary>
        private static void SaveSequenceState(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse responseData, ReadResponseData dataItem, IBasicObject cachedObject, ReadResponseData[] receivedDataObjects, int receivedDataObjectIndex) {
            context.PushObject(responseData);
            context.PushObject(dataItem);
            context.PushObject(cachedObject);
            context.PushObject(receivedDataObjects);
            context.PushObject(receivedDataObjectIndex);
        }
        
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        [BrinoLin.Infrastructure.AsynchronousExecution.SynchronousExecutionAllowed]
        private void Sequence_StartAdapter_Proxy_4BA372F4(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            object[] parameters = context.SequenceParameters;
            Sequence_StartAdapter_Impl_4BA372F4(context);
        }
        /// <summary>
        /// A null context is replaced with a new one, and a disposed context is rejected because
        /// its sequence has already finished. The start sequence takes no parameters, hence the
        /// empty array.
        /// </summary>
        protected override void Sequence_StartAdapter(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction coRoutineMethod = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_StartAdapter_Proxy_4BA372F4);
            if (context == null)
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = coRoutineMethod;
            object[] parameters = new object[0];
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
        }

    }
}
