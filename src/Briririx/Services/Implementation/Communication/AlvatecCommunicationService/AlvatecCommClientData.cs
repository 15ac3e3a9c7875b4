/*
 * Defines response objects for Alvatec communication requests. Every response carries a request id
 * and a result exception through the base data class, and each nested subclass adds its own
 * readonly payload: a check result, alarms with configuration, or a neighbour search status.
 */
using System;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService
{
  public class AlvatecCommClientData : ServiceClientBaseData
  {
    #region subclasses

    public class CheckAlvatecResponse : AlvatecCommClientData
    {
      public readonly enumCheckAlvatec CheckResult;

      public CheckAlvatecResponse(Int32 requestId, CoDIAException result, enumCheckAlvatec checkResult)
        : base(requestId, result)
      {
        CheckResult = checkResult;
      }
    }

    public class GetAlarmsAndDiagnosisResponse : AlvatecCommClientData
    {
      /// <summary>
      /// Both fields hold whatever references the constructor received, with no null checks.
      /// </summary>
      public readonly Alarm[] Alarms;
      public readonly ALVATECConfig Config;


      public GetAlarmsAndDiagnosisResponse(Int32 requestId, CoDIAException result, ALVATECConfig config, Alarm[] alarms)
        : base(requestId, result)
      {
        Alarms = alarms;
        Config = config;
      }
    }

    #endregion

    /// <summary>
    /// Protected, so instances exist only as derived response types such as the nested classes.
    /// </summary>
    protected AlvatecCommClientData(Int32 requestId, CoDIAException result)
      : base(requestId, result)
    {
    }

    #region Find Neigbours

    public class FindNeighboursResponse : AlvatecCommClientData
    {
      public readonly FindNeighboursStatus Response;

      public FindNeighboursResponse(Int32 requestId, CoDIAException result, FindNeighboursStatus response)
        : base(requestId, result)
      {
        Response = response;
      }
    }

    #endregion
  }
}
