using System;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes
{
    /// <summary>
    /// A service the port offers: its server interface (handed out by GetService) and the client
    /// interface the requesting port answers on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ProvidedServiceAttribute : Attribute
    {
        private readonly Type _server;
        private readonly Type _client;

        public ProvidedServiceAttribute(Type server, Type client)
        {
            _server = server;
            _client = client;
        }

        /// <summary>
        /// Server interface of the service.
        /// </summary>
        public Type Server { get { return _server; } }

        /// <summary>
        /// Client interface of the service.
        /// </summary>
        public Type Client { get { return _client; } }
    }
}
