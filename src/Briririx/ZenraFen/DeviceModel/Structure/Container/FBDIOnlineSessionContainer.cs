/*
 * Gives the DI function block a session-only view with a formatted block name and two commands
 * that switch SIMULATE_D.EnableDisable on and off. Decorate attaches a handler to each command.
 * Initialize must have supplied the messaging server, the sequence domain and the explicit
 * communication server before either handler runs, because the handlers build contexts from the
 * domain. Activation first tests a bit of ResourceBlockError. If the bit is set, the flag is
 * changed locally and SIMULATE_D is written to the device through the write sequence; if not, a
 * message sequence informs the user. Each sequence ends by reporting its outcome to the command
 * that started it.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
  using System;
  using System.Collections.Generic;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using System.Xml.Serialization;
  using BrinoLin.BasicDataTypes;
  using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
  using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.Communication;

  [SessionOnlyContainer]
  public class FBDIOnlineSessionContainer : Briririx.ZenraFen.DeviceModel.Structure.Container.FBDIOnlineContainer {

    /// <summary>
    /// The BlockNameDependency reads BLOCK_TAG_LowPrio and uses the localized key
    /// FB_DI.BlockName.Format, whose default text has a single {0} placeholder.
    /// </summary>
    [NoConstraints]
    [BlockNameDependency(@"BLOCK_TAG_LowPrio", @"Briririx.ZenraFen.DeviceModel.Strings", @"FB_DI.BlockName.Format", @"fe256dd7-9cfb-43eb-ab2f-7fddc31205d7", @"DI ({0})", @"Format specifier for the Block Name of the FB_DI")]
    public LocalizedStringDataObject BlockName;

    /// <summary>
    /// The applicability attribute ties this command to EnableDisable being false, the opposite of
    /// DeactivateDISimulate. Its synchronization follows ResourceBlockError, which is the value its
    /// handler tests before it activates anything.
    /// </summary>
    [ApplicableIfArgumentsAndParametersEqual(@"SIMULATE_D.EnableDisable", false)]
    [NoConstraints]
    [ConstantLabelAttribute(@"Briririx.ZenraFen.DeviceModel.Strings", @"FB_DI.ActivateDISimulate", @"1526c3b7-d6df-4648-bc9c-8d1ca00f5194", @"Activate ENABLE_DISABLE", @"Label Activate FD_SIMULATE.ENABLE_DISABLE")]
    [DAWritable]
    [Dependency(typeof(SynchronizedForwarder), new String[] { @"ResourceBlockError" })]
    [VirtualDeviceParameter]
    public CommandDataObject ActivateDISimulate;

    /// <summary>
    /// Counterpart of ActivateDISimulate, tied to EnableDisable being true. Its synchronization
    /// follows SIMULATE_D, the object its handler writes.
    /// </summary>
    [ApplicableIfArgumentsAndParametersEqual(@"SIMULATE_D.EnableDisable", true)]
    [DAWritable]
    [NoConstraints]
    [Dependency(typeof(SynchronizedForwarder), new String[] { @"SIMULATE_D" })]
    [ConstantLabelAttribute(@"Briririx.ZenraFen.DeviceModel.Strings", @"FB_DI.DeactivateDISimulate", @"b896d7fc-46ad-4dff-a497-4e4ca0f4e99d", @"Deactivate ENABLE_DISABLE", @"Label Deactivate FD_SIMULATE.ENABLE_DISABLE")]
    [VirtualDeviceParameter]
    public CommandDataObject DeactivateDISimulate;

    /// <summary>
    /// The activate handler casts this value to Int32 and tests one bit of it. Its synchronization
    /// dependency lists both SIMULATE_D and $.ResourceBlock.BLOCK_ERR.
    /// </summary>
    [NoConstraints]
    [VirtualDeviceParameterAttribute]
    [Dependency(typeof(VariantValueForwarder), new String[] { @"$.ResourceBlock.BLOCK_ERR" })]
    [Dependency(typeof(SynchronizedIfAllSynchronizedForwarder), new String[] { @"SIMULATE_D", @"$.ResourceBlock.BLOCK_ERR" })]
    public GenericNonExtendableBitEnumerationDataObject<PrireLin.Services.ProtocolSpecific.FF.EBlockError> ResourceBlockError;

    /// <summary>
    /// Shows the dialog in the message sequence when activation is refused.
    /// </summary>
    private BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer _messagingServer;
    /// <summary>
    /// Domain given to the SequenceContext that each command handler creates.
    /// </summary>
    private String _sequenceDomain;
    /// <summary>
    /// Issues the write request for SIMULATE_D inside the write sequence.
    /// </summary>
    private IExplicitDataObjectCommunicationServer _explicitCommServer;

    /// <summary>
    /// The base decoration runs first. The two command handlers are attached afterwards, so
    /// executing either command starts one of the sequences below.
    /// </summary>
    public override void Decorate(String name, Boolean forceInternal, DecorationFinishedHandler initializationFinished, Boolean isSession)
    {
      // call decoration of parent class
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      ActivateDISimulate.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ActivateDISimulate_ExecuteCommandEvent);
      DeactivateDISimulate.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DeactivateDISimulate_ExecuteCommandEvent);
    }

    /// <summary>
    /// Reads the three services from initData by fixed keys. A value of the wrong type becomes null
    /// through the as cast. Each field is passed to RequireMemberNotNull before base.Initialize
    /// runs.
    /// </summary>
    public override void Initialize(System.Collections.IDictionary initData)
    {
      _messagingServer = initData["MessagingService"] as BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer;
      _sequenceDomain = initData["SequenceDomain"] as String;
      _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;

      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _messagingServer);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _sequenceDomain);
      BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _explicitCommServer);

      base.Initialize(initData);
    }

    /// <summary>
    /// Creates a context in the configured domain and branches on the bit with value 8 in
    /// ResourceBlockError. For example, a value of 12 gives 12 &amp; 8 = 8, so EnableDisable
    /// becomes true and SIMULATE_D is written with the command as sender. A value of 4 gives 0, so
    /// nothing is written and the message sequence runs instead.
    /// </summary>
    private void ActivateDISimulate_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);

      if (((Int32)this.ResourceBlockError.Value & 8) != 0)
      {
        this.SIMULATE_D.EnableDisable.Value = true;
        Sequence_WriteParameter(context, this.SIMULATE_D, e.Command);
      }
      else
      {
        // ShowMessage window
        Sequence_ShowMessageWhenActivateFDSimulateNotAllowed(context, e.Command);
      }
    }

    /// <summary>
    /// Needs no bit check: it clears EnableDisable and writes SIMULATE_D through the same write
    /// sequence, passing the command as sender so the command receives the result.
    /// </summary>
    private void DeactivateDISimulate_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      this.SIMULATE_D.EnableDisable.Value = false;
      BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain);
      Sequence_WriteParameter(context, this.SIMULATE_D, e.Command);
    }

    /// <summary>
    /// Resumable body of the write sequence, driven by context.ExecutionPosition. A negative
    /// position throws ExecutionNotStartedException, and a position above 1 throws
    /// ExecutionFinishedException. At position 0 it sends the write request on a child context and
    /// yields. At position 1 it goes straight to checking the response.
    /// </summary>
    private void Sequence_WriteParameter_Impl_E1E41676(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, IDataObjectBase dataObject, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
    {
      if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition != 1)
      {
        if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
        _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), dataObject);
        context.Yield();
        // When WaitForResponse(1) returns true, the arguments are stored back into
        // SequenceParameters at indexes 0 and 1, where the proxy reads them on the next call. When
        // it returns false, BreakAfterYield is set and the completion step below runs in this same
        // call.
        if (context.WaitForResponse(1))
        {
          object[] sequenceParameters = (object[])context.SequenceParameters;
          sequenceParameters[0] = dataObject;
          sequenceParameters[1] = sender;
          return;
        }
        context.BreakAfterYield = true;
      }
      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // The response must be a WriteDataObjectResponse. Its ExecutionResult decides whether the
      // sender command finishes with success or with error.
      BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseType(this, context, typeof(PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));
      if (context.ExecutionResult.IsSuccessful()) sender.ExecutionFinishedWithSuccess(); else sender.ExecutionFinishedWithError();
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
      return;
    }

    /// <summary>
    /// Registered as the context's SequenceFunction. It unpacks dataObject from index 0 and sender
    /// from index 1, the same order in which ExecuteSequence receives them and the implementation
    /// stores them, so these three places must stay in step.
    /// </summary>
    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
    private void Sequence_WriteParameter_Proxy_E1E41676(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] sequenceParameters = (object[])context.SequenceParameters;
      Sequence_WriteParameter_Impl_E1E41676(context, (IDataObjectBase)sequenceParameters[0], (PrireLin.Frameworks.DataObjects.CommandDataObject)sequenceParameters[1]);
    }

    /// <summary>
    /// Starts the write sequence. A null context is replaced by a new one that has no domain, and a
    /// disposed context throws ObjectDisposedException. The proxy is attached to the context before
    /// CoRoutine.ExecuteSequence receives the arguments.
    /// </summary>
    private void Sequence_WriteParameter(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, IDataObjectBase dataObject, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqFunc = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_WriteParameter_Proxy_E1E41676);
      if (context == null)
      {
        context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      }
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = seqFunc;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, dataObject, sender);
    }

    /// <summary>
    /// Uses the same position scheme as the write sequence. Position 0 opens an information dialog
    /// with a single Ok button, keyed by context.RequestIdentifier. Only sender has to be kept
    /// across a wait.
    /// </summary>
    private void Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Impl_3DCDE246(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
    {
      if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition != 1)
      {
        if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
        _messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue(@"Briririx.ZenraFen.DeviceModel.Strings", @"FB_DI.ActivateDISimulate.Errortitle", @"56c35cce-468b-4a94-827b-45488d3252f8", @"Activating ENABLE_DISABLE not allowed", @"Messagetitle when Activate SIMULATE_D.ENABLE_DISABLE is not allowed"), new LocalizedStringValue(@"Briririx.ZenraFen.DeviceModel.Strings", @"FB_DI.ActivateDISimulate.Errormessage", @"453538ab-6355-4694-a34c-b6bcf7e84df0", @"Activating SIMULATE_D.ENABLE_DISABLE is not allowed. Activate the simulate switch on the IO Board and ensure that the BLOCK_ERR.SimulateActive bit is set.", @"Messagetext when Activate SIMULATE_D.ENABLE_DISABLE is not allowed."), BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogIcon.Information, BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButtons.Ok, BrinoLin.Services.Application.UserInteraction.MessagingService.InputDialogButton.Ok);
        context.Yield();
        if (context.WaitForResponse(1))
        {
          object[] sequenceParameters = (object[])context.SequenceParameters;
          sequenceParameters[0] = sender;
          return;
        }
        context.BreakAfterYield = true;
      }
      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
      // The command is reported as successful at completion, although SIMULATE_D was not written.
      sender.ExecutionFinishedWithSuccess();
      context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
      return;
    }

    /// <summary>
    /// Unpacks sender from index 0, the only argument this sequence carries, and calls the
    /// implementation again.
    /// </summary>
    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
    [BrinoLin.Infrastructure.AsynchronousExecution.SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Proxy_3DCDE246(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      object[] sequenceParameters = (object[])context.SequenceParameters;
      Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Impl_3DCDE246(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)sequenceParameters[0]);
    }

    /// <summary>
    /// Starts the message sequence with the same handling of null and disposed contexts as
    /// Sequence_WriteParameter, passing only the sender.
    /// </summary>
    private void Sequence_ShowMessageWhenActivateFDSimulateNotAllowed(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqFunc = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Proxy_3DCDE246);
      if (context == null)
      {
        context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
      }
      if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = seqFunc;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sender);
    }
  }
}
