/*
 * Receives start-server and stop-server replies and resumes the waiting sequence with them. Each
 * method wraps the request id and result into a StartStopServerClientData response object,
 * continues the sequence keyed by that request id, then calls StimulusFinished.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients;
using PrireLin.Services.Application.StartStopServerService;

namespace PrireLin.Services.Implementation.Application.StartStopServerService
{
  public class StartStopServerClient : StimulusServiceBase, IStartStopServerClient
  {
    #region Implementation of IStartStopServerClient

    /// <summary>
    /// Implemented explicitly, so these methods are reachable only through an
    /// IStartStopServerClient reference.
    /// </summary>
    void IStartStopServerClient.StartServerResponse(int requestId, CoDIAException result)
    {
      LogTrace.Method.Enter(this, "StartServerResponse", requestId, result);
      StartStopServerClientData.StartServerResponse startServerResponse = new StartStopServerClientData.StartServerResponse(requestId, result);
      CoRoutine.ContinueSequence(requestId, startServerResponse);
      // Runs after ContinueSequence returns, whether or not result holds an exception, since
      // nothing here branches on result.
      StimulusFinished();
    }

    void IStartStopServerClient.StopServerResponse(int requestId, CoDIAException result)
    {
      LogTrace.Method.Enter(this, "StopServerResponse", requestId, result);
      StartStopServerClientData.StopServerResponse stopServerResponse = new StartStopServerClientData.StopServerResponse(requestId, result);
      CoRoutine.ContinueSequence(requestId, stopServerResponse);
      StimulusFinished();
    }

    #endregion
  }
}
