/*
 * Brackets a device download with two coroutine sequences. The pre-download hook collects the
 * resource block, the IO transducer block and every ADM transducer block, saves WRITE_LOCK and
 * each MODE_BLK target in _store, sets WRITE_LOCK to Control_Access and each target to OOS, and
 * writes them in one request. The post-download hook restores the saved values, writes them the
 * same way and, if that write succeeds, reports a successful download to the main port.
 * GetDataObjects drops the objects the hooks write from the download list. Only the pre hook fills
 * _ffBlocks and _store, so it must run before the post hook and GetDataObjects.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.Structure;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// Offers function execution server and client services, and needs a data synchronization
    /// server under the name DataSync.
    /// </summary>
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]        
    public class DownloadPort : DownloadPortBase
    {
        /// <summary>
        /// Holds the blocks that both hooks handle, in the order resource block, IO transducer
        /// block, then each ADM transducer block; the post hook and GetDataObjects loop over it, so
        /// the pre hook must fill it first.
        /// </summary>
        private FFOfflineBlock[] _ffBlocks;
		
        // entstürrer-Liste enthält alle WRITE_LOCK- und MODE_BLK.Target-Daten, die geändert wurden	
        private readonly Hashtable  _store = new  Hashtable ();

        public DownloadPort()
            : base(new SystemOnlineSession())
        {
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Reports that service setup is done at once, without reading the required services.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            base.InitializeServicesResponse();
        }

        #region Download part

        /// <summary>
        /// Gets the SystemOnlineSession object container.
        /// </summary>
        /// <value>The session data object container.</value>
        protected SystemOnlineSession SessionDataObjectContainer
        {
            // The as-cast gives null if the base container is not a SystemOnlineSession; the
            // constructor passes one in.
            get { return base.SessionDataObjectContainer as SystemOnlineSession; }
        }

        /// <summary>
        /// Gets the SystemOfflineDeviceModel object container for the session offline database.
        /// </summary>
        /// <value>The session offline database data object container.</value>
        protected SystemOfflineDeviceModel OfflineSessionDataObjectContainer
        {
            get { return base.OfflineSessionDataObjectContainer as SystemOfflineDeviceModel; }
        }

        public SystemOfflineDeviceModel Dataset { get { return base.Dataset as SystemOfflineDeviceModel; } }

        /// <summary>
        /// Pre-processing download hook
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void Sequence_PreDownloadHook(SequenceContext context)
        {
            StartSequence(context, new SequenceFunction(PreDownloadHookSequence));
        }

        [SequenceImplementationFound]
        private void PreDownloadHookSequence(SequenceContext context)
        {
            // ExecutionPosition is where this coroutine resumes: 0 sends the write and 1 checks
            // its response; a negative or larger value throws.
            var position = context.ExecutionPosition;
            if (position < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (position > 1)
                throw new ExecutionFinishedException();

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                (MainPort as StaticMainPort).SetOfflineSessionContext(OfflineSessionDataObjectContainer);

                var dataSet = OfflineSessionDataObjectContainer;

                // Two fixed blocks plus one for each ADM transducer block, so three ADM blocks
                // give five entries.
                _ffBlocks = new FFOfflineBlock[dataSet.TransducerBlockAdm.Length + 2];
                _ffBlocks[0] = dataSet.ResourceBlock;
                _ffBlocks[1] = dataSet.TransducerBlockIO;

                for (var i = 0; i < dataSet.TransducerBlockAdm.Length; i++)
                    _ffBlocks[i + 2] = dataSet.TransducerBlockAdm[i];

                // _store is keyed by the data object itself, so the post hook can find each saved
                // value through the same object.
                _store[dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK] = dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value;
                dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = EResourceWriteLock.Control_Access;
                
                // One slot for WRITE_LOCK plus one MODE_BLK for each block, so five blocks give a
                // six-entry write sent to the device in a single request.
                var dataObjectsToWrite = new IDataObjectBase[_ffBlocks.Length + 1];
                dataObjectsToWrite[0] = dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK;

                int writeIndex = 1;
                foreach (var ffBlock in _ffBlocks)
                {
                    dataObjectsToWrite[writeIndex++] = ffBlock.MODE_BLK;
                    _store[ffBlock.MODE_BLK.TARGET] = ffBlock.MODE_BLK.TARGET.Value;
                    // Each block's target is set to Out Of Service, and its permitted modes are
                    // reset to their default before the download.
                    ffBlock.MODE_BLK.TARGET.Value = (uint)PrireLin.Services.ProtocolSpecific.FF.EBlockMode.OOS;
                    ffBlock.MODE_BLK.PERMITTED.Value = ffBlock.MODE_BLK.PERMITTED.Default;
                }
                MainPort.ExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 0, dataObjectsToWrite);
                context.Yield();
                // When WaitForResponse returns true, the method returns here and is called again
                // at position 1 once the child write has answered.
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // Position 1 only checks that the child produced a WriteMultipleDataObjectsResponse;
            // its success is not checked here.
            DbC.AssertResponseType(this, context, typeof(WriteMultipleDataObjectsResponse));
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        /// <summary>
        /// Post-processing download hook
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void Sequence_PostDownloadHook(SequenceContext context)
        {
            StartSequence(context, new SequenceFunction(PostDownloadHookSequence));
        }

        [SequenceImplementationFound]
        private void PostDownloadHookSequence(SequenceContext context)
        {
            SystemOfflineDeviceModel dataSet;
            IDataObjectBase[] dataObjectsToWrite;
	        int i;
            var position = context.ExecutionPosition;
            if (position < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (position > 2)
                throw new ExecutionFinishedException();

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                // WRITE_LOCK is put back only when the saved value was not Unlocked; otherwise the
                // Control_Access value set by the pre hook stays and is written.
                dataSet = OfflineSessionDataObjectContainer;

                // restore enum
                if ((EResourceWriteLock)_store[dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK] != EResourceWriteLock.Unlocked)
                    dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = (EResourceWriteLock)_store[dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK];

                dataObjectsToWrite = new IDataObjectBase[_ffBlocks.Length + 1];
                dataObjectsToWrite[0] = dataSet.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK;

                i = 1;
                foreach (var ffBlock in _ffBlocks)
                {
                    dataObjectsToWrite[i++] = ffBlock.MODE_BLK;
                    // Restores each target from _store, which works only if the pre hook stored an
                    // entry for the same MODE_BLK.TARGET object.
                    ffBlock.MODE_BLK.TARGET.Value = (uint)_store[ffBlock.MODE_BLK.TARGET];
                }
	
                // Uses the same write layout as the pre hook: WRITE_LOCK first, then every
                // MODE_BLK.
                MainPort.ExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 0, dataObjectsToWrite);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            // Position 1 checks the write result; position 2, reached after the success report,
            // skips straight to finishing.
            if (position != 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                DbC.AssertResponseType(this, context, typeof(WriteMultipleDataObjectsResponse));
                // A failed write ends the sequence without calling Sequence_UpDownloadSuccessful.
                if (!context.ExecutionResult.IsSuccessful())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
                    return;
                }

                (MainPort as StaticMainPort).Sequence_UpDownloadSuccessful(context.NewChild(), SessionDataObjectContainer);
                context.Yield();
                if (context.WaitForResponse(2))
                    return;
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        private static void StartSequence(SequenceContext context, SequenceFunction sequenceFunction)
        {
            // A null context is replaced by a new one; a disposed one is rejected because its
            // sequence has already ended.
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            // Runs the chosen sequence function as a coroutine with no extra arguments.
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        /// <summary>
        /// Builds the download list from the base list minus every MODE_BLK, each ALERT_KEY whose
        /// value is 0, and WRITE_LOCK, because the hooks write MODE_BLK and WRITE_LOCK themselves;
        /// Remove ignores objects that are not in the list.
        /// </summary>
        protected override IDataObjectBase[] GetDataObjects()
        {
            var result = base.GetDataObjects();
            var objects = new ArrayList(result);

            foreach (var fFOfflineBlock in _ffBlocks)
            {
                objects.Remove(fFOfflineBlock.MODE_BLK);
                if (fFOfflineBlock.ALERT_KEY.Value == 0)
                    objects.Remove(fFOfflineBlock.ALERT_KEY);
            }
            
            // do not write back WRITE_LOCK
            objects.Remove(OfflineSessionDataObjectContainer.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK);

            return objects.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[];
        }
        #endregion
    }
}
