/*
 * Runs the ADM's NI-FBUS node tag repository through the module framework. `CreateServer` sets up
 * a main port and the repository port under the same module and takes the server from that port,
 * with this test class as its client. The server reads interfaces and devices from a tab-separated
 * "nifbus" file in a temporary folder, which an environment variable points to. The two callbacks
 * record each answer's request id, result and data and signal an event. Node tags arrive
 * asynchronously, so tests wait on that event.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Briririx.Adm.NIFBusInterface;
using Briririx.Services.Application.NodeTagRepositoryService;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using Xunit;

namespace Suite.Tests.AdmComm
{
    /// <summary>
    /// The ADM's NI-FBUS node tag repository (030 over the 100 wrapper) as the module framework joins
    /// it: its port hands out the server, which lists the interfaces of the NI-FBUS driver (the
    /// PF_NifbDll stand-in, fed from the "nifbus" file of the stand-in state folder) and the node
    /// tags of the devices live on one of them.
    /// </summary>
    public class NIFBusNodeTagTests : IDisposable, INodeTagRepositoryClient
    {
        // the module the port is part of
        private class MainPort : MainPortBase
        {
            /// <summary>
            /// The main port has nothing of its own to set up.
            /// </summary>
            protected override void Initialize()
            {
            }

            /// <summary>
            /// Answers at once, so port initialization completes without any services being
            /// supplied.
            /// </summary>
            protected override void InitializeServicesRequest(RequiredServices requiredServices)
            {
                InitializeServicesResponse();
            }
        }

        /// <summary>
        /// A folder unique to each test instance, so parallel or repeated runs do not share a
        /// "nifbus" file.
        /// </summary>
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "nifbus-" + Guid.NewGuid().ToString("N"));
        private readonly MainPort _mainPort = new MainPort();
        /// <summary>
        /// Auto-reset, so each wait needs a fresh answer; it is also reset before the node tag
        /// request.
        /// </summary>
        private readonly AutoResetEvent _answered = new AutoResetEvent(false);
        private int _requestId;
        private CoDIAException _result;
        private string[] _sources;
        private NodeTagInfo[] _nodes;

        public NIFBusNodeTagTests()
        {
            Directory.CreateDirectory(_stateDir);
            // Points the driver layer at this test's folder; `Dispose` clears the variable again.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
        }

        public void Dispose()
        {
            // Worker threads are stopped before the folder is deleted.
            _mainPort.StatemachineContribution.AbortModuleWorkerThreads();
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            Directory.Delete(_stateDir, true);
        }

        /// <summary>
        /// The main port becomes its own module, and the repository port joins that same module.
        /// Both ports are initialized, main port first, before the service is requested with this
        /// class as the client that receives responses.
        /// </summary>
        private INodeTagRepositoryServer CreateServer()
        {
            MainPort mainPort = _mainPort;
            NIFBusNodeTagRepositoryServerPort port = new NIFBusNodeTagRepositoryServerPort();
            mainPort.SetModule(mainPort, "NIFBusNodeTagTests", new Hashtable());
            port.SetModule(mainPort, "NIFBusNodeTagTests", new Hashtable());
            mainPort.InitializePort(new RequiredServices());
            port.InitializePort(new RequiredServices());
            return (INodeTagRepositoryServer)port.GetService(typeof(INodeTagRepositoryServer), this);
        }

        [Fact]
        public void ListsTheNodeTagsOfTheDevicesLiveOnAnInterface()
        {
            // Each interface line is followed by the devices found on it. Interface1-0 is listed
            // first here, but the sources are expected back in sorted order.
            File.WriteAllText(Path.Combine(_stateDir, "nifbus"),
                "interface\tinterface1-0\tCARD-2\n" +
                "device\t16\tNIFB-HOST\t\t0\n" +
                "device\t0\tLINK-MASTER\t\t0\n" +
                "device\t22\tFT-101\t0011223344-TT\t1\n" +
                "interface\tinterface0-0\tCARD-1\n" +
                "device\t20\tPT-200\t5566778899-PT\t0\n");
            INodeTagRepositoryServer server = CreateServer();

            // Asserted without waiting, so the sources answer is expected before the call returns.
            server.GetAvailableSourcesRequest(3);
            Assert.Equal(3, _requestId);
            Assert.True(_result.IsSuccess());
            Assert.Equal(new[] { "interface0-0", "interface1-0" }, _sources);

            _answered.Reset();
            // Node tags are answered asynchronously; the test waits up to 10 seconds for them.
            server.GetNodeTagsRequest(4, "interface1-0", Guid.NewGuid(), Guid.NewGuid(), 0);
            Assert.True(_answered.WaitOne(10000), "no node tags");
            Assert.Equal(4, _requestId);
            Assert.True(_result.IsSuccess());
            // the management node at address 0 is left out
            Assert.Equal(new byte[] { 16, 22 }, Array.ConvertAll(_nodes, n => n.Address));
            // Index 1 is the second device kept after the address-0 node is dropped.
            Assert.Equal("FT-101", _nodes[1].Tag);
            Assert.Equal("0011223344-TT", _nodes[1].DeviceId);
        }

        [Fact]
        public void WithoutTheDriverThereAreNoSourcesAndAnUnknownSourceIsRefused()
        {
            // No "nifbus" file is written here, so there is nothing to read interfaces from.
            INodeTagRepositoryServer server = CreateServer();

            server.GetAvailableSourcesRequest(5);
            Assert.True(_result.IsSuccess());
            Assert.Empty(_sources);

            // The refusal comes back with an empty array rather than null, and before the call
            // returns.
            server.GetNodeTagsRequest(6, "interface0-0", Guid.NewGuid(), Guid.NewGuid(), 0);
            Assert.Equal(6, _requestId);
            Assert.False(_result.IsSuccess());
            Assert.Empty(_nodes);
        }

        /// <summary>
        /// Each callback stores the request id, result and payload, then signals the waiting test.
        /// </summary>
        void INodeTagRepositoryClient.GetAvailableSourcesResponse(int requestId, CoDIAException result, string[] sources)
        {
            _requestId = requestId;
            _result = result;
            _sources = sources;
            _answered.Set();
        }

        void INodeTagRepositoryClient.GetNodeTagsResponse(int requestId, CoDIAException result, NodeTagInfo[] nodes)
        {
            _requestId = requestId;
            _result = result;
            _nodes = nodes;
            _answered.Set();
        }
    }
}
