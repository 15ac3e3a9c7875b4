/*
 * Exposes two session-only commands that set or clear the ChangeDefaultAddresses flag of the
 * C_H1_FF_MASTER_CONFIG record and then write that record through an asynchronous sequence.
 * Decorate attaches each command to its handler, and Initialize captures the sequence domain and
 * the explicit communication server, so both must run before a command executes. Each handler
 * flips the flag and calls Sequence_WriteRecord, which packs the record and command into the
 * sequence parameters and hands control to CoRoutine. CoRoutine then calls the proxy, which
 * unpacks the parameters and runs the step implementation until the write completes and the
 * command is reported successful.
 */
namespace Briririx.Fdh1.DeviceModel.Structure
{
  using BrinoLin.Infrastructure.AsynchronousExecution;
  using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
  using BrinoLin.Infrastructure.DesignByContract;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using System;
  using System.Collections;

  /// <summary>
  /// Session only container for Fieldbus Communication section
  /// </summary>
  [SessionOnlyContainer]
  public class FieldbusCommunicationSessionContainer : FieldbusCommunicationDeviceModelContainer
  {
    /// <summary>
    /// Enables the change default addresses option.
    /// </summary>
    [DAWritable]
    [NoConstraints]
    [ApplicableIfArgumentsAndParametersEqual("$.Information.C_FIELDBUS_TYPE", 1)]
    [DAWritableIfArgumentsAndParametersEqual("$.Information.ChangeDefaultAddresses", "$.Information.InternalMasterEnabled", false, true)]
    [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldbusCommunication.EnableChangeDefaultAddresses.Label", "5abefe72-9bd5-4c18-9dd8-ef205b115bfb", "Enable change default addresses", "Device Model Parameter")]
    [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "FieldbusCommunication.EnableChangeDefaultAddresses.Help", "a3de8b7b-01d6-4a64-a702-1888dd699efd", "Enable change default addresses", "Device Model Parameter")]
    public CommandDataObject EnableChangeDefaultAddresses;

    /// <summary>
    /// Disables the change default addresses option.
    /// </summary>
    [DAWritable(Initial = false)]
    [NoConstraints]
    [ApplicableIfArgumentsAndParametersEqual("$.Information.C_FIELDBUS_TYPE", 1)]
    [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldbusCommunication.DisableChangeDefaultAddresses.Label", "15afab11-cad8-463b-97c6-6a8e0c1b8b7d", "Disable change default addresses", "Device Model Parameter")]
    [DAWritableIfArgumentsAndParametersEqual("$.Information.ChangeDefaultAddresses", "$.Information.InternalMasterEnabled", true, true)]
    [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "FieldbusCommunication.DisableChangeDefaultAddresses.Help", "bfa4c7d2-47ad-444a-b41d-41a8cd075943", "Disable change default addresses", "Device Model Parameter")]
    public CommandDataObject DisableChangeDefaultAddresses;

    #region Private fields

    /// <summary>
    /// Domain for the new SequenceContext that each command handler creates; set in Initialize.
    /// </summary>
    string _sequenceDomain;

    /// <summary>
    /// Server that carries the record write request; also taken from the init data in Initialize.
    /// </summary>
    PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer _commServer;

    #endregion

    /// <summary>
    /// Decorates the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="forceInternal">if set to <c>true</c> [force internal].</param>
    /// <param name="initializationFinished">The initialization finished.</param>
    /// <param name="isSession">if set to <c>true</c> [is session].</param>
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      // Each Decorate call adds one subscription per command, so a repeated call would run a
      // handler, and write the record, once per subscription.
      EnableChangeDefaultAddresses.ExecuteCommandEvent += EnableChangeDefaultAddressesExecuteCommandEvent;
      DisableChangeDefaultAddresses.ExecuteCommandEvent += DisableChangeDefaultAddressesExecuteCommandEvent;
    }

    /// <summary>
    /// Initializes the specified init data.
    /// </summary>
    /// <param name="initData">The init data.</param>
    public override void Initialize(IDictionary initData)
    {
      base.Initialize(initData);
      // The SequenceDomain entry must hold a value, because ToString is called on it directly; a
      // null value fails here, before the contract check runs.
      _sequenceDomain = initData["SequenceDomain"].ToString();
      // The as cast gives null when the entry is absent or of another type, and the contract check
      // below then rejects it.
      _commServer = initData["ExplicitDataObjectCommunicationServer"] as PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer;
      DbC.RequireMemberNotNull(this, _sequenceDomain, _commServer);
    }

    private void EnableChangeDefaultAddressesExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Only the flag is changed here; the whole record is then written, and the sequence
      // completes the command, not this handler.
      C_H1_FF_MASTER_CONFIG.ChangeDefaultAddresses.Value = true;
      // Each execution gets a fresh context, because passing a disposed context from an earlier
      // run makes Sequence_WriteRecord throw.
      Sequence_WriteRecord(new SequenceContext(_sequenceDomain), C_H1_FF_MASTER_CONFIG, e.Command);
    }

    private void DisableChangeDefaultAddressesExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // Mirrors the enable handler, with the flag cleared instead of set.
      C_H1_FF_MASTER_CONFIG.ChangeDefaultAddresses.Value = false;
      Sequence_WriteRecord(new SequenceContext(_sequenceDomain), C_H1_FF_MASTER_CONFIG, e.Command);
    }

    /// <summary>
    /// CoRoutine calls this on every step; it casts index 0 of the sequence parameters to the
    /// record and index 1 to the command.
    /// </summary>
    [SequenceImplementationFound]
    private void Sequence_WriteRecord_Proxy_CD706E03(SequenceContext context)
    {
      object[] seqParam = context.SequenceParameters as object[];
      this.Sequence_WriteRecord_Impl_CD706E03(context, (SimpleRecordDataObjectBase)(seqParam[0]), (CommandDataObject)(seqParam[1]));
    }

    private void Sequence_WriteRecord(SequenceContext context, SimpleRecordDataObjectBase record, CommandDataObject sender)
    {
      // The proxy is registered instead of the implementation, so every resumption reads its
      // arguments again from the context.
      SequenceFunction walkDelegate = new SequenceFunction(Sequence_WriteRecord_Proxy_CD706E03);
      if (context == null)
        context = new SequenceContext();
      // A finished context cannot be restarted; callers must pass a new context or null.
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException(
          "SequenceContext",
          "Sequence execution is already finished and SequenceContext object is disposed. " +
          "Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = walkDelegate;
      // The array order must match the casts in the proxy: record first, command second.
      CoRoutine.ExecuteSequence(context, new object[] { record, sender });
    }

    /// <summary>
    /// Resumable step keyed by ExecutionPosition: a negative value means the sequence was not
    /// started through ExecuteSequence, values below 1 send the write request, 1 resumes after it,
    /// and anything higher means the sequence has already finished.
    /// </summary>
    private void Sequence_WriteRecord_Impl_CD706E03(SequenceContext context, SimpleRecordDataObjectBase record, CommandDataObject sender)
    {
      // Exception if the sequence gets called but not started by ExecuteSequence.
      if (context.ExecutionPosition < 0)
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

      // All other contexts are again started Sequences must be in Running mode.
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

      if (context.ExecutionPosition != 1)
      {
        if (context.ExecutionPosition > 1)
          throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
        // Breakpoint when autobreak is configured.
        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
          System.Diagnostics.Debugger.Break();

        // The request runs on a child context, and this sequence yields so it can wait for that
        // child's response.
        _commServer.Sequence_WriteDataObjectRequest(context.NewChild(), record);
        context.Yield();
        // When this returns true, the arguments are stored back and the step returns, so the next
        // call through the proxy comes back at position 1 with the same record and command.
        if (context.WaitForResponse(1))
        {
          object[] seqParam = context.SequenceParameters as object[];
          seqParam[0] = record;
          seqParam[1] = sender;
          return;
        }
        // Otherwise execution falls through to completion within this same call.
        context.BreakAfterYield = true;
      }
      // Breakpoint when autobreak is configured.
      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
        System.Diagnostics.Debugger.Break();
      // Success is reported only after the write step; the Finished state then makes any later
      // call fail the position check.
      sender.ExecutionFinishedWithSuccess();
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
    }
  }
}
