/*
 * Asks for a verdict on an ALVATEC configuration: one configuration goes in per request, and the
 * response returns the chosen action together with a configuration under the same id.
 */
using AlleLix;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// Evaluates an ALVATEC configuration; the decision comes back as an enumCheckConfigAction through
    /// IAlvatecConfigEvaluationClient.
    /// </summary>
    public interface IAlvatecConfigEvaluationServer : IAbstractServer
    {
        void CheckConfigurationRequest(int requestId, ALVATECConfig configuration);
    }

    /// <summary>
    /// Invalid is declared last, so default(enumCheckConfigAction) is SetNewConfiguration rather
    /// than Invalid.
    /// </summary>
    public enum enumCheckConfigAction
    {
        SetNewConfiguration,
        GoOnWithOldConfiguration,
        Abort,
        Invalid
    }

    public interface IAlvatecConfigEvaluationClient : IAbstractClient
    {
        void CheckConfigurationResponse(int responseId, CoDIAException result, enumCheckConfigAction action, ALVATECConfig configuration);
    }
}
