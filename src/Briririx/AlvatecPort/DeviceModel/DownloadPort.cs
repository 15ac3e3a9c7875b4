/*
 * Brackets a download of the offline device model with a pre-download and a post-download
 * sequence. The pre hook saves the resource block's WRITE_LOCK and each block's MODE_BLK target
 * and permitted values in _store, overrides them, and writes them to the device in one request.
 * The post hook writes the saved values back and, if that write succeeds, reports the download to
 * the main port. Both hooks are resumable coroutines that push their locals before suspending and
 * pop them on re-entry. The post hook and GetDataObjects read _ffBlocks and _store as the pre hook
 * left them, so the pre hook must run first.
 */
using System.Collections;
using System.Diagnostics;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.AlvatecPort.DeviceModel
{
  [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
  [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
  public class DownloadPort : DownloadPortBase
  {
    /// <summary>
    /// The resource block and the transducer block, in that order; assigned only by the
    /// pre-download hook.
    /// </summary>
    private FFOfflineBlock[] _ffBlocks;
    /// <summary>
    /// Maps each overridden data object instance to its value from before the pre-download hook
    /// ran; a later run of the pre hook overwrites the entries.
    /// </summary>
    private readonly Hashtable _store = new Hashtable();

    public DownloadPort()
      : base(new AlvatecPortOnlineSession())
    { }

    #region Framwork methods

    protected override void Initialize()
    {
    }

    protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {
      // Completes service initialization at once, without reading requiredServices.
      base.InitializeServicesResponse();
    }

    #endregion

    #region DataObject

    /// <summary>
    /// Hides the base property with a typed view; 'as' yields null if the base container is of
    /// another type.
    /// </summary>
    protected new AlvatecPortOnlineSession SessionDataObjectContainer
    {
      get { return base.SessionDataObjectContainer as AlvatecPortOnlineSession; }
    }

    protected new AlvatecPortOfflineDeviceModel OfflineSessionDataObjectContainer
    {
      get { return base.OfflineSessionDataObjectContainer as AlvatecPortOfflineDeviceModel; }
    }

    public new AlvatecPortOfflineDeviceModel Dataset
    {
      get { return base.Dataset as AlvatecPortOfflineDeviceModel; }
    }

    #endregion

    #region Sequences

    protected override void Sequence_PreDownloadHook(SequenceContext context)
    {
      context.ContextInformation.SequenceFunction = Sequence_PreDownloadHook_Impl;
      // ExecutionSequence runs the function assigned just above, so the _Impl method is what
      // actually executes.
      CoRoutine.ExecuteSequence(context, new object[0]);
    }

    [SequenceImplementationFound]
    private void Sequence_PreDownloadHook_Impl(SequenceContext context)
    {
      //Override WRITE_LOCK parameter
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();

      context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

      AlvatecPortOfflineDeviceModel session;
      IDataObjectBase[] parameters;
      int i;
      FFOfflineBlock ffBlock = null;
      FFOfflineBlock[] ffBlocks;
      int blockIndex;

      // Pop all context data that has to be persisted between context.Yield()s
      if (context.ExecutionPosition != 0)
      {
        // Pops in the reverse order of the pushes below, because the context keeps them as a
        // stack.
        blockIndex = (int)context.PopObject();
        ffBlocks = (FFOfflineBlock[])context.PopObject();
        ffBlock = (FFOfflineBlock)context.PopObject();
        i = (int)context.PopObject();
        parameters = (IDataObjectBase[])context.PopObject();
        session = (AlvatecPortOfflineDeviceModel)context.PopObject();
      }

      if (context.ExecutionPosition != 1)
      {
        // Position 1 is the only resume point, so any higher position means the sequence already
        // ran to its end.
        if (context.ExecutionPosition > 1)
          throw new ExecutionFinishedException();

        // Start
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        (this.MainPort as StaticMainPort).SetOfflineSessionContext(this.OfflineSessionDataObjectContainer);
        // the online session's blocks are written to the device at the online blocks' indexes
        this.SessionDataObjectContainer.ResourceBlock.SetContext("FFBlockIndexOffset", (this.MainPort as StaticMainPort).OnlineDeviceModel.ResourceBlock.Context["FFBlockIndexOffset"]);
        // Without these offsets, the session's blocks would not be addressed at the online blocks'
        // indexes.
        this.SessionDataObjectContainer.TransducerBlockIO.SetContext("FFBlockIndexOffset", (this.MainPort as StaticMainPort).OnlineDeviceModel.TransducerBlockIO.Context["FFBlockIndexOffset"]);

        session = this.OfflineSessionDataObjectContainer;

        _ffBlocks = new FFOfflineBlock[2];
        _ffBlocks[0] = session.ResourceBlock;
        _ffBlocks[1] = session.TransducerBlockIO;

        // Saved before the override so that the post-download hook can restore the device's own
        // setting.
        _store[session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK] = session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value;
        session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = EResourceWriteLock.OverridingLockedNOUpdate;

        // One slot for WRITE_LOCK plus one MODE_BLK per block; with two blocks the array has 3
        // entries and i ends at 3.
        parameters = new IDataObjectBase[_ffBlocks.Length + 1];
        parameters[0] = session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK;
        i = 1;
        ffBlocks = _ffBlocks;
        for (blockIndex = 0; blockIndex < ffBlocks.Length; blockIndex++)
        {
          ffBlock = ffBlocks[blockIndex];
          parameters[i++] = ffBlock.MODE_BLK;
          // TARGET and PERMITTED are saved as separate keys, because the post hook restores each
          // one by itself.
          _store[ffBlock.MODE_BLK.TARGET] = ffBlock.MODE_BLK.TARGET.Value;
          _store[ffBlock.MODE_BLK.PERMITTED] = ffBlock.MODE_BLK.PERMITTED.Value;
          ffBlock.MODE_BLK.TARGET.Value = 128u; // Out of service
          // The permitted modes are reset to their default together with the out-of-service
          // target.
          ffBlock.MODE_BLK.PERMITTED.Value = ffBlock.MODE_BLK.PERMITTED.Default;
        }

        // Just lock the device
        MainPort.ExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectsRequest(
          context.NewChild(), 0, parameters);

        // If WaitForResponse(1) reports that the response is still pending, the locals are saved
        // and the method returns; it is re-entered at position 1.
        context.Yield();
        if (context.WaitForResponse(1))
        {
          // Push all data that has to be persisted between context.Yield()s
          context.PushObject(session);
          context.PushObject(parameters);
          context.PushObject(i);
          context.PushObject(ffBlock);
          context.PushObject(ffBlocks);
          context.PushObject(blockIndex);
          return;
        }
        // The response is already present, so execution falls through to the response check
        // without a second entry.
        context.BreakAfterYield = true;
      }

      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
      // The response must be a WriteMultipleDataObjectsResponse; the pre hook finishes without
      // checking whether it succeeded.
      DbC.AssertResponseType(this, context,
        typeof(WriteMultipleDataObjectsResponse));

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    protected override void Sequence_PostDownloadHook(SequenceContext context)
    {
      context.ContextInformation.SequenceFunction = Sequence_PostDownloadHook_Impl;
      CoRoutine.ExecuteSequence(context, new object[0]);
    }

    [SequenceImplementationFound]
    private void Sequence_PostDownloadHook_Impl(SequenceContext context)
    {
      //Override WRITE_LOCK parameter
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();

      context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

      AlvatecPortOfflineDeviceModel session = null;
      IDataObjectBase[] parameters = null;
      int i = 0;
      FFOfflineBlock ffBlock = null;
      FFOfflineBlock[] ffBlocks = null;
      int blockIndex = 0;

      // Pop all context data that has to be persisted between context.Yield()s
      if (context.ExecutionPosition != 0)
      {
        blockIndex = (int)context.PopObject();
        ffBlocks = (FFOfflineBlock[])context.PopObject();
        ffBlock = (FFOfflineBlock)context.PopObject();
        i = (int)context.PopObject();
        parameters = (IDataObjectBase[])context.PopObject();
        session = (AlvatecPortOfflineDeviceModel)context.PopObject();
      }

      // Position 1 resumes after the restore write and position 2 after the success report; 0 is
      // the start.
      if (context.ExecutionPosition != 2)
      {
        if (context.ExecutionPosition != 1)
        {
          if (context.ExecutionPosition > 2)
            throw new ExecutionFinishedException();

          // Start
          if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

          session = this.OfflineSessionDataObjectContainer;
          // Release device
          if ((EResourceWriteLock)_store[session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK] != EResourceWriteLock.NotSupported)
            session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = (EResourceWriteLock)_store[session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK];

          parameters = new IDataObjectBase[_ffBlocks.Length + 1];
          parameters[0] = session.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK;
          i = 1;
          ffBlocks = _ffBlocks;
          for (blockIndex = 0; blockIndex < ffBlocks.Length; blockIndex++)
          {
            ffBlock = ffBlocks[blockIndex];
            parameters[i++] = ffBlock.MODE_BLK;
            // The unboxing casts need the values that the pre hook stored for these same object
            // instances.
            ffBlock.MODE_BLK.TARGET.Value = (uint)_store[ffBlock.MODE_BLK.TARGET];
            ffBlock.MODE_BLK.PERMITTED.Value = (uint)_store[ffBlock.MODE_BLK.PERMITTED];
          }

          // Write the restored values to the device
          MainPort.ExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectsRequest(
            context.NewChild(), 0, parameters);

          context.Yield();
          if (context.WaitForResponse(1))
          {
            // Push all data that has to be persisted between context.Yield()s
            context.PushObject(session);
            context.PushObject(parameters);
            context.PushObject(i);
            context.PushObject(ffBlock);
            context.PushObject(ffBlocks);
            context.PushObject(blockIndex);
            return;
          }
          context.BreakAfterYield = true;
        }

        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        DbC.AssertResponseType(this, context,
          typeof(WriteMultipleDataObjectsResponse));

        // On a failed write the sequence finishes without reporting success, though the offline
        // model already holds the restored values.
        if (!context.ExecutionResult.IsSuccessful())
        {
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;
        }

        (this.MainPort as StaticMainPort).Sequence_UpDownloadSuccessful(context.NewChild(), this.SessionDataObjectContainer);
        // Waits for the success report at position 2, in the same way as the first write waits at
        // position 1.
        context.Yield();
        if (context.WaitForResponse(2))
        {
          // Push all data that has to be persisted between context.Yield()s
          context.PushObject(session);
          context.PushObject(parameters);
          context.PushObject(i);
          context.PushObject(ffBlock);
          context.PushObject(ffBlocks);
          context.PushObject(blockIndex);
          return;
        }
        context.BreakAfterYield = true;
      }

      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    protected override IDataObjectBase[] GetDataObjects()
    {
      // Removes from the base list the objects that the hooks write themselves, plus ADM_MODE and
      // every ALERT_KEY whose value is 0.
      IDataObjectBase[] objects = base.GetDataObjects();
      ArrayList dataObjects = new ArrayList(objects);
      // Remove MODE_BLK
      foreach (FFOfflineBlock block in _ffBlocks)
      {
        // ArrayList.Remove drops only the first match and does nothing if the object is absent.
        dataObjects.Remove(block.MODE_BLK);
        // Remove ALERT KEYS with a value of 0
        if (block.ALERT_KEY.Value == 0)
          dataObjects.Remove(block.ALERT_KEY);
      }

      // Remove additional DataObjects
      dataObjects.Remove(OfflineSessionDataObjectContainer.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK);
      dataObjects.Remove(OfflineSessionDataObjectContainer.ResourceBlock.DgwResourceBlockParameters.ADM_MODE);

      // ToArray with an element type builds an IDataObjectBase[], so the 'as' cast does not yield
      // null.
      return dataObjects.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[];
    }
    #endregion

  }
}
