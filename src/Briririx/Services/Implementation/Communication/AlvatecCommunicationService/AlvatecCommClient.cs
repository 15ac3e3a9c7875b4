/*
 * Receives asynchronous responses from the Alvatec communication service and hands each one to the
 * waiting coroutine. Each handler logs its arguments and wraps them in the matching
 * AlvatecCommClientData type. It then resumes the sequence with that response ID and reports the
 * stimulus as finished.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService
{
  using AlleLix;

  using BrinoLin.Infrastructure.AsynchronousExecution;
  using BrinoLin.Infrastructure.Exceptions;
  using BrinoLin.Infrastructure.Logging;
  using BrinoLin.Services.Implementation;
  using BrinoLin.Services.AbstractService;

  public class AlvatecCommClient : StimulusServiceBase, IAlvatecCommClient
  {
    #region IAlvatecCommClient Members

    /// <summary>
    /// This is implemented explicitly, so it can be reached only through an IAlvatecCommClient
    /// reference, unlike the public FindNeighboursResponse.
    /// </summary>
    void IAlvatecCommClient.CheckAlvatecResponse(int responseId, CoDIAException result, enumCheckAlvatec checkResult)
    {
      LogTrace.Method.Enter(this, "CheckAlvatecResponse", responseId, result, checkResult);

      // The sequence is continued before StimulusFinished is called, so the response data is
      // handed over before the stimulus ends.
      CoRoutine.ContinueSequence(responseId, new AlvatecCommClientData.CheckAlvatecResponse(responseId, result, checkResult));
      StimulusFinished();
    }

    void IAlvatecCommClient.GetAlarmsAndDiagnosisResponse(int responseId, CoDIAException result, ALVATECConfig config, Alarm[] alarms)
    {
      LogTrace.Method.Enter(this, "GetAlarmsAndDiagnosisResponse", responseId, result, config, alarms);

      CoRoutine.ContinueSequence(responseId, new AlvatecCommClientData.GetAlarmsAndDiagnosisResponse(responseId, result, config, alarms));
      StimulusFinished();
    }

    public void FindNeighboursResponse(int responseId, CoDIAException result, FindNeighboursStatus response)
    {
      LogTrace.Method.Enter(this, "FindNeighboursResponse", responseId, result, response);

      CoRoutine.ContinueSequence(responseId, new AlvatecCommClientData.FindNeighboursResponse(responseId, result, response));
      StimulusFinished();
    }
    #endregion
  }
}
