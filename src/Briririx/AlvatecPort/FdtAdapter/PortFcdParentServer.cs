/*
 * Parent-side FCD topology server for the port, which accepts only AddressLocal children. A
 * private-parameters change runs as a resumable coroutine sequence over five steps. It asks
 * topology management for the parent DTM of the current DTM, allocates an instance of it and opens
 * a direct proxy to that instance. It then sends PrivateParametersChanged with the old UUID and
 * the new parameters, releases the instance and finishes. Locals are saved on the SequenceContext
 * stack whenever the sequence must wait for a response, and they are restored when it resumes.
 * SetNchProvider must be called before the sequence runs.
 */
using System;
using System.Diagnostics;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.AlvatecPort.FdtAdapter
{
  public class PortFcdParentServer : FcdParentServerBase
  {
    public PortFcdParentServer(string sequenceDomain, IUuid2DtmReferenceCache uuid2DtmReference)
      : base(sequenceDomain, uuid2DtmReference, true, false)
    {
    }

    public void SetNchProvider(INestedCallHandleProvider nestedCallHandleProvider)
    {
      DbC.RequireParameterNotNull(this, nestedCallHandleProvider);
      _nestedCallHandleProvider = nestedCallHandleProvider;
    }

    /// <summary>
    /// Source of the nested call handles; GetIndependentNestedCallHandle requires it to be set.
    /// </summary>
    private INestedCallHandleProvider _nestedCallHandleProvider;

    private IFcdTopologyServer CreateDirectFcdTopologyServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
    {
      // The cast with as returns null if the created proxy does not implement IFcdTopologyServer.
      DbC.RequireMemberNotNull(this, DirectClientFactory);
      DbC.RequireParameterNotNull(this, childDtmInstance);

      IAbstractClient client = new FcdTopologyClient();
      IAbstractServer server = DirectClientFactory.CreateServerProxy(typeof(IFcdTopologyServer), client, childDtmInstance, nestedCallHandle);
      return server as IFcdTopologyServer;
    }

    protected override NestedCallHandle GetIndependentNestedCallHandle()
    {
      DbC.RequireMemberNotNull(this, _nestedCallHandleProvider);

      NestedCallHandle ret = null;
      // Takes the last handle in the provider's array, for example index 2 of three handles, or
      // returns null when the array is null or empty.
      if (_nestedCallHandleProvider.NestedCallHandles != null && _nestedCallHandleProvider.NestedCallHandles.Length > 0)
      {
        ret = _nestedCallHandleProvider.NestedCallHandles[_nestedCallHandleProvider.NestedCallHandles.Length - 1];
      }
      return ret;
    }

    protected override bool IsChildTypeSupported(EnumFcdChildDescription childType)
    {
      if (childType == EnumFcdChildDescription.AddressLocal)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Stores the result before marking the context Finished.
    /// </summary>
    private static void FinishSequence(SequenceContext context, CoDIAException result)
    {
      context.SetSequenceResult(result);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    private void ExecutePrivateParametersChangedSequence(SequenceContext context, Guid oldUuid, FcdDtmParameters newParameters)
    {
      CoDIAException e = null;
      NestedCallHandle ncHandle = null;
      TopologyManagementClientData.GetParentDtmsResponse getParentDtmsResponse = null;
      DtmReference parentDtm = default(DtmReference);
      TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse = null;
      DtmInstance childDtm = default(DtmInstance);
      IFcdTopologyServer server = null;

      if (context.ExecutionPosition < 0)
      {
        throw new ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

      // Locals are popped in the reverse of the push order used when suspending. Both lists must
      // change together, or values land in the wrong variables.
      if (context.ExecutionPosition != 0)
      {
        server = (IFcdTopologyServer)context.PopObject();
        childDtm = (DtmInstance)context.PopObject();
        allocateResponse = (TopologyManagementClientData.AllocateDtmInstanceResponse)context.PopObject();
        parentDtm = (DtmReference)context.PopObject();
        getParentDtmsResponse = (TopologyManagementClientData.GetParentDtmsResponse)context.PopObject();
        ncHandle = (NestedCallHandle)context.PopObject();
        e = (CoDIAException)context.PopObject();
      }

      // Steps 0 to 4 exist, so any higher position means the sequence has already completed.
      if (context.ExecutionPosition > 4)
      {
        throw new ExecutionFinishedException();
      }

      int step = context.ExecutionPosition;
      while (true)
      {
        // Breaks into an attached debugger when the diagnostic automatic breakpoint fires for this
        // context.
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
        {
          Debugger.Break();
        }

        switch (step)
        {
          case 0:
            DbC.RequireMemberNotNull(this, TopologyManagementServer);

            ncHandle = GetIndependentNestedCallHandle();
            TopologyManagementServer.GetParentDtmsRequest(context.RequestIdentifier, ncHandle, DtmReference.CurrentDtmReference);
            break;

          // A failed GetParentDtms response ends the sequence with that error code before anything
          // has been allocated.
          case 1:
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetParentDtmsResponse));

            e = context.ExecutionResult.Result.ResponseCode;
            if (!e.IsSuccess())
            {
              FinishSequence(context, e);
              return;
            }
            getParentDtmsResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetParentDtmsResponse;
            parentDtm = getParentDtmsResponse.ParentDtm;

            TopologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, ncHandle, parentDtm);
            break;

          // A failed allocation ends the sequence; no instance exists yet, so nothing needs
          // releasing.
          case 2:
            e = context.ExecutionResult.Result.ResponseCode;
            if (!e.IsSuccess())
            {
              FinishSequence(context, e);
              return;
            }
            allocateResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
            childDtm = allocateResponse.DtmInstance;

            server = CreateDirectFcdTopologyServerProxy(childDtm, ncHandle);

            server.PrivateParametersChangedRequest(context.RequestIdentifier, oldUuid, newParameters);
            break;

          // The response code is kept in e without stopping, so the allocated instance is released
          // whether or not the notification succeeded.
          case 3:
            DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.PrivateParametersChangedResponse));

            e = context.ExecutionResult.Result.ResponseCode;
            TopologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, ncHandle, childDtm);
            break;

          default:
            // The sequence result is the PrivateParametersChanged code held in e. A failed release
            // only produces a warning.
            DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));

            // lost connections are not reported in our communication stack. we detect this later
            DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
            FinishSequence(context, e);
            return;
        }

        // If a response must be awaited, locals and arguments are saved and the method returns
        // until the next call resumes it. Otherwise the loop continues with the next step in the
        // same call.
        step++;
        context.Yield();
        if (context.WaitForResponse(step))
        {
          context.PushObject(e);
          context.PushObject(ncHandle);
          context.PushObject(getParentDtmsResponse);
          context.PushObject(parentDtm);
          context.PushObject(allocateResponse);
          context.PushObject(childDtm);
          context.PushObject(server);
          ((object[])context.SequenceParameters)[0] = oldUuid;
          ((object[])context.SequenceParameters)[1] = newParameters;
          return;
        }
        context.BreakAfterYield = true;
      }
    }

    /// <summary>
    /// Matches the SequenceFunction delegate and unpacks the two arguments by position, Guid at
    /// index 0 and parameters at index 1, as packed by Sequence_ExecutePrivateParametersChanged.
    /// </summary>
    [SequenceImplementationFound]
    private void ExecutePrivateParametersChangedProxy(SequenceContext context)
    {
      object[] parameters = (object[])context.SequenceParameters;
      ExecutePrivateParametersChangedSequence(context, (Guid)parameters[0], (FcdDtmParameters)parameters[1]);
    }

    protected override void Sequence_ExecutePrivateParametersChanged(SequenceContext context, Guid oldUuid, FcdDtmParameters newParameters)
    {
      SequenceFunction sequenceFunction = new SequenceFunction(ExecutePrivateParametersChangedProxy);
      // A null context starts a new sequence, while a disposed context is rejected.
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = sequenceFunction;
      object[] parameters = new object[2];
      parameters[0] = oldUuid;
      parameters[1] = newParameters;
      CoRoutine.ExecuteSequence(context, parameters);
    }
  }
}
