using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation;
using Briririx.DataTypes;
using Briririx.Services.Application.Topology;
using Briririx.Services.Communication.AlvatecCommunicationService;
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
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

    void IFcdTopologyServer.ChildAddedRequest(int requestId, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters)
    {
      Sequence_ChildAddedRequest(new SequenceContext(_sequenceDomain), requestId, childType, parentUuid, oldParameters);
    }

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

    void IFcdTopologyServer.ChildRemovedRequest(int requestId, Guid uuid)
    {
      Sequence_ChildRemovedRequest(new SequenceContext(_sequenceDomain), requestId, uuid);
    }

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

    void IFcdTopologyServer.GetDeviceStatusRequest(int requestId, FcdPortParameters port, FcdAdmParameters adm)
    {
      Sequence_GetDeviceStatusRequest(new SequenceContext(_sequenceDomain), requestId, port, adm);
    }

    void IFcdTopologyServer.LoadedClearTopologyRequest(int requestId)
    {
    }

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
        systemStatus = ENamurStatus.Ok;

        for (index = 0; index < childStatus.Length; index++)
        {
          childStatus[index] = ENamurStatus.Ok; // All segments are ok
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
          if (systemStatus == ENamurStatus.Ok)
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
                    systemStatus = ENamurStatus.None;
                    for (index = 0; index < childStatus.Length; index++)
                    {
                      childStatus[index] = ENamurStatus.None; // All segments are not connected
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
            systemStatus = ENamurStatus.Ok;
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

    /// <summary>
    /// Computes one status per segment from the same alarm word. systemStatus is rewritten on every
    /// pass, so the value left after the last segment is the one returned. An empty segment array
    /// leaves systemStatus at OK.
    /// </summary>
    private void ConvertToNamurStatus(uint alarmStatus, out ENamurStatus systemStatus, ENamurStatus[] segmentStatus)
    {
        systemStatus = ENamurStatus.Ok;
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

    #endregion IFcdTopologyServer Members
  }
}
