/*
 * Main port of the module. The attributes declare the services it needs, and the constructor names
 * AlvatecForPrmOnlineDeviceModel as its online model. During service initialization it registers
 * the PRM ID subscribers, sets up online commands and the diagnostic gateway, and then answers.
 * Communication uses the port address resolved into AdmInformation: it is copied from the offline
 * to the online model together with the ADM address, returned for COM port open and close
 * requests, and written into each transformed Modbus transaction.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Services.Application.StartStopServerService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Application.Licensing.LicensingService;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;

using Briririx.DataTypes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.DeviceModel;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.AlvatecForPrm.DeviceModel.DataObjectContainer;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  [RequiredService("FunctionManager", typeof(IFunctionExecutionServer))]
  [RequiredService("Licensing", typeof(ILicensingServer))]
  [RequiredService("HostData", typeof(IBaseSubscriptionServer))]
  [DynamicRequiredService("Communication", typeof(IDeviceParameterMonitoringServer))]
  [DynamicRequiredService("Communication", typeof(IDeviceModelCommunicationServer))]
  [DynamicRequiredService("PassthroughCommunication", typeof(IDeviceModelCommunicationServer))]
  [RequiredService("Licensing", typeof(IBaseSubscriptionServer))]
  [DynamicRequiredService("ParametersAdapter", typeof(IStartStopServerServer))]
  [RequiredService("Messaging", typeof(IMessagingServer))]
  [RequiredService("FunctionManager", typeof(IBaseSubscriptionServer))]
  public class StaticMainPort : Briririx.Alvatec.DeviceModel.StaticMainPortBase
  {
    public StaticMainPort()
      : base(typeof(AlvatecForPrmOnlineDeviceModel))
    {
    }

    /// <summary>
    /// A direct cast, so a dataset of another type throws instead of yielding null; the same holds
    /// for the online model below.
    /// </summary>
    public AlvatecForPrmOfflineDeviceModel AlvatecDatasetPrm
    {
      get { return (AlvatecForPrmOfflineDeviceModel)Dataset; }
    }
    public AlvatecForPrmOnlineDeviceModel OnlineDeviceModelPrm
    {
      get { return (AlvatecForPrmOnlineDeviceModel)OnlineDeviceModel; }
    }

    protected override void Initialize()
    {
    }

    protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {
      // Subscribers are registered first, so later changes to PrmId or the topology document
      // refresh AdmInformation.
      AlvatecDatasetPrm.InitSubscribers(SequenceDomain);

      AlvatecDatasetBase.OnlineCommands.Initialize(this, AlvatecDatasetPrm.Topology);
      // This runs after the online commands have been initialized with the PRM topology. It takes
      // those commands and the communication information from the PRM model.
      AlvatecDatasetPrm.DiagnosticGatewayProperties.Initialize(AlvatecDatasetPrm.OnlineCommands, AlvatecDatasetPrm.CommunicationInformation);

      // The response is sent only after all setup above has finished.
      InitializeServicesResponse();

    }

    public override void CopyCommunicationSettingsFromOfflineToOnlineDeviceModel()
    {
      base.CopyCommunicationSettingsFromOfflineToOnlineDeviceModel();

      // TransformTransactionRequests reads the port from the online model, so without this copy
      // transactions would carry the online model's own port value.
      OnlineDeviceModelPrm.AdmInformation.PrmDmaAddress.Value = AlvatecDatasetPrm.AdmInformation.PrmDmaAddress.Value;
      OnlineDeviceModelPrm.AdmInformation.PrmPortAddress.Value = AlvatecDatasetPrm.AdmInformation.PrmPortAddress.Value;
    }


    protected override string GetComPortNameForOpenCloseRequests(string incomingComPortName)
    {
      // The incoming name is ignored. When the PRM ID could not be resolved, the subscriber's
      // fallback leaves this as an empty string.
      return AlvatecDatasetPrm.AdmInformation.PrmPortAddress.Value;
    }

    public override TransactionRequestBase[] TransformTransactionRequests(TransactionRequestBase[] transactions, BrinoLin.Services.Application.Communication.ConnectionHandle handle)
    {
      // The port is read once and applied to every transaction in the batch.
      var portNo = OnlineDeviceModelPrm.AdmInformation.PrmPortAddress.Value;
      DbC.Assert(this, transactions != null, "No transactions for transformation available");
      var newTransactions = new TransactionRequestBase[transactions.Length];
      for (int i = 0; i < transactions.Length; i++)
      {
        var t = transactions[i] as ModbusTransactionRequest;
        DbC.Assert(this, t != null, "TransactionRequestBase has wrong type");
        // Each entry becomes a new request in the same position with the same protocol item and
        // MayFail. Only the port is replaced, and a non-Modbus entry fails the assertion above.
        newTransactions[i] = new ModbusTransactionRequest(portNo, t.ModbusProtocolItem, t.MayFail);
      }
      return newTransactions;
    }
  }
}
