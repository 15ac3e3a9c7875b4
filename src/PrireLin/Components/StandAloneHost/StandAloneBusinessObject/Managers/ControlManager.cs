/*
 * Keeps a table of open control modules keyed by function instance handle and runs two resumable
 * sequences that open and close each module's control port on the application server.
 * CreateControlInfo registers a handle, GetControlInfo and IsControlModuleOpen look it up, and
 * CloseControlModule drops it. Each public Sequence_ method hands a proxy delegate to
 * CoRoutine.ExecuteSequence, and that delegate calls the matching _Impl_ method, which runs in
 * steps chosen by context.ExecutionPosition. The close sequence sends the ControlPortIdentifier
 * that the allocate sequence stored, so allocation must finish first.
 */
namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Managers
{
  #region

  using System;
  using System.Collections;
  using System.Diagnostics;
  using PrireLin.Services.Implementation;

  using BrinoLin.Frameworks.BasicDataObjects;


  using BrinoLin.Infrastructure.AsynchronousExecution;
  using BrinoLin.Infrastructure.DesignByContract;

  using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
  using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
  using BrinoLin.Services.Infrastructure.Base.ServiceProvider;
  using BrinoLin.Services.Implementation.Clients.Infrastructure.Base;
  using BrinoLin.Services.Implementation.Clients.Application.UserInteraction;
  using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

  using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports;
  using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation;
  using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
  using PrireLin.Infrastructure.Helper;
  #endregion

  internal sealed class ControlManager : IDisposable
  {
    /// <summary>
    /// Reads the shared automatic-breakpoint settings from CoRoutine.Diagnostic on every access;
    /// each sequence step asks it whether to call Debugger.Break before running.
    /// </summary>
    private static BrinoLin.Infrastructure.AsynchronousExecution.Implementation.AutomaticSequenceBreakpoints AutomaticBreakpoints { get { return CoRoutine.Diagnostic.AutomaticBreakpoints; } }
    /// <summary>
    /// Maps a FunctionInstanceHandle to its ControlInformation, one entry per handle; entries are
    /// added only by CreateControlInfo and removed only by CloseControlModule.
    /// </summary>
    private readonly Hashtable _CreatedControlModules;

    /// <summary>
    /// Gives both sequences access to StandAloneBusinessObjectMainPort.ApplicationServer, where the
    /// open and close port requests are sent.
    /// </summary>
    private readonly StandAloneBusinessObjectImpl _standAloneBusinessObjectModuleContainer;

    #region Basic Lifecycle

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="businessObjectModuleContainer"></param>
    /// <param name="hostRuntimeInformation"></param>
    internal ControlManager( StandAloneBusinessObjectImpl businessObjectModuleContainer,
      HostRuntimeInformation hostRuntimeInformation )
    {
      // Both arguments must be non-null, but only the container is kept.
      DbC.RequireParameterNotNull( this, hostRuntimeInformation );
      DbC.RequireParameterNotNull( this, businessObjectModuleContainer );

      _CreatedControlModules = new Hashtable();
      _standAloneBusinessObjectModuleContainer = businessObjectModuleContainer;
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      // Only suppresses finalization; the table of control modules is left as it is.
      GC.SuppressFinalize( this );
    }
    #endregion

    public bool CloseControlModule( FunctionInstanceHandle handle )
    {
      // The handle must be registered. Hashtable.Remove does nothing for a missing key, and the
      // method returns true in every case.
      DbC.Assert( this, _CreatedControlModules.ContainsKey( handle ), "Control module to be closed is unknown." );

      _CreatedControlModules.Remove( handle );
      return true;
    }

    /// <summary>
    /// Check if there is a control module that deals with the handle
    /// </summary>
    /// <remarks>
    ///   <para>This function checks if there is a control module that is associated with the handle</para>
    ///   <para><b>PreConditions:</b></para>
    ///   <list type="bullet">
    ///   <item>Parameter <see cref="handle"/> must not be null</item>
    ///   </list>
    ///   <para><b>PostConditions:</b></para>
    ///   <list type="bullet">
    ///   <item>The return value will be true if a control module is found and false otherwise</item>
    ///   </list>
    /// </remarks>
    public bool IsControlModuleOpen( FunctionInstanceHandle handle )
    {
      // For a Hashtable, Contains is the same check as ContainsKey.
      return _CreatedControlModules.Contains( handle );
    }

    public ControlInformation GetControlInfo( FunctionInstanceHandle handle )
    {
      DbC.Require( this, _CreatedControlModules.Contains( handle ), "It is not possible find control associated with this handle: " + handle );
      // The cast with "as" returns null if the stored value is not a ControlInformation.
      return _CreatedControlModules[handle] as ControlInformation;
    }

    public ControlInformation CreateControlInfo( string moduleName, string functionName, FunctionInstanceHandle handle )
    {
      ControlInformation controlInfo = new ControlInformation( moduleName, functionName );

      // Hashtable.Add throws ArgumentException when the handle is already registered and
      // ArgumentNullException for a null handle, so each handle owns at most one entry.
      _CreatedControlModules.Add( handle, controlInfo );

      return controlInfo;

    }

    public void Sequence_allocateControlPort( SequenceContext context, ControlInformation controlInfo, FunctionIdentifier function, FunctionInstanceHandle handle, FunctionParameters parameter )
    {
      // ExecuteSequence calls this delegate, which calls the _Impl_ method with the step chosen by
      // context.ExecutionPosition.
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction  sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_allocateControlPort_Proxy_0FA88889);
      // First execution step
      if( null == context )
      {
        // A null context starts a new sequence, but the new context is local, so the caller cannot
        // see it.
        context = new SequenceContext();
      }
      else if( true == context.IsDisposed() )
      {
        throw new ObjectDisposedException( 
          "SequenceContext", 
          "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or "+
          "set it to null to start sequence again."
          );
      }
      context.ContextInformation.SequenceFunction = sequenceFunction;
      // The four arguments come back through context.SequenceParameters, in this order, to the
      // proxy.
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence( context, 
        controlInfo, 
        function, 
        handle, 
        parameter );
    }

    private void Sequence_allocateControlPort_Impl_0FA88889( SequenceContext context, ControlInformation controlInfo, FunctionIdentifier function, FunctionInstanceHandle handle, FunctionParameters parameter )
    {
      ServiceProviderClientData.OpenPortResponse port = null;
      GUIFunctionInitializationData guiInitData = null;
      int guiProxyRequestId = 0;
      if( context.ExecutionPosition < 0 )
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
      // On a resumed step the saved locals are popped in reverse of the push order at 171–173:
      // port, request id, then init data.
      if( context.ExecutionPosition != 0 )
      {
        port = ( ServiceProviderClientData.OpenPortResponse )context.PopObject();
        guiProxyRequestId = (int)context.PopObject();
        guiInitData = (GUIFunctionInitializationData)context.PopObject();
      }

      // Position 0 runs the send step and position 1 skips to the response step. Any higher
      // position means the sequence is already finished.
      if( context.ExecutionPosition != 1 )
      {
        if( context.ExecutionPosition > 1 )
        {
          throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
        }

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
        {
          Debugger.Break();
        }

        DbC.Require( this, null != controlInfo, "Could not obtain Control Information" );
        DbC.AssertCurrentThreadIsGuiThread( this );
        guiInitData = new GUIFunctionInitializationData( handle, function, parameter, controlInfo.Control, controlInfo.ModuleName, null );
        // Registers a request id that sends the server's response back to the GUI thread for this
        // sequence's domain and request identifier; OpenPortRequest passes the same id.
        guiProxyRequestId = GuiThreadProxyFactory.ProxyCoRoutineResponseToGuiThread( context.ContextInformation.SequenceDomainName, context.RequestIdentifier );
        _standAloneBusinessObjectModuleContainer.StandAloneBusinessObjectMainPort.ApplicationServer.OpenPortRequest(
            guiProxyRequestId, 
            "PrireLin.Components.StandAloneHost", 
            "ControlPort", 
            guiInitData );
        context.Yield();
        // If the sequence has to wait, its locals and arguments are saved in the context and the
        // method returns. The next call resumes at position 1.
        if( context.WaitForResponse( 1 ) )
        {
          context.PushObject( guiInitData );
          context.PushObject( guiProxyRequestId );
          // The port is still null here. The response step reads the port from ExecutionResult,
          // not from this saved value.
          context.PushObject( port );
          context.SequenceParameters[0] = controlInfo;
          context.SequenceParameters[1] = function;
          context.SequenceParameters[2] = handle;
          context.SequenceParameters[3] = parameter;
          return;
        }
        else
        {
          // Otherwise the response step runs in this same call by falling through.
          context.BreakAfterYield = true;
        }
      }

      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
      {
        Debugger.Break();
      }
      DbC.AssertCurrentThreadIsGuiThread( this );
      DbC.Assert( this, context.ExecutionResult.Result.IsSuccessful(), "Cannot open control port" );
      port = context.ExecutionResult.Result as ServiceProviderClientData.OpenPortResponse;
      DbC.Assert( this, null != port, "Wrong response is received to OpenControlPortRequest for control port" );
      // Stores the new port id on the shared ControlInformation; Sequence_closeControlPort later
      // sends this id.
      controlInfo.ControlPortIdentifier = port.PortId;
      context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
      return;
    }

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
    private void Sequence_allocateControlPort_Proxy_0FA88889( SequenceContext context )
    {
      object[] sequenceParameters = context.SequenceParameters;
      // The casts must match the order in which the public method passed its arguments.
      Sequence_allocateControlPort_Impl_0FA88889( context, ( ControlInformation )sequenceParameters[0], ( FunctionIdentifier )sequenceParameters[1], ( FunctionInstanceHandle )sequenceParameters[2], ( FunctionParameters )sequenceParameters[3] );
    }


    /// <summary>
    /// The sequence sends controlInfo.ControlPortIdentifier, so it must run after
    /// Sequence_allocateControlPort has set that identifier.
    /// </summary>
    public void Sequence_closeControlPort( SequenceContext context, ControlInformation controlInfo )
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction  sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_closeControlPort_Proxy_D3B06863);
      // First execution step
      if( null == context )
      {
        context = new SequenceContext();
      }
      else if( true == context.IsDisposed() )
      {
        throw new ObjectDisposedException( 
          "SequenceContext", 
          "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or "+
          "set it to null to start sequence again."
          );
      }
      context.ContextInformation.SequenceFunction = sequenceFunction;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence( context, 
        controlInfo );
    }

    private void Sequence_closeControlPort_Impl_D3B06863( SequenceContext context, ControlInformation controlInfo )
    {
      ServiceProviderClientData.ClosePortResponse closePortResponse = null;
      int closeProxyRequestId = 0;
      if( context.ExecutionPosition < 0 )
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
      if( context.ExecutionPosition != 0 )
      {
        // Pops in reverse of the push order at 264–265: the response first, then the request id.
        closePortResponse = ( ServiceProviderClientData.ClosePortResponse )context.PopObject();
        closeProxyRequestId = (int)context.PopObject();
      }

      if( context.ExecutionPosition != 1 )
      {
        if( context.ExecutionPosition > 1 )
        {
          throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
        }

        if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
        {
          Debugger.Break();
        }

        DbC.Require( this, null != controlInfo, "Could not obtain Control Information" );
        DbC.AssertCurrentThreadIsGuiThread( this );
        closeProxyRequestId = GuiThreadProxyFactory.ProxyCoRoutineResponseToGuiThread( context.ContextInformation.SequenceDomainName, context.RequestIdentifier );
        _standAloneBusinessObjectModuleContainer.StandAloneBusinessObjectMainPort.ApplicationServer.ClosePortRequest(
            closeProxyRequestId, 
            controlInfo.ControlPortIdentifier );
        context.Yield();
        // The steps match the allocate sequence. Waiting saves state and returns, and position 1
        // runs the response step.
        if( context.WaitForResponse( 1 ) )
        {
          context.PushObject( closeProxyRequestId );
          context.PushObject( closePortResponse );
          context.SequenceParameters[0] = controlInfo;
          return;
        }
        else
        {
          context.BreakAfterYield = true;
        }
      }

      if( AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
      {
        Debugger.Break();
      }
      DbC.AssertCurrentThreadIsGuiThread( this );
      DbC.Assert( this, context.ExecutionResult.Result.IsSuccessful(), "Cannot close control port" );
      closePortResponse = context.ExecutionResult.Result as ServiceProviderClientData.ClosePortResponse;
      DbC.Assert( this, null != closePortResponse, "Wrong response is received to ClosePortRequest for control port" );

      // On success it neither clears ControlPortIdentifier nor removes the table entry;
      // CloseControlModule does the removal as a separate call.
      context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
      return;
    }

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
    private void Sequence_closeControlPort_Proxy_D3B06863( SequenceContext context )
    {
      object[] sequenceParameters = context.SequenceParameters;
      // Only controlInfo travels through SequenceParameters, at index 0.
      Sequence_closeControlPort_Impl_D3B06863( context, ( ControlInformation )sequenceParameters[0] );
    }
  }
}
