using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Services.Implementation.Application.SnapshotLocationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using System;
using GetSnapshotLocationResponse = Briririx.Services.Implementation.Application.SnapshotLocationService.SnapshotLocationClientData.GetSnapshotLocationResponse;

namespace Briririx.Alvatec.FdtAdapter
{
  public class AlvatecSnapshotLocationProxyServer : BrinoLin.Services.Implementation.ServiceBase,
    ISnapshotLocationServer,
    BrinoLin.Services.AbstractService.IAbstractServer
  {
    protected string SequenceDomain { get { return _sequenceDomain; } } readonly string _sequenceDomain;

    public AlvatecSnapshotLocationProxyServer( string sequenceDomain )
    {
      DbC.RequireParameterNotNull( this, sequenceDomain );
      _sequenceDomain = sequenceDomain;
    }

    public ISnapshotLocationClient GetClient()
    {
      return new SnapshotLocationClient();
    }

    public void SetClient( ISnapshotLocationClient client )
    {
      DbC.RequireParameterNotNull( this, client );
      _client = client;
    }

    public void SetNextServer( ISnapshotLocationServer nextServer )
    {
      DbC.RequireParameterNotNull( this, nextServer );
      _nextServer = nextServer;
    }

    void ISnapshotLocationServer.GetSnapshotLocationRequest( int requestId )
    {
      DbC.RequireMemberNotNull( this, _sequenceDomain );
      DbC.RequireMemberNotNull( this, _client );
      Sequence_GetSnapshotLocationRequest( new SequenceContext( _sequenceDomain ), requestId );
    }

    private void Sequence_GetSnapshotLocationRequest_Impl_F00EE982(
      SequenceContext context,
      int requestId )
    {
      GetSnapshotLocationResponse response = default( GetSnapshotLocationResponse );
      if( context.ExecutionPosition < 0 )
        throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      object[] savedLocals = null;
      if( context.ExecutionPosition != 0 )
      {
        savedLocals = (object[])context.PopObject();
        response = (GetSnapshotLocationResponse)context.PopObject();
      }
      if( context.ExecutionPosition != (1 ) )
      {
        if( context.ExecutionPosition > 1 )
          throw new ExecutionFinishedException();
#if DEBUG
              if( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
                   System.Diagnostics.Debugger.Break();
#endif
        DbC.RequireMemberNotNull( this, _client );
        DbC.RequireMemberNotNull( this, _nextServer );
        LogTrace.Method.Enter( this, "GetSnapshotLocationRequest", requestId );
        _nextServer.GetSnapshotLocationRequest( context.RequestIdentifier );
        context.Yield();
        if( context.WaitForResponse( 1 ) )
          goto L0;
        context.BreakAfterYield = true;
      }
#if DEBUG
      if( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
           System.Diagnostics.Debugger.Break();
#endif
      DbC.AssertResponseType( this, context, typeof( GetSnapshotLocationResponse ) );
      response = context.ExecutionResult.Result as GetSnapshotLocationResponse;
      _client.GetSnapshotLocationResponse( requestId, response.ResponseCode, response.SnapshotLocatationType,
        response.SnapshotLocationPath, response.UniqueClientId );
      LogTrace.Method.TerminateNormally( this, "GetSnapshotLocationRequest" );
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
    L0:
      context.PushObject( response );
      context.PushObject( savedLocals );
      context.SequenceParameters[0] = requestId;
    }

    [SequenceImplementationFound]
    private void Sequence_GetSnapshotLocationRequest_Proxy_F00EE982( SequenceContext context )
    {
      object[] parameters = context.SequenceParameters;
      Sequence_GetSnapshotLocationRequest_Impl_F00EE982( context, (int)parameters[0] );
    }

    private void Sequence_GetSnapshotLocationRequest( SequenceContext context,int requestId )
    {
      SequenceFunction function = new SequenceFunction( Sequence_GetSnapshotLocationRequest_Proxy_F00EE982 );
      if( context == null )
        context = new SequenceContext();
      if( context.IsDisposed() )
        throw new ObjectDisposedException( "SequenceContext",
          "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again." );
      context.ContextInformation.SequenceFunction = function;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence( context, new object[] { requestId } );
    }
    ISnapshotLocationClient _client;
    ISnapshotLocationServer _nextServer;
  }
}
