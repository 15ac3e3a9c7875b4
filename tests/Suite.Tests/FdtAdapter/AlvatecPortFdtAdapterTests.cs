/*
 * Checks the port DTM's FDT parameters adapter in four ways. Three tests load it into a device
 * application from inline XML, bind fake frame services and check the dataset it fills. One test
 * drives the port-forwarding topology server on its own. The fakes answer frame requests later:
 * each request queues its answer in _pending, and RunPending drains the queue so that a waiting
 * sequence resumes. Tag, COM port and UUID are read from the adapter's dataset after each
 * exchange, and lock and allocation counters show that everything taken was given back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.AlvatecPort.FdtAdapter;
using Briririx.Services.Application.Topology;
using PrireLin.DataTypes;
using PrireLin.Frameworks.FdtParametersAdapter;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using ICSharpCode.SharpZipLib.BZip2;
using Xunit;

namespace Suite.Tests.FdtAdapter
{
    /// <summary>
    /// The AlvatecPort DTM's FDT adapter (088): the parameters the frame reads and sets, and the
    /// port forwarding its child's device status request to its own parent DTM.
    /// </summary>
    public class AlvatecPortFdtAdapterTests
    {
        /// <summary>
        /// Builds a device application that holds only the adapter module, with an empty
        /// SelectedFrames attribute. Each caller disposes it and binds TopologyManagement before
        /// Start.
        /// </summary>
        private static DeviceApplication LoadAdapter()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<DeviceApplication><Module instance='FdtAdapter' name='Briririx.AlvatecPort.FdtAdapter'>"
                + "<Attribute name='SelectedFrames' value='' /></Module></DeviceApplication>");
            return DeviceApplication.Load(configuration);
        }

        [Fact]
        public void TheComPortGoesToTheFrameAsBusAddressOrAsExportedAddress()
        {
            using (DeviceApplication application = LoadAdapter())
            {
                // The topology fake is bound to the module's port with a null alias. Test points
                // the fake at this test object, so it queues its answers on _pending.
                application.GetModule("FdtAdapter").BindRequiredService(null, "TopologyManagement", typeof(ITopologyManagementServer), new Topology { Test = this });
                Assert.True(application.Start().IsSuccess());
                // The main port is cast to reach GetParameters and SetParameters, and the dataset
                // is cast for typed access to Container.
                StaticMainPortBase adapter = (StaticMainPortBase)application.GetModule("FdtAdapter").MainPort;
                Dataset dataset = (Dataset)adapter.ModuleDataset;

                // no COM address: the tag alone, the port's address as an exported variable
                XmlDocument parameters = new XmlDocument();
                XmlElement dtmDevice = parameters.CreateElement("DtmDevice");
                string tag;
                // On a fresh dataset the test expects the tag PORT001, no busAddress attribute and
                // the default exported Address value.
                adapter.GetParameters(parameters, dtmDevice, out tag);
                Assert.Equal("PORT001", tag);
                Assert.Equal("", dtmDevice.GetAttribute(TagSpecialAddressConverter.BusAddressAttribute));
                // The XPath reads the value attribute of the Address variable inside the
                // AlvatecPortParameters set of exported variables.
                Assert.Equal("fdsh://", dtmDevice.SelectSingleNode("ExportedVariables/DtmVariables[@name='AlvatecPortParameters']/DtmVariable[@name='Address']/@value").Value);

                // the frame sets tag and exported address
                FdtXmlDocument set = new FdtXmlDocument("<DtmDevice tag='P-2'><ExportedVariables><DtmVariables name='AlvatecPortParameters'>"
                    + "<DtmVariable name='Address' dataType='ascii' value='COM3' writable='true' /></DtmVariables></ExportedVariables></DtmDevice>", "");
                // The frame's document carries the tag as an attribute and COM3 as the exported
                // Address, and both must land in the dataset.
                Assert.True(adapter.SetParameters(set, "P-2").IsSuccess());
                Assert.Equal("P-2", dataset.Container.Tag.Value);
                Assert.Equal("COM3", dataset.Container.ComPort.Value);

                // a COM address: the bus address in the converter's format
                dtmDevice = parameters.CreateElement("DtmDevice");
                adapter.GetParameters(parameters, dtmDevice, out tag);
                // With ComPort COM3 the bus address comes out as "003": the COM prefix is dropped
                // and the number is zero-padded to three digits. The exported Address repeats
                // COM3.
                Assert.Equal("003", dtmDevice.GetAttribute(TagSpecialAddressConverter.BusAddressAttribute));
                Assert.Equal("COM3", dtmDevice.SelectSingleNode("ExportedVariables/DtmVariables[@name='AlvatecPortParameters']/DtmVariable[@name='Address']/@value").Value);

                // the frame sets another bus address; an empty exported address leaves it
                set = new FdtXmlDocument("<DtmDevice tag='P-2' busAddress='12' />", "");
                // Here there is only busAddress='12' and no exported variables, so the number is
                // turned back into a port name: 12 becomes COM12.
                Assert.True(adapter.SetParameters(set, "P-2").IsSuccess());
                Assert.Equal("COM12", dataset.Container.ComPort.Value);
                Assert.True(application.Stop().IsSuccess());
            }
        }

        /// <summary>
        /// The data the port's former DTM saved: compressed resources after a "CW" header.
        /// </summary>
        private static Stream OldDtmData(Guid uuid)
        {
            // The resources go into memory as a ResX document: the tag with trailing spaces, the
            // bus address as a byte and the UUID as a string.
            MemoryStream resx = new MemoryStream();
            ResXResourceWriter writer = new ResXResourceWriter(resx);
            writer.AddResource("_DTM_Tag", "OLDPORT  ");
            writer.AddResource("_DTM_BusAddress", (byte)5);
            writer.AddResource("_MAIN_1_UniqueDtmIdentifier", uuid.ToString());
            // Generate writes the resources into resx, which must happen before ToArray reads the
            // bytes.
            writer.Generate();
            byte[] plain = resx.ToArray();
            MemoryStream compressed = new MemoryStream();
            // Disposing the BZip2 stream through using completes the compressed data before
            // compressed.ToArray reads it.
            using (BZip2OutputStream bzip = new BZip2OutputStream(compressed))
                bzip.Write(plain, 0, plain.Length);
            byte[] packed = compressed.ToArray();
            MemoryStream saved = new MemoryStream();
            // This builds a 20-byte header: 'C','W',0,0, then the compressed and uncompressed
            // lengths as 4-byte integers in BitConverter's machine byte order, then 8 zero bytes.
            // The compressed bytes follow.
            saved.Write(new byte[] { (byte)'C', (byte)'W', 0, 0 }, 0, 4);
            saved.Write(BitConverter.GetBytes(packed.Length), 0, 4);
            saved.Write(BitConverter.GetBytes(plain.Length), 0, 4);
            saved.Write(new byte[8], 0, 8);
            saved.Write(packed, 0, packed.Length);
            // The stream is rewound so the converter reads from the header.
            saved.Position = 0;
            return saved;
        }

        [Fact]
        public void AnOldProjectsPortDataGoesIntoTheAdaptersDataset()
        {
            Guid uuid = Guid.NewGuid();
            string deviceApplication;
            byte[] persistence;
            // The converter's return value is asserted null. The test treats this as success. Of
            // its two outputs only the persistence bytes are used.
            Assert.Null(((PrireLin.Services.Extensions.Fdt.PersistenceConversion.IPersistentDataConverter)new global::Briririx.AlvatecPort.Dtm.PersistenceConverter())
                .ConvertPersistData(OldDtmData(uuid), out deviceApplication, out persistence));
            using (DeviceApplication application = LoadAdapter())
            {
                application.GetModule("FdtAdapter").BindRequiredService(null, "TopologyManagement", typeof(ITopologyManagementServer), new Topology { Test = this });
                Assert.True(application.Start().IsSuccess());
                // The old persistence is loaded into the already started application.
                application.LoadPreCoDIAPersistence(persistence, null);

                Dataset dataset = (Dataset)application.GetModule("FdtAdapter").MainPort.ModuleDataset;
                // "OLDPORT  " is stored trimmed, the bus address byte 5 becomes COM5, and the UUID
                // stays as the same string.
                Assert.Equal("OLDPORT", dataset.Container.Tag.Value);
                Assert.Equal("COM5", dataset.Container.ComPort.Value);
                Assert.Equal(uuid.ToString(), dataset.Container.Uuid.Value);
                Assert.True(application.Stop().IsSuccess());
            }
        }

        /// <summary>
        /// Answers given once the asking sequence waits for them.
        /// </summary>
        private readonly Queue<Action> _pending = new Queue<Action>();

        /// <summary>
        /// Runs queued answers in FIFO order until none are left. Answers that queue further
        /// answers are run too, so one call completes a whole chain of requests.
        /// </summary>
        private void RunPending()
        {
            while (_pending.Count > 0)
                _pending.Dequeue()();
        }

        /// <summary>
        /// The parent DTM's topology server: its answers go through its direct server's client proxy.
        /// </summary>
        private sealed class ParentTopologyServer : IFcdTopologyServer
        {
            public AlvatecPortFdtAdapterTests Test;
            public IFcdTopologyClient Client;
            public FcdPortParameters Port;
            public FcdAdmParameters Adm;
            /// <summary>
            /// Records the port and ADM parameters it receives, then queues a MaintenanceRequired
            /// status with a single Ok entry. The status is sent through Client, the proxy from the
            /// parent's direct server.
            /// </summary>
            public void GetDeviceStatusRequest(int requestId, FcdPortParameters port, FcdAdmParameters adm)
            {
                Port = port;
                Adm = adm;
                Test._pending.Enqueue(() => Client.GetDeviceStatusResponse(requestId, CoDIAException.Success, new FcdDeviceStatus(ENamurStatus.MaintenanceRequired, new[] { ENamurStatus.Ok })));
            }
            /// <summary>
            /// The other topology requests are not used here and throw.
            /// </summary>
            public void CanAddChildRequest(int requestId, EnumFcdChildDescription[] childTypes, Guid parentUuid) { throw new NotSupportedException(); }
            public void ChildAddedRequest(int requestId, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters) { throw new NotSupportedException(); }
            public void ChildRemovedRequest(int requestId, Guid uuid) { throw new NotSupportedException(); }
            public void PrivateParametersChangedRequest(int requestId, Guid oldUuid, FcdDtmParameters parameters) { throw new NotSupportedException(); }
            public void LoadedClearTopologyRequest(int requestId) { throw new NotSupportedException(); }
        }

        private sealed class ChildClient : IFcdTopologyClient
        {
            /// <summary>
            /// Keeps the last device status result and status sent to the child. All other
            /// responses are ignored.
            /// </summary>
            public CoDIAException Result;
            public FcdDeviceStatus Status;
            public void GetDeviceStatusResponse(int requestId, CoDIAException result, FcdDeviceStatus status) { Result = result; Status = status; }
            public void CanAddChildResponse(int requestId, CoDIAException result, BrinoLin.Infrastructure.Localization.LocalizedString errorMessage) { }
            public void ChildAddedResponse(int requestId, CoDIAException result, FcdDtmParameters newParameters) { }
            public void ChildRemovedResponse(int requestId, CoDIAException result) { }
            public void PrivateParametersChangedResponse(int requestId, CoDIAException result) { }
            public void LoadedClearTopologyResponse(int requestId, CoDIAException result) { }
        }

        /// <summary>
        /// The frame's topology: the port's parent is the DTM whose direct servers are given.
        /// </summary>
        private sealed class Topology : ITopologyManagementServer
        {
            public AlvatecPortFdtAdapterTests Test;
            public DirectServerCollection Parent;
            /// <summary>
            /// The fixed reference reported as the port's parent. AllocateDtmInstanceRequest checks
            /// that exactly this object is asked for.
            /// </summary>
            public readonly DtmReference ParentReference = new DtmReference("ALVATEC");
            /// <summary>
            /// Counts allocations minus releases. The tests expect 0 at the end, which means each
            /// allocated instance was released.
            /// </summary>
            public int Allocated;
            private readonly TopologyManagementClient _client = new TopologyManagementClient();

            public void GetParentDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm)
            {
                // Only the parents of the current DTM are expected to be asked for.
                Assert.Same(DtmReference.CurrentDtmReference, dtm);
                Test._pending.Enqueue(() => _client.GetParentDtmsResponse(requestId, CoDIAException.Success, ParentReference));
            }

            public void AllocateDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm)
            {
                Assert.Same(ParentReference, dtm);
                Allocated++;
                // The instance hands out direct servers from Parent, so Parent must be set before
                // anything allocates, as in the device status test.
                DtmInstance instance = new DtmInstance(dtm, (type, client) => Parent.GetDirectServer(type, client, null));
                Test._pending.Enqueue(() => _client.AllocateDtmInstanceResponse(requestId, CoDIAException.Success, instance));
            }

            public void ReleaseDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
            {
                Allocated--;
                Test._pending.Enqueue(() => _client.ReleaseDtmInstanceResponse(requestId, CoDIAException.Success));
            }

            public void GetDtmChannelsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance) { throw new NotSupportedException(); }
            public void GetChildDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel) { throw new NotSupportedException(); }
            public void GetDtmParametersRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance, string filter) { throw new NotSupportedException(); }
            public void GetDtmTypesRequest(int requestId, NestedCallHandle nestedCallHandle) { throw new NotSupportedException(); }
            public void CreateChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel, DtmType dtmType) { throw new NotSupportedException(); }
            public void DeleteChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm, DtmChannel channel) { throw new NotSupportedException(); }
        }

        private sealed class DataSync : IDataSynchronizationServer
        {
            public AlvatecPortFdtAdapterTests Test;
            private readonly DataSynchronizationClient _client = new DataSynchronizationClient();
            /// <summary>
            /// Locked is the current lock depth and Locks the total number of lock requests. One
            /// set is expected to give Locks 1 and Locked 0.
            /// </summary>
            public int Locked;
            public int Locks;
            public void LockDatasetRequest(int requestId) { Locked++; Locks++; Test._pending.Enqueue(() => _client.LockDatasetResponse(requestId, CoDIAException.Success)); }
            public void UnlockDatasetRequest(int requestId) { Locked--; Test._pending.Enqueue(() => _client.UnlockDatasetResponse(requestId, CoDIAException.Success)); }
        }

        private sealed class Messaging : IMessagingServer
        {
            /// <summary>
            /// Any message request throws, so a test passes only if the adapter shows no message.
            /// </summary>
            public void ShowErrorMessageRequest(int requestId, BrinoLin.BasicDataTypes.LocalizedStringValue title, BrinoLin.BasicDataTypes.LocalizedStringValue description) { throw new NotSupportedException(); }
            public void ShowInputDialogRequest(int requestId, BrinoLin.BasicDataTypes.LocalizedStringValue title, BrinoLin.BasicDataTypes.LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton) { throw new NotSupportedException(); }
        }

        private sealed class ParametersClient : IFcdParametersClient
        {
            public CoDIAException Result;
            public FcdDtmParameters Parameters;
            /// <summary>
            /// Keeps the last result and parameters so the test can read them after the request.
            /// </summary>
            public void GetPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters parameters) { Result = result; Parameters = parameters; }
            public void SetPrivateParametersResponse(int requestId, CoDIAException result) { Result = result; }
        }

        [Fact]
        public void AnotherDtmReadsAndSetsThePortsParametersThroughItsDirectServerUnderTheDatasetLock()
        {
            XmlDocument configuration = new XmlDocument();
            // This configuration adds a TopologyEventsServerPort with the alias Topology. Its
            // required services are bound by that alias below.
            configuration.LoadXml("<DeviceApplication><Module instance='FdtAdapter' name='Briririx.AlvatecPort.FdtAdapter'>"
                + "<Attribute name='SelectedFrames' value='' /><Port alias='Topology' type='TopologyEventsServerPort' /></Module></DeviceApplication>");
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                ModuleAppWrapper module = application.GetModule("FdtAdapter");
                Topology topology = new Topology { Test = this };
                DataSync dataSync = new DataSync { Test = this };
                // The same topology fake serves both the unnamed port and the Topology port.
                module.BindRequiredService(null, "TopologyManagement", typeof(ITopologyManagementServer), topology);
                module.BindRequiredService("Topology", "TopologyManagement", typeof(ITopologyManagementServer), topology);
                module.BindRequiredService("Topology", "DataSync", typeof(IDataSynchronizationServer), dataSync);
                module.BindRequiredService("Topology", "Messaging", typeof(IMessagingServer), new Messaging());
                Assert.True(application.Start().IsSuccess());

                // The Topology port's direct execution server hands out the adapter's parameters
                // server, which answers to client.
                IDirectExecutionServer direct = (IDirectExecutionServer)module.GetService("Topology", typeof(IDirectExecutionServer), null);
                ParametersClient client = new ParametersClient();
                IFcdParametersServer parameters = (IFcdParametersServer)direct.GetDirectServer(typeof(IFcdParametersServer), client, null);

                // The get request is checked without RunPending, so the test expects the
                // parameters to arrive at once.
                parameters.GetPrivateParametersRequest(1);
                FcdPortParameters port = Assert.IsType<FcdPortParameters>(client.Parameters);
                Assert.Equal("PORT001", port.Tag);
                Assert.Equal("fdsh://", port.Address);

                Guid uuid = Guid.NewGuid();
                // The set request takes the dataset lock, and the lock's answer waits in the
                // queue. RunPending lets the set finish before the checks.
                parameters.SetPrivateParametersRequest(2, new FcdPortParameters(uuid, "P-9", "COM2"));
                RunPending();
                Assert.True(client.Result.IsSuccess());
                Dataset dataset = (Dataset)module.MainPort.ModuleDataset;
                Assert.Equal("P-9", dataset.Container.Tag.Value);
                Assert.Equal("COM2", dataset.Container.ComPort.Value);
                Assert.Equal(uuid.ToString(), dataset.Container.Uuid.Value);
                // Exactly one lock was taken and it was released again.
                Assert.Equal(1, dataSync.Locks);
                Assert.Equal(0, dataSync.Locked);
                Assert.True(application.Stop().IsSuccess());
            }
        }

        [Fact]
        public void AChildsDeviceStatusRequestGoesToTheParentWithThePortsParameters()
        {
            // the parent DTM offers its topology server directly
            ParentTopologyServer parentServer = new ParentTopologyServer { Test = this };
            // The collection holds the parent's direct server. The fake answers through that
            // server's client proxy, so each response returns to the caller that came in through
            // the collection.
            DirectServerCollection parent = new DirectServerCollection("Parent");
            DirectServer direct = parent.CreateServer(parentServer);
            parentServer.Client = (IFcdTopologyClient)direct.GetClientProxy(typeof(IFcdTopologyClient));
            parent.RegisterServer(direct);

            Topology topology = new Topology { Test = this, Parent = parent };
            AlvatecPortFdtParametersAdapterDataset dataset = new AlvatecPortFdtParametersAdapterDataset();
            // The dataset is used on its own, outside a device application, and Decorate is called
            // before any value is set.
            dataset.Decorate(string.Empty, false, null, false);
            dataset.Tag.Value = "PORT7";
            dataset.ComPort.Value = "COM7";
            // The forwarding server is wired with the child client, the topology fake and the
            // dataset holding PORT7 and COM7.
            PortForwardingFcdTopologyServer server = new PortForwardingFcdTopologyServer("AlvatecPortFdtAdapterTests");
            ChildClient child = new ChildClient();
            server.SetClient(child);
            server.SetServer(topology);
            server.SetDataset(dataset);

            FcdAdmParameters adm = new FcdAdmParameters(EnumFcdChildDescription.Adm, Guid.NewGuid(), "ADM 1", 3, new string[0]);
            ((IFcdTopologyServer)server).GetDeviceStatusRequest(4, null, adm);
            RunPending();

            Assert.True(child.Result.IsSuccess());
            Assert.Equal(ENamurStatus.MaintenanceRequired, child.Status.DeviceStatus);
            Assert.Same(adm, parentServer.Adm);
            Assert.Equal("PORT7", parentServer.Port.Tag);
            Assert.Equal("COM7", parentServer.Port.Address);
            // The parent instance allocated for the forward has been released by the end.
            Assert.Equal(0, topology.Allocated);
        }
    }
}
