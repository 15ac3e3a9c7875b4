/*
 * Adds a session-scoped command that resets the device to factory defaults and reboots it, run as
 * a resumable coroutine sequence. Initialize takes the sequence domain, the explicit communication
 * server and the module timer from initData, then attaches the command handler. The handler starts
 * the sequence with the executing command as its sender. The Impl method writes two diagnostic
 * password objects, then three clearing flags, waits five seconds, and then writes the reset
 * command, suspending after each step. Between resumptions its four object arrays travel on the
 * context's object stack through SaveSequenceState, while the sender sits in parameter slot 0 for
 * the proxy to pass back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;


using BrinoLin.Infrastructure.AsynchronousExecution;
using static BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;

using PrireLin.Services.Infrastructure.ModuleTimerService;

using Briririx.Adm.DeviceModel.DmaStructure.DmaSystem;

namespace Briririx.Adm.DeviceModel.DmaStructure.DmaSystem
{
  public class SystemResetToFactoryDefaultsContainerSession : SystemResetToFactoryDefaultsContainer
  {
    /// <summary>
    /// All three are read from initData in Initialize and must be present. The sequence uses the
    /// communication server for each write and the timer for the pause before the reset.
    /// </summary>
    private string _sequenceDomain;
    private IExplicitDataObjectCommunicationServer _explicitCommServer;
    private IModuleTimerServer _moduleTimerServer;

    #region Data Objects
    // Added in Session scope.
    [ConstantLabel("Briririx.Adm.DeviceModel", "FactoryReset.ResetToFactoryDefaultsAndRebootCmd.Label", 
                   "13534b4a-3838-403e-a137-82e4837e27e9",
                   "Factory Defaults (Reboot)",
                   "Device Model Parameter")]
    [ConstantHelp("Briririx.Adm.DeviceModel", "FactoryReset.ResetToFactoryDefaultsAndRebootCmd.Help",
                   "4b352f01-282a-45c4-9690-e03decc0a278",
                   "Reset to factory defaults and reboot.",
                   "Device Model Parameter")]
    [DAWritable]
    [NoConstraints()]
    public CommandDataObject ResetToFactoryDefaultsAndRebootCmd;
    #endregion

    #region Decoration/Initialization
    /// <summary>
    /// Base initialization runs before the services are read. The command handler is attached only
    /// after the three null checks, so it is not connected until the services have been checked.
    /// </summary>
    public override void Initialize(IDictionary initData)
    {
      base.Initialize(initData);

      _sequenceDomain = initData["SequenceDomain"] as string;
      _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
      _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;

      DbC.RequireMemberNotNull(this, _sequenceDomain);
      DbC.RequireMemberNotNull(this, _explicitCommServer);
      DbC.RequireMemberNotNull(this, _moduleTimerServer);

      // Add Events
      ResetToFactoryDefaultsAndRebootCmd.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent);

    }
    #endregion

    #region Event Handler
    private void ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Each execution gets a new context in the configured domain, so separate runs share no
      // position or stack state.
      Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent(new SequenceContext(this._sequenceDomain), e.Command);  
    }
    #endregion

    #region Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent
    /// <summary>
    /// Five positions: 0 writes the passwords, 1 writes the clearing flags, 2 waits, 3 writes the
    /// reset, and 4 finishes by reporting success.
    /// </summary>
    private void Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent_Impl_E4426DA8(SequenceContext context, CommandDataObject sender)
    {
      // The locals start as null. On a first run they are filled step by step; on resumption they
      // are restored from the context stack, so arrays built in earlier steps remain available.
      IDataObjectBase[] resetObjects = default(IDataObjectBase[]);
      IDataObjectBase[] clearObjects = default(IDataObjectBase[]);
      IDataObjectBase[] passwordObjects = default(IDataObjectBase[]);
      IDataObjectBase[] writeObjects = default(IDataObjectBase[]);
      
      //Explicit methods invoked by this synthesized sequence
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
      if (context.ExecutionPosition != 0)
      {
        // Popped in the reverse of the push order in SaveSequenceState. Position 0 skips this
        // because nothing has been pushed yet.
        resetObjects = ((IDataObjectBase[])(context.PopObject())); 
        clearObjects = ((IDataObjectBase[])(context.PopObject())); 
        passwordObjects = ((IDataObjectBase[])(context.PopObject())); 
        writeObjects = ((IDataObjectBase[])(context.PopObject()));
      }

      // startPosition is read once, so each "startPosition < n" block runs for any resume position
      // below n, and one call can fall through several blocks. For example, resuming at 2 skips
      // both writes and issues the delay; if WaitForResponse(3) reports no wait, it continues into
      // the reset write.
      int startPosition = context.ExecutionPosition;
      // Positions above 4 mean the sequence has already finished.
      if (startPosition > 4) throw new ExecutionFinishedException();

      #region invocation: 'this.Sequence_WriteMultipleDataObjectsRequest' part #1
      if (startPosition < 1)
      {
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          Debugger.Break();
        // Precondition [ensures 'context' attribute is not Nothing]
        DbC.RequireParameterNotNull(this, context);
        // Both diagnostic password objects are set and sent together in one request before any
        // clearing flag is written.
        C_DIAG_PASSWORD_1.Value = 4376;
        C_DIAG_PASSWORD_2.Value = 1516;
        passwordObjects = new IDataObjectBase[2];
        passwordObjects[0] = C_DIAG_PASSWORD_1;
        passwordObjects[1] = C_DIAG_PASSWORD_2;
        writeObjects = passwordObjects;

        // The second argument is 0, 1 and 2 for the three write requests in order. Each request
        // runs as a child of this context.
        _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 0, writeObjects);
        context.Yield();

        // While a response is pending, the arrays and sender are saved and the method returns. The
        // runtime re-enters through the proxy, and the next block runs.
        if (context.WaitForResponse(1))
        {
          SaveSequenceState_E4426DA8(context, sender, writeObjects, passwordObjects, clearObjects, resetObjects);
          return;
        }
        // No wait was needed, so execution continues into the next block in this same call.
        context.BreakAfterYield = true;
      }
      #endregion

      // Second step: sets the default-config, clear-history and clear-raw-data objects to 1 and
      // writes all three in one request.
      if (startPosition < 2)
      {
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          Debugger.Break();
        // Continue invocation of: 'this.Sequence_WriteMultipleDataObjectsRequest'
        C_DIAG_DEFAULT_CONFIG.Value = 1;
        C_DIAG_CLEAR_HISTORY.Value = 1;
        C_DIAG_CLEAR_RAW_DATA.Value = 1;
        clearObjects = new IDataObjectBase[3];
        clearObjects[0] = C_DIAG_DEFAULT_CONFIG;
        clearObjects[1] = C_DIAG_CLEAR_HISTORY;
        clearObjects[2] = C_DIAG_CLEAR_RAW_DATA;
        writeObjects = clearObjects;
        _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 1, writeObjects);
        context.Yield();

        if (context.WaitForResponse(2))
        {
          SaveSequenceState_E4426DA8(context, sender, writeObjects, passwordObjects, clearObjects, resetObjects);
          return;
        }
        context.BreakAfterYield = true;
      }

      if (startPosition < 3)
      {
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          Debugger.Break();
        // The pause uses the timer service keyed by context.RequestIdentifier rather than a child
        // context. It puts five seconds between the clearing writes and the reset write.
        _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromSeconds(5.0));
        context.Yield();

        if (context.WaitForResponse(3))
        {
          SaveSequenceState_E4426DA8(context, sender, writeObjects, passwordObjects, clearObjects, resetObjects);
          return;
        }
        context.BreakAfterYield = true;
      }

      if (startPosition < 4)
      {
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          Debugger.Break();
        // The reset command is written alone and last, as request 2.
        C_RESET_CMD.Value = 1;

        resetObjects = new IDataObjectBase[1];
        resetObjects[0] = C_RESET_CMD;
        writeObjects = resetObjects;
        _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 2, writeObjects);

        context.Yield();

        if (context.WaitForResponse(4))
        {
          SaveSequenceState_E4426DA8(context, sender, writeObjects, passwordObjects, clearObjects, resetObjects);
          return;
        }
        context.BreakAfterYield = true;
      }

      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
        Debugger.Break();
      // Completion reports success on the command that started the sequence. No null check
      // precedes the call, so this sequence requires a non-null sender.
      sender.ExecutionFinishedWithSuccess();

      context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
    }

    /// <summary>
    /// Stores the local state of the sequence so that it can be resumed later.
    /// </summary>
    private void SaveSequenceState_E4426DA8(SequenceContext context, CommandDataObject sender, IDataObjectBase[] writeObjects, IDataObjectBase[] passwordObjects, IDataObjectBase[] clearObjects, IDataObjectBase[] resetObjects)
    {
      // The push order here must mirror the reversed pop order in the Impl method.
      context.PushObject(writeObjects);
      context.PushObject(passwordObjects);
      context.PushObject(clearObjects);
      context.PushObject(resetObjects);

      // Only sender is stored as a sequence parameter, because the proxy reads just parameters[0].
      context.SequenceParameters[0] = sender;
    }

    /// <summary>
    /// This is an auto generated abridged forwarder to Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent_Impl.
    /// </summary>
    /// <param name="context"></param>
    [SequenceImplementationFound()]
    private void Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent_Proxy_E4426DA8(SequenceContext context)
    {
      // Re-enters the Impl method on resumption. The arrays are not passed here because Impl pops
      // them itself whenever ExecutionPosition is nonzero.
      object[] parameters = context.SequenceParameters;
      //Make call to original implementation method.
      Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent_Impl_E4426DA8(context, (CommandDataObject)parameters[0]);
    } //End of proxy method: 'Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent_Proxy_E4426DA8'

    /// <summary>
    /// Helper method for 'Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent'.
    /// Initializes a sequence context and starts the sequence.
    /// </summary>
    /// <param name="context">Object that stores all the context information of the sequence execution. Specify null to create a new context and start processing of the sequence.</param>
    /// <param name="sender">Value for sequence parameter 'sender'</param>
    private void Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent(SequenceContext context, CommandDataObject sender)
    {
      // A null context is replaced by a new one and a disposed one is rejected. Registering the
      // proxy as the follow-up function lets the runtime resume Impl after each wait.
      SequenceFunction followUpFunction = Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent_Proxy_E4426DA8;
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = followUpFunction;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sender);
    } //end of wrapper method: 'Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent'

    #endregion // Sequence_ResetToFactoryDefaultsAndRebootCmd_ExecuteCommandEvent

  }
}
