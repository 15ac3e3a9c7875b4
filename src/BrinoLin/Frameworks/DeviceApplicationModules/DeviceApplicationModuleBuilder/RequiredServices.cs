using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// The servers bound to a port's required services, by port alias and server interface, as the
    /// device application's configuration connects them. Handed to the port's
    /// InitializeServicesRequest.
    /// </summary>
    public class RequiredServices
    {
        private readonly Dictionary<string, IAbstractServer> _services = new Dictionary<string, IAbstractServer>();
        private readonly Dictionary<string, Func<IAbstractClient, IAbstractServer>> _providers = new Dictionary<string, Func<IAbstractClient, IAbstractServer>>();

        /// <summary>
        /// The data the application hands the module (e.g. the host's object for its own module).
        /// </summary>
        public object GetModuleData()
        {
            return ModuleData;
        }

        internal object ModuleData { get; set; }

        private static string Key(string alias, Type service)
        {
            return alias + "|" + service.FullName;
        }

        /// <summary>
        /// Binds a server to the alias and interface (done by the module builder).
        /// </summary>
        public void Bind(string alias, Type service, IAbstractServer server)
        {
            _services[Key(alias, service)] = server;
        }

        /// <summary>
        /// Binds the way to the port providing the service of the alias (done by the module builder),
        /// through which the port gets servers for other clients of its own.
        /// </summary>
        public void BindProvider(string alias, Type service, Func<IAbstractClient, IAbstractServer> provider)
        {
            _providers[Key(alias, service)] = provider;
        }

        /// <summary>
        /// A server of the port providing the service of the alias for another client of the
        /// requiring port (its answers go to that client); null where the service is not bound.
        /// </summary>
        public IAbstractServer GetService(string alias, Type service, IAbstractClient client)
        {
            Func<IAbstractClient, IAbstractServer> provider;
            return _providers.TryGetValue(Key(alias, service), out provider) ? provider(client) : null;
        }

        /// <summary>
        /// The server bound to a required service; one that is not bound breaks the contract.
        /// </summary>
        public IAbstractServer GetService(string alias, Type service)
        {
            IAbstractServer server;
            DbC.Require(this, _services.TryGetValue(Key(alias, service), out server), "Required service not bound: " + alias + " " + service);
            return server;
        }

        /// <summary>
        /// The server bound to an optionally required service, null when the configuration binds none.
        /// </summary>
        /// <param name="optional">true: null where the service is not bound</param>
        public IAbstractServer GetService(string alias, Type service, bool optional)
        {
            return optional ? GetOptionalService(alias, service) : GetService(alias, service);
        }

        public IAbstractServer GetOptionalService(string alias, Type service)
        {
            IAbstractServer server;
            _services.TryGetValue(Key(alias, service), out server);
            return server;
        }
    }
}
