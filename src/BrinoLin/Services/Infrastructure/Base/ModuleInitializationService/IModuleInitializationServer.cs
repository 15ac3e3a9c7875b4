/*
 * Lifecycle requests a module receives: initialize module, initialize, activate, deactivate, stop,
 * release ports and release.
 */
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Infrastructure.ApplicationService;

namespace BrinoLin.Services.Infrastructure.Base.ModuleInitializationService
{
    public interface IModuleInitializationServer : IAbstractServer
    {
        /// <summary>
        /// The only request that passes the callback client, application server, names, ids,
        /// configuration dictionary and resource manager; the later requests carry only a
        /// requestId.
        /// </summary>
        void InitializeModuleRequest(int requestId, IModuleInitializationClient client, IApplicationServer applicationServer, string moduleName, string applicationId, string applicationInstanceId, IDictionary moduleConfiguration, IResourceManager resourceManagerInstance);
        void InitializeRequest(int requestId);
        void ActivateRequest(int requestId);
        void DeactivateRequest(int requestId);
        void StopRequest(int requestId);
        void ReleasePortsRequest(int requestId);
        void ReleaseRequest(int requestId);
    }
}
