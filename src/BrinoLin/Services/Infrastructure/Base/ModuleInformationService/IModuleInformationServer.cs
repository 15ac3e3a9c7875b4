/*
 * Request for an attribute of a named module, which also names the asking module.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.ModuleInformationService
{
    public interface IModuleInformationServer : IAbstractServer
    {
        void LookupAttributeRequest(int requestId, string requesterModuleName, string moduleName, string attributeName);
    }
}
