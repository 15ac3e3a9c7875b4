using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution
{
    /// <summary>
    /// One server of a DTM that other DTMs reach directly (see DirectServerCollection): the server
    /// answers through a client proxy (GetClientProxy), which passes each answer on to the client
    /// of the DTM that reached the server last; the nested call handles of those calls are kept
    /// for the server's own requests.
    /// </summary>
    public class DirectServer : INestedCallHandleProvider
    {
        private readonly object _server;
        private readonly List<NestedCallHandle> _nestedCallHandles = new List<NestedCallHandle>();
        private IAbstractClient _client;

        internal DirectServer(object server)
        {
            DbC.RequireParameterNotNull(this, server);
            _server = server;
        }

        public object Server
        {
            get { return _server; }
        }

        public NestedCallHandle[] NestedCallHandles
        {
            get { lock (_nestedCallHandles) return _nestedCallHandles.ToArray(); }
        }

        /// <summary>
        /// A client of the interface type whose calls go to the client the server is reached for.
        /// </summary>
        public object GetClientProxy(Type clientType)
        {
            DbC.Require(this, clientType.IsInterface, "Client proxy of an interface only: " + clientType);
            return new ClientProxy(clientType, this).GetTransparentProxy();
        }

        internal bool Offers(Type serverType)
        {
            return serverType.IsInstanceOfType(_server);
        }

        /// <summary>
        /// The server, from now on answering the client.
        /// </summary>
        internal IAbstractServer Connect(IAbstractClient client, NestedCallHandle nestedCallHandle)
        {
            _client = client;
            if (nestedCallHandle != null)
                lock (_nestedCallHandles)
                {
                    _nestedCallHandles.Remove(nestedCallHandle);
                    _nestedCallHandles.Add(nestedCallHandle);
                }
            return _server as IAbstractServer;
        }

        private sealed class ClientProxy : RealProxy
        {
            private readonly DirectServer _owner;

            public ClientProxy(Type clientType, DirectServer owner)
                : base(clientType)
            {
                _owner = owner;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                IAbstractClient client = _owner._client;
                DbC.Assert(this, client != null, "No client reached the direct server " + _owner._server.GetType().Name);
                object result = call.MethodBase.Invoke(client, call.Args);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
