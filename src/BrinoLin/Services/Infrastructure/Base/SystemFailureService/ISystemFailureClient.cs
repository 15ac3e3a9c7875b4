/*
 * Receives a fatal error together with the id of the module it concerns.
 */
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Infrastructure.Base.SystemFailureService
{
    public interface ISystemFailureClient : IAbstractClient
    {
        void FatalErrorNotification(string moduleId, CoDIAException fatalError);
    }
}
