using System;
using System.Collections.Generic;
using System.Xml;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using PrireLin.Frameworks.DataObjects;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// Main port of an FDT parameters adapter module: its dataset (the class "Dataset" in the
    /// module's namespace, else a TagU8DatasetShadowDataset) shadows the device model's values that
    /// the FDT frame sees as the DTM's parameters. The module's parameters adapter converts between
    /// the frame's parameters and the dataset; the mapping table names for each dataset entry the
    /// device model attribute (by its path) it stands for.
    /// </summary>
    public abstract class StaticMainPortBase : MainPortBase
    {
        private IModuleDataset _moduleDataset;
        private IParametersAdapter _parametersAdapter;

        /// <summary>
        /// The module's dataset (created with the module's first use).
        /// </summary>
        public new IModuleDataset ModuleDataset
        {
            get
            {
                if (_moduleDataset == null)
                {
                    Type datasetType = GetType().Assembly.GetType(GetType().Namespace + ".Dataset");
                    _moduleDataset = datasetType == null ? new TagU8DatasetShadowDataset() : (IModuleDataset)Activator.CreateInstance(datasetType);
                    // the module's other ports reach it as the port's ModuleDataset
                    base.ModuleDataset = _moduleDataset;
                }
                return _moduleDataset;
            }
        }

        /// <summary>
        /// The module's parameters adapter (created with its first use).
        /// </summary>
        public IParametersAdapter ParametersAdapter
        {
            get
            {
                if (_parametersAdapter == null)
                    _parametersAdapter = GetParametersAdapter();
                return _parametersAdapter;
            }
        }

        protected abstract IParametersAdapter GetParametersAdapter();

        /// <summary>
        /// The module's online data access (the DTM's IDtmSingleDeviceDataAccess), null where the
        /// module has none.
        /// </summary>
        public IOnlineAccess OnlineAccess
        {
            get { return GetOnlineAccessAdapter(); }
        }

        protected virtual IOnlineAccess GetOnlineAccessAdapter()
        {
            return null;
        }

        /// <summary>
        /// The device model attribute (by its path) each entry of the dataset stands for.
        /// </summary>
        public abstract IDictionary<string, IBasicObject> GetAdapterToDeviceModelMappingTable();

        protected StaticMainPortBase()
        {
            GC.KeepAlive(ModuleDataset);
            StatemachineContribution.ModuleActivateRequest += StatemachineContributionModuleActivateRequest;
        }

        private ParametersServerProxy _parametersServerProxy;
        private ITopologyManagementServer _topologyManagementServer;

        /// <summary>
        /// The parameters servers of the DTM's channels, by channel name.
        /// </summary>
        public ParametersServerProxy ParametersServerProxy
        {
            get { return _parametersServerProxy; }
        }

        /// <summary>
        /// The frame's topology management (the "TopologyManagement" service), null where the
        /// module is not bound to one.
        /// </summary>
        public ITopologyManagementServer TopologyManagementServer
        {
            get { return _topologyManagementServer; }
        }

        /// <summary>
        /// The device model whose attributes the mapping table names, null until the hosting DTM
        /// hands it over.
        /// </summary>
        public DataObjectContainerBase DeviceModel { get; set; }

        /// <summary>
        /// Raised when the parameters the frame sees (tag, address ...) have changed.
        /// </summary>
        public event EventHandler ParametersChanged;

        public void OnParametersChanged()
        {
            EventHandler parametersChanged = ParametersChanged;
            if (parametersChanged != null)
                parametersChanged(this, EventArgs.Empty);
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// The module's own initialization: the channel parameters servers are registered.
        /// </summary>
        protected override void InitializeInternal()
        {
            _parametersServerProxy = new ParametersServerProxy();
            RegisterChannelParametersAdapters(_parametersServerProxy);
        }

        /// <summary>
        /// Registers the parameters servers of the DTM's channels; a DTM without channels has none.
        /// </summary>
        protected virtual void RegisterChannelParametersAdapters(ParametersServerProxy proxy)
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            _topologyManagementServer = requiredServices.GetOptionalService("TopologyManagement", typeof(ITopologyManagementServer)) as ITopologyManagementServer;
            InitializeServicesResponse();
            ServicesInitialized();
        }

        /// <summary>
        /// Runs once the required services are taken (TopologyManagementServer is set).
        /// </summary>
        protected new virtual void ServicesInitialized()
        {
        }

        /// <summary>
        /// The module's activation (the start of its state machine contribution).
        /// </summary>
        protected virtual void StatemachineContributionModuleActivateRequest(int requestId)
        {
            StatemachineContribution.ModuleActivateResponse(requestId, CoDIAException.Success);
        }

        /// <summary>
        /// Gives the device model (DeviceModel, or the one handed in) the dataset's values of the
        /// mapped attributes, as a sequence of the module's domain; with no device model known
        /// the dataset alone holds the values.
        /// </summary>
        public void Sequence_UpdateDeviceModel(SequenceContext context)
        {
            Sequence_UpdateDeviceModel(context, null);
        }

        public void Sequence_UpdateDeviceModel(SequenceContext context, DataObjectContainerBase deviceModel)
        {
            if (context == null)
                context = new SequenceContext(SequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_UpdateDeviceModel_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { deviceModel ?? DeviceModel });
        }

        [SequenceImplementationFound]
        private void Sequence_UpdateDeviceModel_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            DataObjectContainerBase deviceModel = (DataObjectContainerBase)context.SequenceParameters[0];
            if (deviceModel != null)
                UpdateDeviceModel(deviceModel);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// The DTM's parameters for the frame: written into its DtmDevice node; tag is the DTM's tag.
        /// </summary>
        public void GetParameters(XmlDocument doc, XmlElement dtmDeviceNode, out string tag)
        {
            ParametersAdapter.GetParameters(doc, dtmDeviceNode, out tag);
        }

        /// <summary>
        /// The parameters the frame sets for the DTM, taken into the dataset.
        /// </summary>
        public CoDIAException SetParameters(XmlDocument doc, string tag)
        {
            return ParametersAdapter.SetParameters(doc, tag);
        }

        /// <summary>
        /// The adapter's part of an old project goes to its dataset's loaders.
        /// </summary>
        public override void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
        {
            PreCoDIAPersistenceDatasetWrapper dataset = ModuleDataset as PreCoDIAPersistenceDatasetWrapper;
            if (dataset != null)
                dataset.LoadPreCoDIAPersistence(data);
        }

        /// <summary>
        /// Gives the device model the dataset's values of the mapped attributes.
        /// </summary>
        public void UpdateDeviceModel(DataObjectContainerBase deviceModel)
        {
            foreach (KeyValuePair<string, IBasicObject> entry in GetAdapterToDeviceModelMappingTable())
                DeviceModelAttribute(deviceModel, entry.Key).VariantValue = entry.Value.VariantValue;
        }

        /// <summary>
        /// Takes the device model's values of the mapped attributes into the dataset.
        /// </summary>
        public void UpdateFromDeviceModel(DataObjectContainerBase deviceModel)
        {
            foreach (KeyValuePair<string, IBasicObject> entry in GetAdapterToDeviceModelMappingTable())
                entry.Value.VariantValue = DeviceModelAttribute(deviceModel, entry.Key).VariantValue;
        }

        private IBasicObject DeviceModelAttribute(DataObjectContainerBase deviceModel, string path)
        {
            IBasicObject attribute = deviceModel.Resolve(path) as IBasicObject;
            DbC.Assert(this, attribute != null, "Device model has no attribute " + path);
            return attribute;
        }
    }
}
