using CoDIA;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.AbstractService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;

using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.BaseModules;

using Briririx.DataTypes.ALVATECTopology;
using Briririx.Services.Application.Topology;
using Briririx.Shared.DataObjects;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Alvatec.DeviceModel;

namespace Briririx.Alvatec.DeviceModel
{
	/// <summary>
	/// Two entries reuse one port name with different service types, so a port name alone does not
	/// identify a required service here.
	/// </summary>
	[RequiredService("Licensing", typeof(PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer))]
	[RequiredService("Licensing", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
	[RequiredService("HostData", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
	[RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
	[RequiredService("FunctionManager", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
	[RequiredService("FunctionManager", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
	[DynamicRequiredService("Communication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer))]
	[DynamicRequiredService("Communication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceParameterMonitoringServer))]
	[DynamicRequiredService("PassthroughCommunication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer))]
	[DynamicRequiredService("ParametersAdapter", typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerServer))]
    public sealed class StaticMainPort : StaticMainPortBase
	{
		#region Constructors

		/// <summary>
		/// Passes the online device model type to the base class, which decides what model the port
		/// serves online; the offline dataset is read through AlvatecDataset.
		/// </summary>
		public StaticMainPort()
			: base(typeof(AlvatecOnlineDeviceModel))
		{
		}

		#endregion // Constructors

		#region Properties
        /// <summary>
        /// The cast assumes the base dataset is always an AlvatecOfflineDeviceModel; any other dataset
        /// type makes this getter throw InvalidCastException.
        /// </summary>
        public AlvatecOfflineDeviceModel AlvatecDataset
        {
            get { return (AlvatecOfflineDeviceModel)base.Dataset; }
        }
		#endregion // Properties

		#region Methods

		#region Overridden Methods

        /// <summary>
        /// Hooks the pre-CoDIA persistence load so that settings saved by the older product
        /// generation reach this dataset; Dispose removes the same handler.
        /// </summary>
        protected override void Initialize()
        {
            ModuleDatasetManager.PersistenceManager.PreCoDIAPersistenceLoadEvent += new DataObjectPersistenceManager.PreCoDIAPersistenceLoader(LoadPreCoDIAPersistence);
        }

        /// <summary>
        /// Order matters: OnlineCommands must be initialized before DiagnosticGatewayProperties,
        /// which takes it as an argument.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            AlvatecDataset.OnlineCommands.Initialize(this, AlvatecDataset.TopologyContainer);
            AlvatecDataset.DiagnosticGatewayProperties.Initialize(AlvatecDataset.OnlineCommands, AlvatecDataset.CommunicationInformation);


            // Signals to the framework that service initialization is complete; without this call
            // the port never finishes its initialization step.
            InitializeServicesResponse();
        }

        /// <summary>
        /// The encoding version and format are not read here; the raw bytes go to the loader
        /// unchanged.
        /// </summary>
        private void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
        {
            // Initialize from the CoDIA-I dataset.
            Persistence.Alvatec1PersistenceLoader.SetPersistentDataFromADM1((AlvatecOfflineDeviceModel)this.Dataset, data);
        }

		/// <summary>
		/// Releases the resources used by the port and unsubscribes from the persistence load event.
		/// </summary>
		/// <param name="disposing">'true' if the call is made from Dispose(), 'false' if it is made
		/// from the finalizer.
		/// </param>
        protected override void Dispose(bool disposing)
		{
            // Unsubscribes only on an explicit Dispose and only once; on the finalizer path the
            // event source may already be gone.
            if (disposing && !_disposed)
            {
                // disposing has been called directly
                ModuleDatasetManager.PersistenceManager.PreCoDIAPersistenceLoadEvent -= new DataObjectPersistenceManager.PreCoDIAPersistenceLoader(LoadPreCoDIAPersistence);
            }
            // The base class must always run, whatever the disposing flag or earlier disposal
            // state.
            base.Dispose(disposing);
		}

        /// <summary>
        /// The transactions of the ALVATEC's child DM-AM (through the passthrough): each request is
        /// rebuilt with the same Modbus item and failure flag, addressed to the DM-AM's port.
        /// </summary>
        public override PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[] TransformTransactionRequests(PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[] transactions, BrinoLin.Services.Application.Communication.ConnectionHandle handle)
        {
            DbC.Assert(this, transactions != null, "No transactions for transformation available");
            var newTransactions = new PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[transactions.Length];
            for (int i = 0; i < transactions.Length; i++)
            {
                var t = transactions[i] as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusTransactionRequest;
                DbC.Assert(this, t != null, "TransactionRequestBase has wrong type");
                newTransactions[i] = new Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusTransactionRequest(Briririx.Services.DmaConst.PORT_NAME_DMAM, t.ModbusProtocolItem, t.MayFail);
            }
            return newTransactions;
        }

		#endregion // Overridden Methods
		#endregion // Methods
	}
}
