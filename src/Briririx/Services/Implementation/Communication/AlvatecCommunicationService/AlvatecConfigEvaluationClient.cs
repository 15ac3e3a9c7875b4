/*
 * Receives the result of a configuration check through an explicit implementation of
 * IAlvatecConfigEvaluationClient. It packs the request id, error result, chosen action and
 * configuration into one response object. It then hands that object to the coroutine sequence
 * waiting on that request id, and only afterwards calls StimulusFinished.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation;
using AlleLix;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService
{
	public class AlvatecConfigEvaluationClient : StimulusServiceBase, IAlvatecConfigEvaluationClient, IAbstractClient
	{
		void IAlvatecConfigEvaluationClient.CheckConfigurationResponse(int requestId, CoDIAException result, enumCheckConfigAction action, ALVATECConfig configuration)
		{
			LogTrace.Method.Enter(this, "CheckConfigurationResponse", requestId, result, action, configuration);

			AlvatecConfigEvaluationClientData.CheckConfigurationResponse asyncResult = new AlvatecConfigEvaluationClientData.CheckConfigurationResponse(requestId, result, action, configuration);

			// The request id is both stored in the response and used as the key for
			// ContinueSequence, so the sequence resumed here receives the packed values.
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ContinueSequence(requestId, asyncResult);

			StimulusFinished();
		}
	}
}
