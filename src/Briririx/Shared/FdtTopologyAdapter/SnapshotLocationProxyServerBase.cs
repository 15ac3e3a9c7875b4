/*
 * Answers a snapshot location request by relaying it to the parent of the current DTM and
 * returning that parent's reply to a callback client. The caller must hand in a callback client
 * through SetClient and a topology management server through SetTopologyManagementServer before a
 * request arrives. SetTopologyManagementServer also builds the factory that creates direct proxies
 * to other DTM instances. The request runs as a resumable sequence with four steps: look up the
 * parent, allocate an instance of it, forward the request to that instance, then release the
 * instance. Between steps the sequence can suspend, saving its locals on the SequenceContext, and
 * later resume at the stored position.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Services.Implementation.Application.SnapshotLocationService;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;

namespace Briririx.Shared.FdtTopologyAdapter
{
  /// <summary>
  /// The base for proxy implementations of <see cref="ISnapshotLocationServer"/>.
  /// This provides the forwarding implementation of the request method.
  /// <see cref="GetClient"/> provides a client and <see cref="SetTopologyManagementServer"/> provides the "parent" topology management.
  /// Then <see cref="CreateDirectSnapshotLocationServerProxy"/> is used to deal with a direct tunnelling protocol.
  /// </summary>
  public class SnapshotLocationProxyServerBase : ServiceBase, ISnapshotLocationServer
  {
    #region Fields

    /// <summary>
    /// Required by the constructor and passed to every SequenceContext and to the direct client
    /// factory.
    /// </summary>
    private readonly string _sequenceDomain;
    /// <summary>
    /// Stays null until SetFrameName is called. Null does not equal "dtmInspector", so by default
    /// requests are forwarded.
    /// </summary>
    private string _frame;
    /// <summary>
    /// Receives the final response for each request. The interface entry point requires it to be
    /// set.
    /// </summary>
    private ISnapshotLocationClient _client;
    private ITopologyManagementServer _topologyManagementServer;
    /// <summary>
    /// Rebuilt on each SetTopologyManagementServer call, so it always matches the current topology
    /// server.
    /// </summary>
    private DirectClientFactory _directClientFactory;

    #endregion


    #region Properties

    /// <summary>
    /// Gets the name of the used sequence domain
    /// </summary>
    /// <value>The name of the used sequence domain.</value>
    protected string SequenceDomain
    {
      get { return _sequenceDomain; }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SnapshotLocationProxyServerBase"/> class.
    /// </summary>
    /// <param name="sequenceDomain">The sequence domain.</param>
    public SnapshotLocationProxyServerBase(string sequenceDomain)
    {
      DbC.RequireParameterNotNull(this, sequenceDomain);

      _sequenceDomain = sequenceDomain;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Gets a new snapshot location client.
    /// </summary>
    /// <returns>The created client.</returns>
    public ISnapshotLocationClient GetClient()
    {
      // Returns a new client on every call and does not keep it. The proxy only uses a client
      // passed to SetClient.
      return new SnapshotLocationClient();
    }

    /// <summary>
    /// Sets the client the proxy shall use for callback requests.
    /// </summary>
    /// <param name="client">The client to use.</param>
    public void SetClient(ISnapshotLocationClient client)
    {
      DbC.RequireParameterNotNull(this, client);

      _client = client;
    }

    /// <summary>
    /// Sets the client to provide topology management information
    /// </summary>
    /// <param name="topologyManagementServer">The client to find the parent application topology management.</param>
    public void SetTopologyManagementServer(ITopologyManagementServer topologyManagementServer)
    {
      DbC.RequireParameterNotNull(this, topologyManagementServer);

      _topologyManagementServer = topologyManagementServer;
      // Any earlier factory is discarded, so proxies created afterwards resolve DTMs through the
      // newly set server.
      _directClientFactory = new DirectClientFactory(SequenceDomain, _topologyManagementServer); 
      // Registers the assembly that defines ISnapshotLocationServer with the factory, so its
      // request and response types can be serialized over the direct channel.
      _directClientFactory.RegisterAssemblyForSerialization(typeof(ISnapshotLocationServer).Assembly);  
    }

    /// <summary>
    /// With the value "dtmInspector", requests are answered at once as not supported and are not
    /// forwarded. No null check is made, and null selects the forwarding path.
    /// </summary>
    public void SetFrameName(string frame)
    {
      _frame = frame;
    }


    #region ISnapshotLocationServer Member

    void ISnapshotLocationServer.GetSnapshotLocationRequest(int requestId)
    {
      DbC.RequireMemberNotNull(this, _sequenceDomain);
      DbC.RequireMemberNotNull(this, _client);
              // Each call starts a fresh context bound to the sequence domain. The topology server
              // and factory are only checked once the sequence begins.
              Sequence_GetSnapshotLocationRequest(new SequenceContext(_sequenceDomain),  requestId);
    }

    /// <summary>
    /// The steps run as a state machine keyed by context.ExecutionPosition. Position 0 starts the
    /// work, and positions 1 to 4 each handle the reply to the request sent in the step before. All
    /// locals are declared before any step so that a suspension can push them and a resumption can
    /// pop them back.
    /// </summary>
    private void Sequence_GetSnapshotLocationRequest_Impl_2E7028E1(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,  int requestId)
    {
        BrinoLin.Infrastructure.Exceptions.CoDIAException responseCode = default(BrinoLin.Infrastructure.Exceptions.CoDIAException);
        EnumSnapshotLocation locationType = default(EnumSnapshotLocation);
        string locationPath = default(string);
        Guid uniqueClientId = default(Guid);
        TopologyManagementClientData.GetParentDtmsResponse parentDtmsResponse = default(TopologyManagementClientData.GetParentDtmsResponse);
        DtmReference parentDtm = default(DtmReference);
        TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse = default(TopologyManagementClientData.AllocateDtmInstanceResponse);
        DtmInstance dtmInstance = default(DtmInstance);
        ISnapshotLocationServer snapshotLocationServer = default(ISnapshotLocationServer);
        SnapshotLocationClientData.GetSnapshotLocationResponse snapshotLocationResponse = default(SnapshotLocationClientData.GetSnapshotLocationResponse);
        bool notSupported = false;
        // Starts as true and is cleared only when the step body runs to its end. An early break
        // from the step body therefore means suspend.
        bool suspended = true;

        // A negative position means the coroutine infrastructure has not started the sequence.
        if (context.ExecutionPosition < 0)
        { throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException(); }
        
        context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.ExecutingSequence;
        int position = context.ExecutionPosition;
        // Any position other than 0 is a resumption. Values come off in the reverse of the push
        // order at the end of the method, because the context pops the last pushed object first.
        // Both lists must be changed together.
        if (position != 0)
        { 
          snapshotLocationResponse = ((SnapshotLocationClientData.GetSnapshotLocationResponse)(context.PopObject()));
          snapshotLocationServer = ((ISnapshotLocationServer)(context.PopObject()));
          dtmInstance = ((DtmInstance)(context.PopObject()));
          allocateResponse = ((TopologyManagementClientData.AllocateDtmInstanceResponse)(context.PopObject()));
          parentDtm = ((DtmReference)(context.PopObject()));
          parentDtmsResponse = ((TopologyManagementClientData.GetParentDtmsResponse)(context.PopObject()));
          uniqueClientId = ((Guid)(context.PopObject()));
          locationPath = ((string)(context.PopObject()));
          locationType = ((EnumSnapshotLocation)(context.PopObject()));
          responseCode = ((BrinoLin.Infrastructure.Exceptions.CoDIAException)(context.PopObject()));
        }

        // Position 4 is the last step, so a higher position means the sequence has already
        // completed.
        if (position > 4)
        { throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException(); }
        
        // The loop runs once. It exists so that break can jump past the remaining steps to the
        // suspend handling.
        do
        {
          if (position == 0)
          {
              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context)) { System.Diagnostics.Debugger.Break(); }
              DbC.RequireMemberNotNull(this, _client);
              DbC.RequireMemberNotNull(this, _topologyManagementServer);
              DbC.RequireMemberNotNull(this, _directClientFactory);
              LogTrace.Method.Enter(this, "GetSnapshotLocationRequest", requestId);

              // The outputs are reset so that a failure in an early step reports a null path and
              // an empty id, not stale values.
              locationType = default(EnumSnapshotLocation);
              locationPath = null;
              uniqueClientId = Guid.Empty;
                  
              // in the sequence implementation we cannot do anything, other than go over the DTMs towards the target of this request
              if(_frame != "dtmInspector")
              {
                  // request parent dtm first
                  _topologyManagementServer.GetParentDtmsRequest(context.RequestIdentifier, null, DtmReference.CurrentDtmReference);

                  // If WaitForResponse(1) returns true, the break leaves suspended set, the locals
                  // are saved, and execution later resumes at position 1. Otherwise
                  // BreakAfterYield is set and the reply is handled inline by falling through to
                  // position 1.
                  context.Yield();
                  if (context.WaitForResponse(1))
                  { break; }
                  else
                  { context.BreakAfterYield = true; }

                  position = 1;
              }
              else
              {
                  // Position stays 0, so every later step is skipped. The sequence ends at once
                  // with a "not supported" response.
                  notSupported = true;
              }
          }

          if (position == 1)
          {
              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context)) { System.Diagnostics.Debugger.Break(); }
              DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetParentDtmsResponse));
              responseCode = context.ExecutionResult.Result.ResponseCode;
              // If the lookup fails, position stays at 1 and all later steps are skipped. The
              // failing code then goes to the client with the reset location values.
              if (responseCode.IsSuccess())
              {
                parentDtmsResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetParentDtmsResponse;

                parentDtm = parentDtmsResponse.ParentDtm;                    
                // allocate that dtm
                _topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, null, parentDtm);

                context.Yield();
                if (context.WaitForResponse(2))
                { break; }
                else
                { context.BreakAfterYield = true; }

                // Allocation must succeed before a proxy is created, because
                // CreateDirectSnapshotLocationServerProxy requires a non-null instance.
                position = 2;
              }
          }

          if (position == 2)
          {
              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context)) { System.Diagnostics.Debugger.Break(); }
              DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
                    
              responseCode = context.ExecutionResult.Result.ResponseCode;
              // If allocation fails, nothing was allocated, so the release step is skipped along
              // with the forwarding step.
              if (responseCode.IsSuccess())
              {
                allocateResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
  
                dtmInstance = allocateResponse.DtmInstance;
                // create a snapshot location server proxy
                snapshotLocationServer = this.CreateDirectSnapshotLocationServerProxy(dtmInstance, null);
  
                // forward our request
                snapshotLocationServer.GetSnapshotLocationRequest(context.RequestIdentifier);
  
                context.Yield();
                if (context.WaitForResponse(3))
                { break; }
                else
                { context.BreakAfterYield = true; }

                // At position 3 the reply to the forwarded request is handled.
                position = 3;
              }
          }

          if (position == 3)
          {
              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context)) { System.Diagnostics.Debugger.Break(); }
              DbC.AssertResponseType(this, context, typeof(SnapshotLocationClientData.GetSnapshotLocationResponse));
              
              snapshotLocationResponse = context.ExecutionResult.Result as SnapshotLocationClientData.GetSnapshotLocationResponse;
  
              // From here on the response code comes from the parent's reply, and this is the code
              // reported to the client. A failure in the later release does not replace it.
              responseCode = ((AsyncResult)snapshotLocationResponse).ResponseCode;
              locationType = snapshotLocationResponse.SnapshotLocatationType;
              locationPath = snapshotLocationResponse.SnapshotLocationPath;
              uniqueClientId = snapshotLocationResponse.UniqueClientId;

              // release allocated instance
              _topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, dtmInstance);
  
              context.Yield();
              if (context.WaitForResponse(4))
              { break; }
              else
              { context.BreakAfterYield = true; }

              position = 4;
          }

          if (position == 4)
          {
              if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context)) { System.Diagnostics.Debugger.Break(); }
                      
              DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
                      
              // A failed release only raises a warning. The parent's result from step 3 is still
              // delivered.
              DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
          }

          suspended = false;
        }
        while (false);

        if (suspended)
        {
          context.PushObject(responseCode);
          context.PushObject(locationType);
          context.PushObject(locationPath);
          context.PushObject(uniqueClientId);
          context.PushObject(parentDtmsResponse);
          context.PushObject(parentDtm);
          context.PushObject(allocateResponse);
          context.PushObject(dtmInstance);
          context.PushObject(snapshotLocationServer);
          context.PushObject(snapshotLocationResponse);
          // The request id is kept in the parameters so that the proxy method can pass it back in
          // when the sequence resumes.
          context.SequenceParameters[0] = requestId;
          return;
        }

        if (notSupported)
        {
          // The DTM inspector path bypasses GetUniqueClientId and always reports an empty id and
          // an empty path.
          _client.GetSnapshotLocationResponse(requestId, new BrinoLin.Infrastructure.Exceptions.CoDIAException("Not supported in DTM inspector"), default(EnumSnapshotLocation), String.Empty, Guid.Empty);
        }
        else
        {
          // Runs on both success and failure paths, so an override also sees Guid.Empty when a
          // step before position 3 failed.
          uniqueClientId = GetUniqueClientId(uniqueClientId);
          _client.GetSnapshotLocationResponse(requestId, responseCode, locationType, locationPath, uniqueClientId);
        }

        LogTrace.Method.TerminateNormally(this, "GetSnapshotLocationRequest");
        // The state is marked finished only after the client has been answered.
        context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.FinishedSequence;
    }

    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
    private void Sequence_GetSnapshotLocationRequest_Proxy_2E7028E1(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
        object[] parameters = context.SequenceParameters;
        // The only parameter is the request id, stored at index 0 by
        // Sequence_GetSnapshotLocationRequest or by a suspension.
        Sequence_GetSnapshotLocationRequest_Impl_2E7028E1(context,  ((int)(parameters[0])));
    }

    private void Sequence_GetSnapshotLocationRequest(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context,  int requestId)
    {
        BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_GetSnapshotLocationRequest_Proxy_2E7028E1);
        // A null context starts a fresh sequence with no domain. A disposed context is rejected
        // because its sequence has already ended.
        if (context == null)
        {
            context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
        }
        
        if (context.IsDisposed())
        { throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."); }
        
        context.ContextInformation.SequenceFunction = sequenceFunction;
        // The request id is passed as the sequence's parameter array, which the proxy reads back
        // by index.
        BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {
            requestId});
    }

    #endregion

    #region Nested call handling

    /// <summary>
    /// This method returns the client proxy created for the nested call handle to the specified server.
    /// </summary>
    /// <param name="childDtmInstance">The child DTM instance..</param>
    /// <param name="nestedCallHandle">The <see cref="NestedCallHandle"/> that is passed in the request to the callee DTM.</param>
    /// <returns>The created proxy</returns>
    private ISnapshotLocationServer CreateDirectSnapshotLocationServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
    {
      DbC.RequireMemberNotNull(this, _directClientFactory);
      DbC.RequireParameterNotNull(this, childDtmInstance);

      // A new callback client is created for each proxy, so replies arrive through the proxy
      // machinery and not through _client. The as cast yields null if the factory returns some
      // other type.
      return _directClientFactory.CreateServerProxy(typeof(ISnapshotLocationServer), new global::Briririx.Services.Implementation.Application.SnapshotLocationService.SnapshotLocationClient(), childDtmInstance, nestedCallHandle) as ISnapshotLocationServer;
    }   
    #endregion

    #endregion

    #region Helpers

    /// <summary>
    /// Returns a unique id for the client that participates
    /// </summary>
    /// <param name="uniqueClientId">The unique client id.</param>
    /// <returns>The handled id</returns>
    protected virtual Guid GetUniqueClientId(Guid uniqueClientId)
    {
      // A hook for subclasses. This base version returns the id unchanged.
      return uniqueClientId;
    }
    #endregion
  }
}
