using System.Collections.Generic;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.FdtParametersAdapter;
using PrireLin.Frameworks.FdtParametersAdapter.ChannelParameters;
using Briririx.Shared.FdtTopologyAdapter;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

namespace Briririx.Alvatec.FdtAdapter
{
    /// <summary>
    /// Main port of the ALVATEC FDT adapter: the parameters adapter of the DTM's tag, its port
    /// channel, the UUID to DTM reference cache of its children and the online access, which reads
    /// the device status through the topology server that the TopologyEventsServerPort hands on.
    /// </summary>
    [RequiredService("Messaging", typeof(IMessagingServer))]
    [OptionallyRequiredService("TopologyManagement", typeof(ITopologyManagementServer))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class StaticMainPort : StaticMainPortBase
    {
        private AlvatecOnlineAccess _onlineAccess;

        private Uuid2DtmReferenceCache _uuid2DtmReferenceCache;

        public Uuid2DtmReferenceCache Uuid2DtmReferenceCache
        {
            get { return _uuid2DtmReferenceCache; }
        }

        private TopologyEventsServerBase _topologyEventsServer;

        /// <summary>
        /// Whichever of the events server and the parent server is set second hands the events
        /// server to the parent server.
        /// </summary>
        public TopologyEventsServerBase TopologyEventsServer
        {
            get { return _topologyEventsServer; }
            set
            {
                DbC.RequireParameterNotNull(this, value);
                _topologyEventsServer = value;
                if (_fcdParentServer != null)
                    _fcdParentServer.SetOwnTopologyEventsServer(_topologyEventsServer);
            }
        }

        private FcdParentServerBase _fcdParentServer;

        public FcdParentServerBase FcdParentServer
        {
            get { return _fcdParentServer; }
            set
            {
                DbC.RequireParameterNotNull(this, value);
                _fcdParentServer = value;
                if (_topologyEventsServer != null)
                    _fcdParentServer.SetOwnTopologyEventsServer(_topologyEventsServer);
            }
        }

        private Dataset Dataset
        {
            get { return ModuleDataset as Dataset; }
        }

        /// <summary>
        /// The topology server through which the online access reads the device status.
        /// </summary>
        public void SetFcdTopologyServer(AlvatecFcdTopologyServer topologyServer)
        {
            _onlineAccess.SetTopologyServer(topologyServer);
        }

        protected override IParametersAdapter GetParametersAdapter()
        {
            return new DummyUserDefinedBusConverter(ModuleDataset);
        }

        protected override void RegisterChannelParametersAdapters(ParametersServerProxy proxy)
        {
            proxy.RegisterChannelParametersServer("ALVATECPort", new BasicChannelParametersServer(Dataset.Container.ChannelTag));
        }

        protected override IOnlineAccess GetOnlineAccessAdapter()
        {
            return _onlineAccess;
        }

        /// <summary>
        /// The DTM's tag is the device model's tag.
        /// </summary>
        public override IDictionary<string, IBasicObject> GetAdapterToDeviceModelMappingTable()
        {
            Dictionary<string, IBasicObject> adapterToDeviceModelMappingTable = new Dictionary<string, IBasicObject>();
            adapterToDeviceModelMappingTable.Add("AlvatecDeviceInformation.TAG", Dataset.Container.Tag);
            return adapterToDeviceModelMappingTable;
        }

        protected override void InitializeInternal()
        {
            _onlineAccess = new AlvatecOnlineAccess();
            _uuid2DtmReferenceCache = new Uuid2DtmReferenceCache(Dataset.Container.Uuid2DtmReferences.Table, Dataset.Container.SystemTag);
            _uuid2DtmReferenceCache.SetSelectedFrames(GetConfigAttribute("SelectedFrames"));
            base.InitializeInternal();
        }

        protected override void ServicesInitialized()
        {
            _uuid2DtmReferenceCache.SetDtmAccessServer(TopologyManagementServer);
            _uuid2DtmReferenceCache.SetFrameName(ApplicationFrameName);
            _onlineAccess.SetFrame(ApplicationFrameName);
        }
    }
}
