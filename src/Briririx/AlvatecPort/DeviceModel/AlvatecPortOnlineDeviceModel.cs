/*
 * Provides two device commands that drive a resource block through asynchronous communication
 * sequences: one writes ADM_MODE to AlvatecMode, the other clears WRITE_LOCK and goes on only if
 * the module then reports AlvatecMode. Each command handler starts its sequence on a fresh
 * SequenceContext in the configured domain, and both can end in
 * Sequence_PrepareAlvatecModeSettings. That sequence compares the device's eight FD map and mask
 * parameters with the offline model's defaults and rewrites them only when they differ. When it
 * rewrites them, it takes the block to OOS first where needed, and it takes the block to Auto
 * afterwards. Every sequence is a resumable step machine: each request yields, saves its locals on
 * the context, and re-enters at the stored position when the response arrives. Initialize must run
 * before any command, because it supplies the communication server, the offline model and the
 * sequence domain.
 */
namespace Briririx.AlvatecPort.DeviceModel
{
  using System.Collections;
  using System.Diagnostics;

  using PrireLin.Frameworks.BaseModules;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Communication;
  using PrireLin.Frameworks.DataObjects.DefaultTrees;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

  using BrinoLin.Infrastructure.AsynchronousExecution;
  using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
  using BrinoLin.Infrastructure.DesignByContract;
  using BrinoLin.Infrastructure.Logging;

  using Briririx.DataTypes.ZenraFen;
  using Briririx.ZenraFen.DeviceModel;
  using Briririx.ZenraFen.DeviceModel.Structure.Container;
  using PrireLin.Services.ProtocolSpecific.FF;

  [ DeviceModelOnlyContainer,
    TreenodeCommContext( "Area", "System" ) ]
  public class AlvatecPortOnlineDeviceModel : OnlineDeviceModelBase
  {
    #region Fields
    /// <summary>
    /// Carries every read and write of this model; it is taken from initData in Initialize and is
    /// also passed explicitly to Sequence_PrepareAlvatecModeSettings.
    /// </summary>
    private IExplicitDataObjectCommunicationServer _explicitCommServer;
    /// <summary>
    /// Source of the defaults written to the device: the FD map and mask defaults, and the MODE_BLK
    /// PERMITTED and NORMAL defaults.
    /// </summary>
    private AlvatecPortOfflineDeviceModel _offlineDeviceModel;
    /// <summary>
    /// Domain given to each new SequenceContext created by the command handlers.
    /// </summary>
    private string _sequenceDomain;
    /// <summary>
    /// Re-entry guard for Sequence_PrepareAlvatecModeSettings: set at its start and cleared only at
    /// Label_LogResult, so a second run started while one is in progress finishes at once without
    /// touching the device.
    /// </summary>
    private bool   _prepareAlvatecModeRunning = false;
    #endregion

    #region Properties
    #endregion

    #region Sub-Components
    public AddressInformationContainerOnline AddressInformation;
    #endregion

    #region Parameters
    #endregion

    #region Commands
    /// <summary>
    /// Executing this command starts Sequence_SetAlvatecMode through the handler hooked up in
    /// Decorate.
    /// </summary>
    [ DAWritable,
      NoConstraints ]
    public CommandDataObject SwitchToAlvatecMode;
    /// <summary>
    /// Executing this command starts Sequence_RemoveWriteLock through the handler hooked up in
    /// Decorate.
    /// </summary>
    [ DAWritable,
      NoConstraints ]
    public CommandDataObject RemoveWriteLock;
    #endregion

    #region Events
    #endregion

    #region Containers

    /// <summary>
    /// Online resource block: the sequences set its WRITE_LOCK, ADM_MODE, MODE_BLK and FD values
    /// locally, then write them to the device or read them back from it.
    /// </summary>
    public ResourceBlockOnlineContainer ResourceBlock;
    public TBIOOnlineContainer          TransducerBlockIO;

    #endregion
    
    #region Lists
    #endregion

    #region Tables
    [ DeviceParameter,
      NoConstraints ]
    public U16ArrayDataObject OD_TEMP;

    #endregion

    #region Dataset
    #endregion

    #region Constructors
    #endregion
		
    #region IModule implementations
    public override void Initialize( IDictionary initData )
    {
      base.Initialize( initData );

      // The as-casts yield null for a missing key or for a value of another type; the DbC checks
      // below catch that here instead of in a later sequence.
      _explicitCommServer = initData[ "ExplicitDataObjectCommunicationServer" ] as IExplicitDataObjectCommunicationServer;
      _offlineDeviceModel = initData[ "OfflineDeviceModel" ] as AlvatecPortOfflineDeviceModel;
      _sequenceDomain     = initData[ "SequenceDomain" ] as string;

      DbC.RequireMemberNotNull( this, this._explicitCommServer );
      DbC.RequireMemberNotNull( this, this._offlineDeviceModel );
      DbC.RequireMemberNotNull( this, this._sequenceDomain );
    }

    public override void Decorate( string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession )
    {
      base.Decorate( name, forceInternal, initializationFinished, isSession );
      
      // These subscriptions are the only links in this class from the two commands to their
      // sequences.
      SwitchToAlvatecMode.ExecuteCommandEvent += new System.EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>( SwitchToAlvatecMode_ExecuteCommandEvent );
      RemoveWriteLock.ExecuteCommandEvent += new System.EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>( RemoveWriteLock_ExecuteCommandEvent );
    }
    #endregion

    #region DataObjectImplementations
    #endregion

    private void RemoveWriteLock_ExecuteCommandEvent( object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e )
    {
      // A new SequenceContext per execution keeps each run's position and saved locals apart; the
      // command is passed on so that the sequence can report success or error on it.
      Sequence_RemoveWriteLock( new SequenceContext( this._sequenceDomain ), e.Command );
    }

    /// <summary>
    /// Remomves the write lock of the resource block.
    /// </summary>
    public void Sequence_RemoveWriteLock( SequenceContext context, CommandDataObject sender )
    {
      // the body below is the interpolated step form: it runs as the sequence of the context
      context.ContextInformation.SequenceFunction = Sequence_RemoveWriteLock_Proxy;
      // The sender handed to ExecuteSequence is what the proxy reads back from
      // SequenceParameters[0].
      CoRoutine.ExecuteSequence( context, sender );
    }

    /// <summary>
    /// Entry point on every start and every resume: recovers the command from
    /// SequenceParameters[0], where Label_Response stores it again before each suspension.
    /// </summary>
    [SequenceImplementationFound]
    private void Sequence_RemoveWriteLock_Proxy( SequenceContext context )
    {
      Sequence_RemoveWriteLock_Impl( context, (CommandDataObject)context.SequenceParameters[0] );
    }

    [InterpoleSequence]
    private void Sequence_RemoveWriteLock_Impl( SequenceContext context, CommandDataObject sender )
    {
      string[] LocalVariables = null;
      if ( context.ExecutionPosition < 0 ) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      // On a resume the only saved local is the LocalVariables array, which was pushed at
      // Label_Response.
      if ( context.ExecutionPosition != 0 )
      {
        LocalVariables = (string[])context.PopObject();
      }

      // Position n resumes just after the step that called WaitForResponse(n); a position above 3
      // means the sequence has already ended.
      if ( context.ExecutionPosition == 1 )
      {
        goto Label_1;
      }
      if ( context.ExecutionPosition == 2 )
      {
        goto Label_2;
      }
      if ( context.ExecutionPosition == 3 )
      {
        goto Label_3;
      }
      if ( context.ExecutionPosition > 3 ) throw new ExecutionFinishedException();

      Label_0:

      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();
      // Perform write lock remove...
      this.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = EResourceWriteLock.Unlocked;
      // WRITE_LOCK is set on the data object before the request because the write sends the
      // object's current value.
      this._explicitCommServer.Sequence_WriteDataObjectRequest( context.NewChild(), ResourceBlock.FFResourceBlockParameters.WRITE_LOCK );
      context.Yield();
      // A true result means the response is still pending: state is saved at Label_Response and
      // the method returns, to be re-entered at position 1. Otherwise execution falls straight
      // into Label_1.
      if ( context.WaitForResponse( 1 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_1:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Check if write lock is removed...
      DbC.AssertResponseType( this, context, typeof ( ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse ) );
      // A failed unlock skips the ADM_MODE check and reports the error on the command.
      if ( !context.ExecutionResult.IsSuccessful() ) goto Label_StandardEndLabel;

      // ADM_MODE is read back so that the check below uses the device's current mode.
      this._explicitCommServer.Sequence_ReadDataObjectRequest( context.NewChild(), ResourceBlock.DgwResourceBlockParameters.ADM_MODE );
      context.Yield();
      if ( context.WaitForResponse( 2 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_2:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Check ADM_MODE...
      DbC.AssertResponseType( this, context, typeof ( ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse ) );
      // FD settings are synced only when the module already reports AlvatecMode after the unlock.
      if ( !context.ExecutionResult.IsSuccessful() || ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value != AdmModeEnum.AlvatecMode )	goto Label_StandardEndLabel;
      
      // Do switching and setting of relevant FD_PARAMETERS...
      this.Sequence_PrepareAlvatecModeSettings( context.NewChild(), this._explicitCommServer );
      context.Yield();
      if ( context.WaitForResponse( 3 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_3:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Reached by falling through from Label_3 or directly from a failed or skipped check. For
      // example, a successful unlock with ADM_MODE not in AlvatecMode lands here still successful,
      // and the command reports success.
      Label_StandardEndLabel:
      if ( context.ExecutionResult.IsSuccessful() )
        sender.ExecutionFinishedWithSuccess();
      else
      {
        // The warning logs only the Result part, while the command receives the full
        // ExecutionResult text.
        Log.Warn( this, context.ExecutionResult.Result.ToString() );
        sender.ExecutionFinishedWithError( context.ExecutionResult.ToString() );
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;

      // Suspension path: saves the locals and the command for the next entry, and returns without
      // marking the sequence Finished.
      Label_Response:
      context.PushObject( LocalVariables );

      // Store sequence parameters...
      context.SequenceParameters[0] = sender;
    }

    private void SwitchToAlvatecMode_ExecuteCommandEvent( object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e )
    {
      // Execute sequence...
      Sequence_SetAlvatecMode( new SequenceContext( this._sequenceDomain ), e.Command );
    }

    /// <summary>
    /// Sets the ADM module to ALVATEC mode by writing the ADM_MODE parameter and preparing the FD parameters.
    /// </summary>
    public void Sequence_SetAlvatecMode( SequenceContext context, CommandDataObject sender )
    {
      // the body below is the interpolated step form: it runs as the sequence of the context
      context.ContextInformation.SequenceFunction = Sequence_SetAlvatecMode_Proxy;
      CoRoutine.ExecuteSequence( context, sender );
    }

    [SequenceImplementationFound]
    private void Sequence_SetAlvatecMode_Proxy( SequenceContext context )
    {
      Sequence_SetAlvatecMode_Impl( context, (CommandDataObject)context.SequenceParameters[0] );
    }

    [InterpoleSequence]
    private void Sequence_SetAlvatecMode_Impl( SequenceContext context, CommandDataObject sender )
    {
      string[] LocalVariables = null;
      if ( context.ExecutionPosition < 0 ) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      if ( context.ExecutionPosition != 0 )
      {
        LocalVariables = (string[])context.PopObject();
      }

      if ( context.ExecutionPosition == 1 )
      {
        goto Label_1;
      }
      if ( context.ExecutionPosition == 2 )
      {
        goto Label_2;
      }
      if ( context.ExecutionPosition == 3 )
      {
        goto Label_3;
      }
      if ( context.ExecutionPosition > 3 ) throw new ExecutionFinishedException();

      Label_0:

      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();
      // ADM_MODE is read first; only a successful read lets the write go ahead.
      this._explicitCommServer.Sequence_ReadDataObjectRequest( context.NewChild(), ResourceBlock.DgwResourceBlockParameters.ADM_MODE );
      context.Yield();
      if ( context.WaitForResponse( 1 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_1:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Check if error ocurred...
      DbC.AssertResponseType( this, context, typeof ( ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse ) );
      if ( !context.ExecutionResult.IsSuccessful() ) goto Label_StandardEndLabel;

      // The write happens whenever the read succeeds, even when the device already reports
      // AlvatecMode.
      ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value = AdmModeEnum.AlvatecMode;
      this._explicitCommServer.Sequence_WriteDataObjectRequest( context.NewChild(), ResourceBlock.DgwResourceBlockParameters.ADM_MODE );
      context.Yield();
      if ( context.WaitForResponse( 2 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_2:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Check if error ocurred...
      DbC.AssertResponseType( this, context, typeof ( ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse ) );
      
      // Reached by falling through after the write response, or directly after a failed read. Any
      // failure skips the FD step and goes straight to reporting. Unlike RemoveWriteLock, a
      // success here always runs the FD step, without checking ADM_MODE first.
      Label_StandardEndLabel:
      if ( !context.ExecutionResult.IsSuccessful() ) goto Label_CleanUp;
      
      // Runs as a child sequence; if another run already holds _prepareAlvatecModeRunning, it
      // returns early without writing anything.
      this.Sequence_PrepareAlvatecModeSettings( context.NewChild(), this._explicitCommServer );
      context.Yield();
      if ( context.WaitForResponse( 3 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_3:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();
      
      Label_CleanUp:
      if ( context.ExecutionResult.IsSuccessful() )
        sender.ExecutionFinishedWithSuccess();
      else
      {
        Log.Warn( this, context.ExecutionResult.Result.ToString() );
        sender.ExecutionFinishedWithError( context.ExecutionResult.ToString() );
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;

      Label_Response:
      context.PushObject( LocalVariables );

      // Store sequence parameters...
      context.SequenceParameters[0] = sender;
    }

    /// <summary>
    /// Set the FD parameters to the specified value.
    /// </summary>
    public void Sequence_PrepareAlvatecModeSettings( SequenceContext context, IExplicitDataObjectCommunicationServer explicitCommServer )
    {
      // the body below is the interpolated step form: it runs as the sequence of the context
      context.ContextInformation.SequenceFunction = Sequence_PrepareAlvatecModeSettings_Proxy;
      CoRoutine.ExecuteSequence( context, explicitCommServer );
    }

    [SequenceImplementationFound]
    private void Sequence_PrepareAlvatecModeSettings_Proxy( SequenceContext context )
    {
      Sequence_PrepareAlvatecModeSettings_Impl( context, (IExplicitDataObjectCommunicationServer)context.SequenceParameters[0] );
    }

    [InterpoleSequence]
    private void Sequence_PrepareAlvatecModeSettings_Impl( SequenceContext context, IExplicitDataObjectCommunicationServer explicitCommServer )
    {
      if ( context.ExecutionPosition < 0 )
        throw new ExecutionNotStartedException();

      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      // Every local is saved at Label_Response and restored below on a resume, so the arrays, the
      // flag and the loop indexes survive across suspensions.
      IDataObjectBase[] onlineObjects = null;
      IDataObjectBase[] offlineObjects = null;
      bool needsWriting = false;
      int i = 0;
      int j = 0;

      if ( context.ExecutionPosition != 0 )
      {
        // Popped in the reverse of the push order at Label_Response: j, i, needsWriting,
        // offlineObjects, onlineObjects.
        j = (int)context.PopObject();
        i = (int)context.PopObject();
        needsWriting = (bool)context.PopObject();
        offlineObjects = (IDataObjectBase[])context.PopObject();
        onlineObjects = (IDataObjectBase[])context.PopObject();
      }

      if ( context.ExecutionPosition == 1 )
      {
        goto Label_1;
      }
      if ( context.ExecutionPosition == 2 )
      {
        goto Label_2;
      }
      if ( context.ExecutionPosition == 3 )
      {
        goto Label_3;
      }
      if ( context.ExecutionPosition == 4 )
      {
        goto Label_4;
      }
      if ( context.ExecutionPosition == 5 )
      {
        goto Label_5;
      }
      // A position above 5 means the sequence has already ended.
      if ( context.ExecutionPosition > 5 )
        throw new ExecutionFinishedException();

      Label_0:

      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // A run already in progress makes this call finish at once without touching the flag, so the
      // running instance stays responsible for clearing it.
      if ( this._prepareAlvatecModeRunning ) goto Label_Finished;

      this._prepareAlvatecModeRunning = true;

      // Both arrays come from GetFdParams, so index k refers to the same FD parameter online and
      // offline.
      onlineObjects = this.GetFdParams( ResourceBlock.FFResourceBlockParameters );
      offlineObjects = this.GetFdParams( _offlineDeviceModel.ResourceBlock.FFResourceBlockParameters );
      // Only write FD parameters if they differ

      explicitCommServer.Sequence_ReadMultipleDataObjectsRequest( context.NewChild(), context.RequestIdentifier, onlineObjects );
      context.Yield();
      if ( context.WaitForResponse( 1 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_1:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Check if multiple read request was successfull...
      needsWriting = false;
      if ( context.ExecutionResult.IsSuccessful() )
      {
        // Stops at the first mismatch. For example, if only FD_FAIL_MAP (index 2) differs, i ends
        // at 2 with needsWriting true. A failed read leaves needsWriting false.
        for ( i = 0; i < onlineObjects.Length; i++ )
        {
          if ( !onlineObjects[i].VariantValue.Equals( offlineObjects[i].DefaultValue ) ) 
          {
            needsWriting = true;
            break;
          }
        }
      }

      // After a failed read, mode handling and the FD write are skipped; Label_LastStep then only
      // logs, because its success check also fails.
      if ( !context.ExecutionResult.IsSuccessful() ) goto Label_LastStep;
      
      // Check withch mode we are...
      explicitCommServer.Sequence_ReadDataObjectRequest( context.NewChild(), ResourceBlock.MODE_BLK );
      context.Yield();
      if ( context.WaitForResponse( 2 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_2:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Skips the OOS write when the MODE_BLK read failed, when nothing needs writing, or when
      // TARGET is already OOS. In the last case Label_Cleanup still writes the FD parameters.
      if ( !context.ExecutionResult.IsSuccessful() || !needsWriting || ResourceBlock.MODE_BLK.TARGET.Value == (uint)EBlockMode.OOS ) goto Label_Cleanup;
        
      // Before writing fd params go to OOS...
      ResourceBlock.MODE_BLK.TARGET.Value = (uint)EBlockMode.OOS;
      // MODE_BLK is written as one object, so PERMITTED and NORMAL are set to the offline defaults
      // alongside TARGET.
      ResourceBlock.MODE_BLK.PERMITTED.Value = _offlineDeviceModel.ResourceBlock.MODE_BLK.PERMITTED.Default;
      ResourceBlock.MODE_BLK.NORMAL.Value  = _offlineDeviceModel.ResourceBlock.MODE_BLK.NORMAL.Default;
      explicitCommServer.Sequence_WriteDataObjectRequest( context.NewChild(),ResourceBlock.MODE_BLK );
      context.Yield();
      if ( context.WaitForResponse( 3 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_3:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Reached after the OOS write or straight from the skip above; on either path the FD
      // parameters are written only if every earlier step succeeded and a mismatch was found.
      Label_Cleanup:
      if ( !context.ExecutionResult.IsSuccessful() || !needsWriting ) goto Label_LastStep;

      // Rewrite FD parameters...
      for ( j=0; j < onlineObjects.Length; j++ )
      {
        // All eight parameters are overwritten, not only the ones that differ, and
        // IsSessionModified is cleared on each.
        onlineObjects[j].VariantValue = offlineObjects[j].DefaultValue;
        ((IDataObjectStateWritable)onlineObjects[j]).IsSessionModified = false;
      }
      // A single multiple-write request sends all eight in GetFdParams order.
      explicitCommServer.Sequence_WriteMultipleDataObjectsRequest( context.NewChild(), context.RequestIdentifier, onlineObjects );
      context.Yield();
      if ( context.WaitForResponse( 4 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_4:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // This step also runs when nothing was written. Any successful run ends with TARGET at Auto,
      // writing MODE_BLK when the locally held TARGET is anything else, such as a device found in
      // OOS.
      Label_LastStep:
      if ( !context.ExecutionResult.IsSuccessful() || ResourceBlock.MODE_BLK.TARGET.Value == (uint)EBlockMode.Auto ) goto Label_LogResult;
      // Go to AUTO...
      ResourceBlock.MODE_BLK.TARGET.Value = (uint)EBlockMode.Auto;
      // Here the defaults are copied through VariantValue and DefaultValue rather than through
      // Value and Default as in the OOS write.
      ResourceBlock.MODE_BLK.PERMITTED.VariantValue = _offlineDeviceModel.ResourceBlock.MODE_BLK.PERMITTED.DefaultValue;
      ResourceBlock.MODE_BLK.NORMAL.VariantValue    = _offlineDeviceModel.ResourceBlock.MODE_BLK.NORMAL.DefaultValue;
      explicitCommServer.Sequence_WriteDataObjectRequest( context.NewChild(),ResourceBlock.MODE_BLK );
      context.Yield();
      if ( context.WaitForResponse( 5 ) ) goto Label_Response;
      context.BreakAfterYield = true;

      Label_5:
      if ( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) ) Debugger.Break();

      // Every run that set the flag and did not suspend reaches this label, so the flag is cleared
      // after success and after failure alike.
      Label_LogResult:
      if ( !context.ExecutionResult.IsSuccessful() ) Log.Warn( this, context.ExecutionResult.Result.ToString() );

      _prepareAlvatecModeRunning = false;      

      // Entered directly when another run holds the guard; that run keeps the flag set.
      Label_Finished:
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;

      // The push order must mirror the pops at the top of the method.
      Label_Response:
      context.PushObject( onlineObjects );
      context.PushObject( offlineObjects );
      context.PushObject( needsWriting );
      context.PushObject( i );
      context.PushObject( j );

      // Store sequence parameters...
      context.SequenceParameters[0] = explicitCommServer;
    }

    /// <summary>
    /// Order fixes the pairing in Sequence_PrepareAlvatecModeSettings: CHECK, FAIL, MAINT, OFFSPEC,
    /// each map followed by its mask.
    /// </summary>
    private IDataObjectBase[] GetFdParams( FFResourceBlockOfflineContainer container )
    {
      // Eight entries; the comparison and write loops use Length, so adding a map and mask pair
      // here extends both without other changes.
      IDataObjectBase[] fdParams = new IDataObjectBase[]{ container.FD_CHECK_MAP, 
                                                          container.FD_CHECK_MASK,
                                                          container.FD_FAIL_MAP, 
                                                          container.FD_FAIL_MASK, 
                                                          container.FD_MAINT_MAP, 
                                                          container.FD_MAINT_MASK, 
                                                          container.FD_OFFSPEC_MAP, 
                                                          container.FD_OFFSPEC_MASK };

      return fdParams;
    }
  }
}
