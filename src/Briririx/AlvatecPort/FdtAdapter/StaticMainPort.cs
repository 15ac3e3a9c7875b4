/*
 * Main port module. It declares the Messaging and DataSync services as required and
 * TopologyManagement as optional, and supplies the parameter converter, channel adapter, online
 * access and UUID-to-DTM cache. InitializeInternal creates the online access and cache before base
 * initialization. Service setup then gives the optional topology server to online access, and
 * ServicesInitialized finally wires the cache and frame name. The TopologyEventsServer and
 * FcdParentServer setters link the two servers whichever one is assigned second.
 */
using System.Collections.Generic;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.FdtParametersAdapter;
using Briririx.Shared.FdtTopologyAdapter;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

namespace Briririx.AlvatecPort.FdtAdapter
{
  // Tagging required services with their DeviceApplicationServer delegate property name
  [RequiredService("Messaging", typeof(IMessagingServer))]
  [OptionallyRequiredService("TopologyManagement", typeof(ITopologyManagementServer))]
  [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
  public class StaticMainPort : StaticMainPortBase
  {
    /// <summary>
    /// Null until InitializeInternal runs; GetOnlineAccessAdapter returns it as is.
    /// </summary>
    private PortOnlineAccess _onlineAccess;

    private Uuid2DtmReferenceCache _uuid2DtmReferenceCache;

    public Uuid2DtmReferenceCache Uuid2DtmReferenceCache
    {
      get { return _uuid2DtmReferenceCache; }
    }

    private TopologyEventsServerBase _topologyEventsServer;

    public TopologyEventsServerBase TopologyEventsServer
    {
      get
      {
        return _topologyEventsServer;
      }
      set
      {
        // Null is rejected. If the parent server already exists, it receives this events server at
        // once.
        DbC.RequireParameterNotNull(this, value);
        _topologyEventsServer = value;
        if (_fcdParentServer != null)
        {
          _fcdParentServer.SetOwnTopologyEventsServer(_topologyEventsServer);
        }
      }
    }

    private FcdParentServerBase _fcdParentServer;

    public FcdParentServerBase FcdParentServer
    {
      get
      {
        return _fcdParentServer;
      }
      set
      {
        // Null is rejected. An events server assigned earlier is handed to the new parent server.
        DbC.RequireParameterNotNull(this, value);
        _fcdParentServer = value;
        if (_topologyEventsServer != null)
        {
          _fcdParentServer.SetOwnTopologyEventsServer(_topologyEventsServer);
        }
      }
    }

    /// <summary>
    /// Null if the module dataset is not a Dataset.
    /// </summary>
    private Dataset Dataset
    {
      get { return ModuleDataset as Dataset; }
    }

    protected override IParametersAdapter GetParametersAdapter()
    {
      // A new converter is created on each call, sharing the module dataset.
      return new AlvatecPortConverter(ModuleDataset as Dataset);
    }

    protected override void RegisterChannelParametersAdapters(ParametersServerProxy proxy)
    {
      // Registers the channel server under "ALVATECPortChannel", bound to the dataset's ChannelTag
      // object.
      proxy.RegisterChannelParametersServer("ALVATECPortChannel", new PrireLin.Frameworks.FdtParametersAdapter.ChannelParameters.BasicChannelParametersServer((ModuleDataset as Dataset).Container.ChannelTag));
    }

    /// <summary>
    /// Every Port has an online access adapter. 
    /// </summary>
    protected override IOnlineAccess GetOnlineAccessAdapter()
    {
      return _onlineAccess;
    }

    public override IDictionary<string, IBasicObject> GetAdapterToDeviceModelMappingTable()
    {
      // A new dictionary on each call, mapping device model paths to the live data objects so that
      // changes reach the dataset directly.
      Dictionary<string, IBasicObject> adapterToDeviceModelMappingTable = new Dictionary<string, IBasicObject>();
      adapterToDeviceModelMappingTable.Add("AddressInformation.TAG", Dataset.Container.Tag);
      adapterToDeviceModelMappingTable.Add("AddressInformation.ComPort", Dataset.Container.ComPort);
      
      return adapterToDeviceModelMappingTable;
    }

    protected override void InitializeInternal()
    {
      // Both objects are created before base initialization because InitializeServicesRequest and
      // ServicesInitialized dereference them later.
      _onlineAccess = new PortOnlineAccess(SequenceDomain, Dataset.Container);
      _uuid2DtmReferenceCache = new Uuid2DtmReferenceCache(Dataset.Container.Uuid2DtmReferences.Table, Dataset.Container.SystemTag);
      string selectedFrames = GetConfigAttribute("SelectedFrames");
      // The SelectedFrames configuration attribute is passed to the cache unchanged.
      _uuid2DtmReferenceCache.SetSelectedFrames(selectedFrames);

      base.InitializeInternal();
    }

    protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {

      // TopologyManagement is optional, so online access receives whatever GetOptionalService
      // returns, with as giving null for a wrong type, before base service setup.
      _onlineAccess.SetServer(requiredServices.GetOptionalService("TopologyManagement", typeof(ITopologyManagementServer)) as ITopologyManagementServer);

      base.InitializeServicesRequest(requiredServices);
    }

    protected override void ServicesInitialized()
    {
      // Runs after service setup, when the topology server and frame name can be supplied to the
      // cache and online access.
      _uuid2DtmReferenceCache.SetDtmAccessServer(TopologyManagementServer);
      _uuid2DtmReferenceCache.SetFrameName(ApplicationFrameName);
      _onlineAccess.SetFrame(ApplicationFrameName);
    }
}
}
