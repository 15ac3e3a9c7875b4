using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Services.Implementation.Application.NodeTagRepositoryService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using System;
using GetNodeTagsResponse = Briririx.Services.Implementation.Application.NodeTagRepositoryService.NodeTagRepositoryClientData.GetNodeTagsResponse;

namespace Briririx.Alvatec.FdtAdapter
{
  public class AlvatecNodeTagRepositoryServerProxy : BrinoLin.Services.Implementation.ServiceBase,
    INodeTagRepositoryServer,
    BrinoLin.Services.AbstractService.IAbstractServer
  {
    public AlvatecNodeTagRepositoryServerProxy( string sequenceDomain )
    {
      _sequenceDomain = sequenceDomain;
    }

    public void SetClient( INodeTagRepositoryClient client )
    {
      DbC.RequireParameterNotNull( this, client );
      DbC.Require( this, _client == null, "there is already a client connected to me!" );
      _client = client;
    }

    public void SetNextServer( INodeTagRepositoryServer nextServer )
    {
      DbC.RequireParameterNotNull( this, nextServer );
      DbC.Require( this, _nextServer == null, "there is already a _nextServer connected to me!" );
      _nextServer = nextServer;
    }

    void INodeTagRepositoryServer.GetAvailableSourcesRequest( int requestId )
    {
      LogTrace.Method.Enter( this, "GetAvailableSourcesRequest", requestId );
      _client.GetAvailableSourcesResponse( requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success,
        new string[] { } );
      LogTrace.Method.TerminateNormally( this, "GetAvailableSourcesRequest" );
    }

    void INodeTagRepositoryServer.GetNodeTagsRequest( int requestId, string source, Guid portId, Guid admId, int segmentIndex )
    {
      Sequence_GetNodeTagsRequest( new SequenceContext( _sequenceDomain ), requestId, source, portId, admId, segmentIndex );
    }

    private void Sequence_GetNodeTagsRequest_Impl_B5C2ECC4(
      SequenceContext context
      ,int requestId
      ,string source
      ,Guid portId
      ,Guid admId
      ,int segmentIndex )
    {
      GetNodeTagsResponse response = default(GetNodeTagsResponse);
      CoDIAException responseCode = default(CoDIAException);
      NodeTagInfo[] nodeTags = default(NodeTagInfo[]);
      if( context.ExecutionPosition < 0 ) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      object[] savedLocals = null;
      if( context.ExecutionPosition != 0 ) {
        savedLocals = (object[])context.PopObject();
        nodeTags = (NodeTagInfo[])context.PopObject();
        responseCode = (CoDIAException)context.PopObject();
        response = (GetNodeTagsResponse)context.PopObject();
      }
      if( context.ExecutionPosition != (1) ) {
        if( context.ExecutionPosition > 1 ) throw new ExecutionFinishedException();
        {
#if DEBUG
          if( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
            System.Diagnostics.Debugger.Break();
#endif
          DbC.RequireMemberNotNull( this, _nextServer );
          LogTrace.Method.Enter( this, "GetNodeTagsRequest", requestId );
          _nextServer.GetNodeTagsRequest( context.RequestIdentifier, source, portId, admId, segmentIndex );
          context.Yield(); if( context.WaitForResponse( 1 ) ) goto L0;
          context.BreakAfterYield = true;
        }
      }
#if DEBUG
      if( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
        System.Diagnostics.Debugger.Break();
#endif
      DbC.AssertResponseType( this, context, typeof( GetNodeTagsResponse ) );
      response = context.ExecutionResult.Result as GetNodeTagsResponse;
      responseCode = response.ResponseCode;
      nodeTags = response.NodeTags;
      _client.GetNodeTagsResponse( requestId, responseCode, nodeTags );
      LogTrace.Method.TerminateNormally( this, "GetNodeTagsRequest" );
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
      L0: ;
      context.PushObject( response );
      context.PushObject( responseCode );
      context.PushObject( nodeTags );
      context.PushObject( savedLocals );
      context.SequenceParameters[0] = requestId;
      context.SequenceParameters[1] = source;
      context.SequenceParameters[2] = portId;
      context.SequenceParameters[3] = admId;
      context.SequenceParameters[4] = segmentIndex;
    }
    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the node tag server answers before the yield
    private void Sequence_GetNodeTagsRequest_Proxy_B5C2ECC4( SequenceContext context )
    {
      object[] parameters = context.SequenceParameters;
      Sequence_GetNodeTagsRequest_Impl_B5C2ECC4( context, (int)parameters[0], (string)parameters[1], (Guid)parameters[2], (Guid)parameters[3], (int)parameters[4] );
    }
    private void Sequence_GetNodeTagsRequest( SequenceContext context,int requestId,string source,Guid portId,Guid admId,int segmentIndex )
    {
      SequenceFunction function = new SequenceFunction( Sequence_GetNodeTagsRequest_Proxy_B5C2ECC4 );
      if( context == null ) context = new SequenceContext();
      if( context.IsDisposed() ) throw new ObjectDisposedException( "SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again." );
      context.ContextInformation.SequenceFunction = function;
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence( context, new object[] { requestId, source, portId, admId, segmentIndex } );
    }
    string _sequenceDomain;
    INodeTagRepositoryClient _client;
    INodeTagRepositoryServer _nextServer;
  }
}
