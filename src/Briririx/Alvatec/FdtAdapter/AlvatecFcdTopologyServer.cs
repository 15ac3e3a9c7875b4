using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation;
using Briririx.DataTypes;
using Briririx.Services.Application.Topology;
using Briririx.Services.Communication.AlvatecCommunicationService;
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Services.CommonLibrary;
using AlleLix;
using PrireLin.DataTypes;

namespace Briririx.Alvatec.FdtAdapter
{
  /// <summary>
  /// Forwards topology requests to the next server and wraps each change in a dataset lock. It
  /// works out NAMUR device status from the ALVATEC alarm and configuration data.
  /// </summary>
  public class AlvatecFcdTopologyServer : ServiceBase, IFcdTopologyServer
  {
    #region Private Fields

    private readonly string _sequenceDomain;
    private IFcdTopologyClient _client;
    private IFcdTopologyServer _nextTopologyServer;
    private IDataSynchronizationServer _dataSync;
    private IAlvatecCommServer _alvatecCommServer;

    #endregion Private Fields

    #region Constructors

    public AlvatecFcdTopologyServer(String sequenceDomain)
    {
      _sequenceDomain = sequenceDomain;
    }

    #endregion Constructors

    #region IFcdTopologyServer Members

    public void SetClient(IFcdTopologyClient client)
    {
      this.RequireParameterNotNull(client);
      // Client, next server and comm server can each be set only once. The data sync server may be
      // replaced.
      this.Require(_client == null, "Cannot set client twice");

      _client = client;
    }

    public void SetDataSyncServer(IDataSynchronizationServer dataSync)
    {
      this.RequireParameterNotNull(dataSync);

      _dataSync = dataSync;
    }

    public void SetNextTopologyServer(IFcdTopologyServer server)
    {
      this.RequireParameterNotNull(server);
      this.Require(_nextTopologyServer == null, "Cannot set IFcdTopologyServer twice");

      _nextTopologyServer = server;
    }
    public void SetAlvatecCommServer(IAlvatecCommServer server)
    {
      this.RequireParameterNotNull(server);
      this.Require(_alvatecCommServer == null, "Cannot set IAlvatecCommServer twice");

      _alvatecCommServer = server;
    }

    void IFcdTopologyServer.CanAddChildRequest(int requestId, EnumFcdChildDescription[] childTypes, Guid parentUuid)
    {
      // Each request gets its own sequence context in the configured domain, which keeps requests
      // that are running at the same time separate.
      Sequence_CanAddChildRequest(new SequenceContext(_sequenceDomain), requestId, childTypes, parentUuid);
    }

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_CanAddChildRequest(SequenceContext context, int requestId, Array childTypes, Guid parentUuid)
    {
      FcdTopologyClientData.CanAddChildResponse response;

      this.RequireMemberNotNull(_nextTopologyServer);
      _nextTopologyServer.CanAddChildRequest(context.RequestIdentifier, childTypes as EnumFcdChildDescription[], parentUuid);
      // Yield hands control back until the next server answers; ExecutionResult then holds that
      // answer and is checked for the expected type before it is cast.
      context.Yield();

      this.AssertResponseType(context, typeof(FcdTopologyClientData.CanAddChildResponse));
      response = context.ExecutionResult.Result as FcdTopologyClientData.CanAddChildResponse;
      _client.CanAddChildResponse(requestId, response.ResponseCode, response.ErrorMessage);
    }
#else
    private void Sequence_CanAddChildRequest(SequenceContext context, int requestId, Array childTypes, Guid parentUuid)
    {
      context.ContextInformation.SequenceFunction = Sequence_CanAddChildRequest_Proxy;
      CoRoutine.ExecuteSequence(context, new object[] { requestId, childTypes, parentUuid });
    }

    [SequenceImplementationFound]
    [SynchronousExecutionAllowed]
    private void Sequence_CanAddChildRequest_Proxy(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_CanAddChildRequest_Impl(context, (int)parameters[0], (Array)parameters[1], (Guid)parameters[2]);
    }

    /// <summary>
    /// Step form: 0 asks the next server, 1 hands its answer to the client.
    /// </summary>
    private void Sequence_CanAddChildRequest_Impl(SequenceContext context, int requestId, Array childTypes, Guid parentUuid)
    {
      FcdTopologyClientData.CanAddChildResponse response;

      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      if (context.ExecutionPosition > 1)
        throw new ExecutionFinishedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
      if (context.ExecutionPosition == 0)
      {
        this.RequireMemberNotNull(_nextTopologyServer);
        _nextTopologyServer.CanAddChildRequest(context.RequestIdentifier, childTypes as EnumFcdChildDescription[], parentUuid);
        context.Yield();
        if (context.WaitForResponse(1))
          return;
        context.BreakAfterYield = true;
      }

      this.AssertResponseType(context, typeof(FcdTopologyClientData.CanAddChildResponse));
      response = context.ExecutionResult.Result as FcdTopologyClientData.CanAddChildResponse;
      _client.CanAddChildResponse(requestId, response.ResponseCode, response.ErrorMessage);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
#endif

    void IFcdTopologyServer.ChildAddedRequest(int requestId, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters)
    {
      Sequence_ChildAddedRequest(new SequenceContext(_sequenceDomain), requestId, childType, parentUuid, oldParameters);
    }

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_ChildAddedRequest(SequenceContext context, int requestId, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters)
    {
      FcdDtmParameters newParameters;
      CoDIAException executionResult;
      FcdTopologyClientData.ChildAddedResponse response;

      this.RequireMemberNotNull(_nextTopologyServer);

      // lock dataset
      newParameters = null;
      _dataSync.LockDatasetRequest(context.RequestIdentifier);
      context.Yield();

      this.AssertResponseType(context, typeof(DataSynchronizationClientData.LockDatasetResponse));
      executionResult = context.ExecutionResult.Result.ResponseCode;

      if (executionResult.IsSuccess())
      {
        _nextTopologyServer.ChildAddedRequest(context.RequestIdentifier, childType, parentUuid, oldParameters);
        context.Yield();

        this.AssertResponseType(context, typeof(FcdTopologyClientData.ChildAddedResponse));
        response = context.ExecutionResult.Result as FcdTopologyClientData.ChildAddedResponse;
        executionResult = response.ResponseCode;
        newParameters = response.NewParameters;
        // The unlock follows the next server's reply whatever its result code, so a failed add
        // never leaves the dataset locked.
        _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
        context.Yield();

        this.AssertResponseType(context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
        this.AssertResponseSuccess(context, "Unlock dataset failed");
      }
      // If the lock fails, the lock error is returned with null parameters and the next server is
      // never called. Otherwise the next server's result is returned, and the unlock is asserted
      // separately.
      _client.ChildAddedResponse(requestId, executionResult, newParameters);
    }
#else
    private void Sequence_ChildAddedRequest(SequenceContext context, int requestId, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters)
    {
      context.ContextInformation.SequenceFunction = Sequence_ChildAddedRequest_Proxy;
      CoRoutine.ExecuteSequence(context, new object[] { requestId, childType, parentUuid, oldParameters });
    }

    [SequenceImplementationFound]
    [SynchronousExecutionAllowed]
    private void Sequence_ChildAddedRequest_Proxy(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_ChildAddedRequest_Impl(context, (int)parameters[0], (EnumFcdChildDescription)parameters[1], (Guid)parameters[2], (FcdDtmParameters)parameters[3]);
    }

    /// <summary>
    /// Step form: 0 locks the dataset, 1 forwards the added child to the next server if the lock
    /// succeeded, 2 takes its answer and unlocks, 3 checks the unlock; the client then gets the lock
    /// error or the next server's result.
    /// </summary>
    private void Sequence_ChildAddedRequest_Impl(SequenceContext context, int requestId, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters)
    {
      FcdDtmParameters newParameters = null;
      CoDIAException executionResult = null;
      FcdTopologyClientData.ChildAddedResponse response;

      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      if (context.ExecutionPosition > 3)
        throw new ExecutionFinishedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
      if (context.ExecutionPosition != 0)
      {
        executionResult = (CoDIAException)context.PopObject();
        newParameters = (FcdDtmParameters)context.PopObject();
      }
      switch (context.ExecutionPosition)
      {
        case 0:
          this.RequireMemberNotNull(_nextTopologyServer);
          _dataSync.LockDatasetRequest(context.RequestIdentifier);
          context.Yield();
          if (context.WaitForResponse(1))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 1;
        case 1:
          this.AssertResponseType(context, typeof(DataSynchronizationClientData.LockDatasetResponse));
          executionResult = context.ExecutionResult.Result.ResponseCode;
          if (!executionResult.IsSuccess())
            break;
          _nextTopologyServer.ChildAddedRequest(context.RequestIdentifier, childType, parentUuid, oldParameters);
          context.Yield();
          if (context.WaitForResponse(2))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 2;
        case 2:
          this.AssertResponseType(context, typeof(FcdTopologyClientData.ChildAddedResponse));
          response = context.ExecutionResult.Result as FcdTopologyClientData.ChildAddedResponse;
          executionResult = response.ResponseCode;
          newParameters = response.NewParameters;
          _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
          context.Yield();
          if (context.WaitForResponse(3))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 3;
        case 3:
          this.AssertResponseType(context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
          this.AssertResponseSuccess(context, "Unlock dataset failed");
          break;
      }
      _client.ChildAddedResponse(requestId, executionResult, newParameters);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
    ExitFunction:
      context.PushObject(newParameters);
      context.PushObject(executionResult);
    }
#endif

    void IFcdTopologyServer.ChildRemovedRequest(int requestId, Guid uuid)
    {
      Sequence_ChildRemovedRequest(new SequenceContext(_sequenceDomain), requestId, uuid);
    }

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_ChildRemovedRequest(SequenceContext context, int requestId, Guid uuid)
    {
      CoDIAException executionResult;

      this.RequireMemberNotNull(_nextTopologyServer);

      // lock dataset
      _dataSync.LockDatasetRequest(context.RequestIdentifier);
      context.Yield();

      this.AssertResponseType(context, typeof(DataSynchronizationClientData.LockDatasetResponse));
      executionResult = context.ExecutionResult.Result.ResponseCode;

      if (executionResult.IsSuccess())
      {
        _nextTopologyServer.ChildRemovedRequest(context.RequestIdentifier, uuid);
        context.Yield();

        this.AssertResponseType(context, typeof(FcdTopologyClientData.ChildRemovedResponse));
        executionResult = context.ExecutionResult.Result.ResponseCode;
        // As in ChildAddedRequest, the unlock runs regardless of the removal result, and the
        // removal result, not the unlock result, goes to the client.
        _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
        context.Yield();

        this.AssertResponseType(context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
        this.AssertResponseSuccess(context, "Unlock dataset failed");
      }

      _client.ChildRemovedResponse(requestId, executionResult);
    }
#else
    private void Sequence_ChildRemovedRequest(SequenceContext context, int requestId, Guid uuid)
    {
      context.ContextInformation.SequenceFunction = Sequence_ChildRemovedRequest_Proxy;
      CoRoutine.ExecuteSequence(context, new object[] { requestId, uuid });
    }

    [SequenceImplementationFound]
    [SynchronousExecutionAllowed]
    private void Sequence_ChildRemovedRequest_Proxy(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_ChildRemovedRequest_Impl(context, (int)parameters[0], (Guid)parameters[1]);
    }

    /// <summary>
    /// Step form, as Sequence_ChildAddedRequest_Impl: lock, forward the removal, unlock, answer.
    /// </summary>
    private void Sequence_ChildRemovedRequest_Impl(SequenceContext context, int requestId, Guid uuid)
    {
      CoDIAException executionResult = null;

      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      if (context.ExecutionPosition > 3)
        throw new ExecutionFinishedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
      if (context.ExecutionPosition != 0)
        executionResult = (CoDIAException)context.PopObject();
      switch (context.ExecutionPosition)
      {
        case 0:
          this.RequireMemberNotNull(_nextTopologyServer);
          _dataSync.LockDatasetRequest(context.RequestIdentifier);
          context.Yield();
          if (context.WaitForResponse(1))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 1;
        case 1:
          this.AssertResponseType(context, typeof(DataSynchronizationClientData.LockDatasetResponse));
          executionResult = context.ExecutionResult.Result.ResponseCode;
          if (!executionResult.IsSuccess())
            break;
          _nextTopologyServer.ChildRemovedRequest(context.RequestIdentifier, uuid);
          context.Yield();
          if (context.WaitForResponse(2))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 2;
        case 2:
          this.AssertResponseType(context, typeof(FcdTopologyClientData.ChildRemovedResponse));
          executionResult = context.ExecutionResult.Result.ResponseCode;
          _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
          context.Yield();
          if (context.WaitForResponse(3))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 3;
        case 3:
          this.AssertResponseType(context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
          this.AssertResponseSuccess(context, "Unlock dataset failed");
          break;
      }
      _client.ChildRemovedResponse(requestId, executionResult);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      return;
    ExitFunction:
      context.PushObject(executionResult);
    }
#endif

    void IFcdTopologyServer.GetDeviceStatusRequest(int requestId, FcdPortParameters port, FcdAdmParameters adm)
    {
      Sequence_GetDeviceStatusRequest(new SequenceContext(_sequenceDomain), requestId, port, adm);
    }

    void IFcdTopologyServer.LoadedClearTopologyRequest(int requestId)
    {
    }

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_GetDeviceStatusRequest(SequenceContext context, int requestId, FcdPortParameters port, FcdAdmParameters adm)
    {
      FcdDeviceStatus fcdStatus;

      // The status work runs in a child context so the public Impl method can also be used by
      // other sequences; its result is read back here after the yield.
      Sequence_GetDeviceStatusRequestImpl(context.NewChild(), port, adm);
      context.Yield();

      fcdStatus = context.ExecutionResult.Result.ToObject() as FcdDeviceStatus;

      _client.GetDeviceStatusResponse(requestId, context.ExecutionResult.Result.ResponseCode, fcdStatus);
    }

    public void Sequence_GetDeviceStatusRequestImpl(SequenceContext context, FcdPortParameters port, FcdAdmParameters adm)
    {
      FcdDeviceStatus fcdStatus = null;
      AlvatecCommClientData.GetAlarmsAndDiagnosisResponse response;

      ENamurStatus[] childStatus;
      ENamurStatus systemStatus;

      int index;

      this.RequireMemberNotNull(_alvatecCommServer);
      fcdStatus = null;
      _alvatecCommServer.GetAlarmsAndDiagnosisRequest(context.RequestIdentifier);
      context.Yield();

      this.AssertResponseType(context, typeof(AlvatecCommClientData.GetAlarmsAndDiagnosisResponse));
      if (context.ExecutionResult.IsSuccessful())
      {
        response = context.ExecutionResult.Result as AlvatecCommClientData.GetAlarmsAndDiagnosisResponse;

        // Four segment slots are used here; ConvertToNamurStatus fills exactly as many as this
        // array holds.
        childStatus = new ENamurStatus[4];
        systemStatus = ENamurStatus.OK;

        for (index = 0; index < childStatus.Length; index++)
        {
          childStatus[index] = ENamurStatus.OK; // All segments are ok
        }

        Alarm[] alarms;

        if (adm != null) // get status for single adm
        {
          alarms = response.Alarms;
          foreach (Alarm alarm in alarms)
          {
            // Only the first alarm for this port and module counts; the break stops later alarms
            // for the same pair from overriding its status.
            if (alarm.Port.Name == port.Address && alarm.Dma.DmaAddress == adm.Address)
            {
              ConvertToNamurStatus(alarm.Status, out systemStatus, childStatus);
              break;
            }
          }

          // Still OK here means either no alarm matched this port and module, or the matched alarm
          // converted to OK; both cases fall through to the configuration check below.
          if (systemStatus == ENamurStatus.OK)
          {
            ConfigPort[] configs = response.Config.Config;
            
            foreach (ConfigPort config in configs)
            {
              if (config.Port.Name == port.Address)
              {
                foreach (DmaHandle h in config.Dmas)
                {
                  if (h.DmaAddress == adm.Address)
                  {
                    // Any DMA of this port found in the configuration but raising no alarm of its
                    // own is reported as not connected, for the whole module and all four
                    // segments.
                    systemStatus = ENamurStatus.NOT_CONNECTED;
                    for (index = 0; index < childStatus.Length; index++)
                    {
                      childStatus[index] = ENamurStatus.NOT_CONNECTED; // All segments are not connected
                    }
                    break;
                  }
                }

                if (fcdStatus != null)
                {
                  break;
                }
              }
            }
          }
        }
        else if (port != null) // get status for single port
        {
          bool isInConfig = false; // External switch with NP- module(s)

          ConfigPort[] configs = response.Config.Config;
          foreach (ConfigPort config in configs)
          {
            if (config.Port.Name == port.Address)
            {
              isInConfig = true;
              break;
            }
          }
          // A port missing from the configuration gets no alarm evaluation and stays OK with all
          // segments OK.
          if (isInConfig) // calculate status for external switch
          {
            uint statusOR = 0;

            alarms = response.Alarms;
            foreach (Alarm alarm in alarms)
            {
              if (alarm.Port.Name == port.Address)
              {
                // Alarm status words are bit flags, so OR-ing them merges every alarm on the port
                // into one word. For example 0x01 and 0x04 give 0x05 before conversion.
                statusOR |= alarm.Status;
              }
            }

            ConvertToNamurStatus(statusOR, out systemStatus, childStatus);
          }
          else // external switch only - no status available
          {
            systemStatus = ENamurStatus.OK;
          }
        }
        else // get overal device status
        {
          uint statusOR = 0;

          alarms = response.Alarms;
          foreach (Alarm alarm in alarms)
          {
            // With no port and no module, every alarm in the device is merged; an empty alarm list
            // leaves 0, which is passed on for conversion like any other value.
            statusOR |= alarm.Status;
          }

          ConvertToNamurStatus(statusOR, out systemStatus, childStatus);
        }

        // A status is built only on a successful alarm read; on failure fcdStatus stays null and
        // only the response code is passed on.
        fcdStatus = new FcdDeviceStatus(systemStatus, childStatus);
      }

      context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode, fcdStatus);
    }
#else
    private void Sequence_GetDeviceStatusRequest(SequenceContext context, int requestId, FcdPortParameters port, FcdAdmParameters adm)
    {
      context.ContextInformation.SequenceFunction = Sequence_GetDeviceStatusRequest_Proxy;
      CoRoutine.ExecuteSequence(context, new object[] { requestId, port, adm });
    }

    [SequenceImplementationFound]
    private void Sequence_GetDeviceStatusRequest_Proxy(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_GetDeviceStatusRequest_Impl(context, (int)parameters[0], (FcdPortParameters)parameters[1], (FcdAdmParameters)parameters[2]);
    }

    /// <summary>
    /// Step form: position 0 starts the status work in a child context, 1 answers the client with
    /// the status the child left as its result.
    /// </summary>
    private void Sequence_GetDeviceStatusRequest_Impl(SequenceContext context, int requestId, FcdPortParameters port, FcdAdmParameters adm)
    {
      FcdDeviceStatus fcdStatus;

      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      if (context.ExecutionPosition > 1)
        throw new ExecutionFinishedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
      if (context.ExecutionPosition == 0)
      {
        Sequence_GetDeviceStatusRequestImpl(context.NewChild(), port, adm);
        context.Yield();
        if (context.WaitForResponse(1))
          return;
        context.BreakAfterYield = true;
      }

      fcdStatus = context.ExecutionResult.Result.ToObject() as FcdDeviceStatus;

      _client.GetDeviceStatusResponse(requestId, context.ExecutionResult.Result.ResponseCode, fcdStatus);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    public void Sequence_GetDeviceStatusRequestImpl(SequenceContext context, FcdPortParameters port, FcdAdmParameters adm)
    {
      context.ContextInformation.SequenceFunction = Sequence_GetDeviceStatusRequestImpl_Proxy;
      CoRoutine.ExecuteSequence(context, new object[] { port, adm });
    }

    /// <summary>
    /// The ALVATEC comm server answers the alarm request at once (within the call), so the sequence
    /// may be continued before it yields.
    /// </summary>
    [SequenceImplementationFound]
    [SynchronousExecutionAllowed]
    private void Sequence_GetDeviceStatusRequestImpl_Proxy(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_GetDeviceStatusRequestImpl_Impl(context, (FcdPortParameters)parameters[0], (FcdAdmParameters)parameters[1]);
    }

    /// <summary>
    /// Step form: position 0 asks the ALVATEC for its configuration and alarms, 1 works out the
    /// status from the answer and leaves it as the sequence's result. Nothing is kept across the
    /// step but the parameters.
    /// </summary>
    private void Sequence_GetDeviceStatusRequestImpl_Impl(SequenceContext context, FcdPortParameters port, FcdAdmParameters adm)
    {
      FcdDeviceStatus fcdStatus = null;
      AlvatecCommClientData.GetAlarmsAndDiagnosisResponse response;

      ENamurStatus[] childStatus;
      ENamurStatus systemStatus;

      int index;

      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      if (context.ExecutionPosition > 1)
        throw new ExecutionFinishedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
      if (context.ExecutionPosition == 0)
      {
        this.RequireMemberNotNull(_alvatecCommServer);
        fcdStatus = null;
        _alvatecCommServer.GetAlarmsAndDiagnosisRequest(context.RequestIdentifier);
        context.Yield();
        if (context.WaitForResponse(1))
          return;
        context.BreakAfterYield = true;
      }

      this.AssertResponseType(context, typeof(AlvatecCommClientData.GetAlarmsAndDiagnosisResponse));
      if (context.ExecutionResult.IsSuccessful())
      {
        response = context.ExecutionResult.Result as AlvatecCommClientData.GetAlarmsAndDiagnosisResponse;

        // Four segment slots are used here; ConvertToNamurStatus fills exactly as many as this
        // array holds.
        childStatus = new ENamurStatus[4];
        systemStatus = ENamurStatus.OK;

        for (index = 0; index < childStatus.Length; index++)
        {
          childStatus[index] = ENamurStatus.OK; // All segments are ok
        }

        Alarm[] alarms;

        if (adm != null) // get status for single adm
        {
          alarms = response.Alarms;
          foreach (Alarm alarm in alarms)
          {
            // Only the first alarm for this port and module counts; the break stops later alarms
            // for the same pair from overriding its status.
            if (alarm.Port.Name == port.Address && alarm.Dma.DmaAddress == adm.Address)
            {
              ConvertToNamurStatus(alarm.Status, out systemStatus, childStatus);
              break;
            }
          }

          // Still OK here means either no alarm matched this port and module, or the matched alarm
          // converted to OK; both cases fall through to the configuration check below.
          if (systemStatus == ENamurStatus.OK)
          {
            ConfigPort[] configs = response.Config.Config;
            
            foreach (ConfigPort config in configs)
            {
              if (config.Port.Name == port.Address)
              {
                foreach (DmaHandle h in config.Dmas)
                {
                  if (h.DmaAddress == adm.Address)
                  {
                    // Any DMA of this port found in the configuration but raising no alarm of its
                    // own is reported as not connected, for the whole module and all four
                    // segments.
                    systemStatus = ENamurStatus.NOT_CONNECTED;
                    for (index = 0; index < childStatus.Length; index++)
                    {
                      childStatus[index] = ENamurStatus.NOT_CONNECTED; // All segments are not connected
                    }
                    break;
                  }
                }

                if (fcdStatus != null)
                {
                  break;
                }
              }
            }
          }
        }
        else if (port != null) // get status for single port
        {
          bool isInConfig = false; // External switch with NP- module(s)

          ConfigPort[] configs = response.Config.Config;
          foreach (ConfigPort config in configs)
          {
            if (config.Port.Name == port.Address)
            {
              isInConfig = true;
              break;
            }
          }
          // A port missing from the configuration gets no alarm evaluation and stays OK with all
          // segments OK.
          if (isInConfig) // calculate status for external switch
          {
            uint statusOR = 0;

            alarms = response.Alarms;
            foreach (Alarm alarm in alarms)
            {
              if (alarm.Port.Name == port.Address)
              {
                // Alarm status words are bit flags, so OR-ing them merges every alarm on the port
                // into one word. For example 0x01 and 0x04 give 0x05 before conversion.
                statusOR |= alarm.Status;
              }
            }

            ConvertToNamurStatus(statusOR, out systemStatus, childStatus);
          }
          else // external switch only - no status available
          {
            systemStatus = ENamurStatus.OK;
          }
        }
        else // get overal device status
        {
          uint statusOR = 0;

          alarms = response.Alarms;
          foreach (Alarm alarm in alarms)
          {
            // With no port and no module, every alarm in the device is merged; an empty alarm list
            // leaves 0, which is passed on for conversion like any other value.
            statusOR |= alarm.Status;
          }

          ConvertToNamurStatus(statusOR, out systemStatus, childStatus);
        }

        // A status is built only on a successful alarm read; on failure fcdStatus stays null and
        // only the response code is passed on.
        fcdStatus = new FcdDeviceStatus(systemStatus, childStatus);
      }

      context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode, fcdStatus);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
#endif

    /// <summary>
    /// Computes one status per segment from the same alarm word. systemStatus is rewritten on every
    /// pass, so the value left after the last segment is the one returned. An empty segment array
    /// leaves systemStatus at OK.
    /// </summary>
    private void ConvertToNamurStatus(uint alarmStatus, out ENamurStatus systemStatus, ENamurStatus[] segmentStatus)
    {
        systemStatus = ENamurStatus.OK;
        for (int index = 0; index < segmentStatus.Length; index++)
        {
            LocalizedString localizedAlarmText;
            LocalizedImage localizedAlarmImage;
            AdmSystemStatusCalculation.GetSystemStatus(alarmStatus, index, EAlarmFilter.NAMUR_NONE, false, DateTime.MinValue, out localizedAlarmText, out localizedAlarmImage, out segmentStatus[index], out systemStatus);
        }
    }

    void IFcdTopologyServer.PrivateParametersChangedRequest(int requestId, Guid oldUuid, FcdDtmParameters parameters)
    {
      Sequence_PrivateParametersChangedRequest(new SequenceContext(_sequenceDomain), requestId, oldUuid, parameters);
    }

#if COROUTINE_COMPILER_INPUT_FORM
    private void Sequence_PrivateParametersChangedRequest(SequenceContext context, int requestId, Guid oldUuid, FcdDtmParameters parameters)
    {
      CoDIAException executionResult;

      this.RequireMemberNotNull(_nextTopologyServer);

      // The client is told of success before the dataset is locked or the next server is called,
      // so a later lock or forwarding failure never reaches it; a forwarding failure only causes a
      // warning.
      _client.PrivateParametersChangedResponse(requestId, CoDIAException.Success);
      _dataSync.LockDatasetRequest(context.RequestIdentifier);
      context.Yield();

      this.AssertResponseType(context, typeof(DataSynchronizationClientData.LockDatasetResponse));
      executionResult = context.ExecutionResult.Result.ResponseCode;

      if (executionResult.IsSuccess())
      {
        _nextTopologyServer.PrivateParametersChangedRequest(context.RequestIdentifier, oldUuid, parameters);
        context.Yield();

        this.AssertResponseType(context, typeof(FcdTopologyClientData.PrivateParametersChangedResponse));
        this.WarnIfNotSuccess(context, "PrivateParametersChangedRequest");
        _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
        context.Yield();

        this.AssertResponseType(context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
        this.AssertResponseSuccess(context, "Unlock dataset failed");
      }
    }
#else
    private void Sequence_PrivateParametersChangedRequest(SequenceContext context, int requestId, Guid oldUuid, FcdDtmParameters parameters)
    {
      context.ContextInformation.SequenceFunction = Sequence_PrivateParametersChangedRequest_Proxy;
      CoRoutine.ExecuteSequence(context, new object[] { requestId, oldUuid, parameters });
    }

    [SequenceImplementationFound]
    [SynchronousExecutionAllowed]
    private void Sequence_PrivateParametersChangedRequest_Proxy(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_PrivateParametersChangedRequest_Impl(context, (int)parameters[0], (Guid)parameters[1], (FcdDtmParameters)parameters[2]);
    }

    /// <summary>
    /// Step form: the client is answered at once (0), then the dataset is locked, the change
    /// forwarded (1), its answer only warned of and the dataset unlocked (2), the unlock checked (3).
    /// </summary>
    private void Sequence_PrivateParametersChangedRequest_Impl(SequenceContext context, int requestId, Guid oldUuid, FcdDtmParameters parameters)
    {
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      if (context.ExecutionPosition > 3)
        throw new ExecutionFinishedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
      switch (context.ExecutionPosition)
      {
        case 0:
          this.RequireMemberNotNull(_nextTopologyServer);
          _client.PrivateParametersChangedResponse(requestId, CoDIAException.Success);
          _dataSync.LockDatasetRequest(context.RequestIdentifier);
          context.Yield();
          if (context.WaitForResponse(1))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 1;
        case 1:
          this.AssertResponseType(context, typeof(DataSynchronizationClientData.LockDatasetResponse));
          if (!context.ExecutionResult.Result.ResponseCode.IsSuccess())
            break;
          _nextTopologyServer.PrivateParametersChangedRequest(context.RequestIdentifier, oldUuid, parameters);
          context.Yield();
          if (context.WaitForResponse(2))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 2;
        case 2:
          this.AssertResponseType(context, typeof(FcdTopologyClientData.PrivateParametersChangedResponse));
          this.WarnIfNotSuccess(context, "PrivateParametersChangedRequest");
          _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
          context.Yield();
          if (context.WaitForResponse(3))
            goto ExitFunction;
          context.BreakAfterYield = true;
          goto case 3;
        case 3:
          this.AssertResponseType(context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
          this.AssertResponseSuccess(context, "Unlock dataset failed");
          break;
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    ExitFunction:
      ;
    }
#endif

    #endregion IFcdTopologyServer Members
  }
}
