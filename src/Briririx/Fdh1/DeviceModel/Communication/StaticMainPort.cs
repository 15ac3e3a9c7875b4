using System;
using Briririx.Adm.DeviceModelCommunication;
using Briririx.Services;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;

namespace Briririx.Fdh1.DeviceModel.Communication
{
    /// <summary>
    /// The FDH-1 device model's communication ("Communication" of the device model): the ADM device
    /// model communication (its MODBUS transactions through the "Default" transaction management
    /// server, the FDH-1 transaction server on USB), with the FDH-1's own transactions. "Product"
    /// names the product its messages tell of (FDH_1 where none is given).
    /// </summary>
    public class StaticMainPort : Briririx.Adm.DeviceModelCommunication.StaticMainPort
    {
        protected override DMCommMasterServer InstantiateMasterServer()
        {
            DmaConst.EProduct product = ModuleConfig.Contains("Product")
                ? (DmaConst.EProduct)Enum.Parse(typeof(DmaConst.EProduct), GetConfigAttribute("Product"))
                : DmaConst.EProduct.FDH_1;
            Fdh1DMCommMasterServer masterServer = new Fdh1DMCommMasterServer(SequenceDomain, new AdmModbusUserInteraction(SequenceDomain, ResourceManager, product));
            masterServer.CyclicTransactionsMinimumDelay = TimeSpan.FromMilliseconds(GetOptionalUInt32ConfigAttribute("CyclicTransactionsMinimumDelayMS", 0));
            return masterServer;
        }

        /// <summary>
        /// The master server works on the transaction server through Fdh1UsbTransactionServer.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            base.InitializeServicesRequest(requiredServices);
            MasterServer.SetLowerServer(new Fdh1UsbTransactionServer((ITransactionManagementServer)requiredServices.GetService("Default", typeof(ITransactionManagementServer))));
        }
    }
}
