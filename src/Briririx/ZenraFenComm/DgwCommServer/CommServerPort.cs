/*
 * Exposes a transaction management service through a dynamic module port, backed by a
 * DgwHessianCommServer worker. The framework first calls InitializeServicesRequest, which stores
 * the optional dummy parent server and subscribes to deactivation requests. GetService then builds
 * the comm server from module configuration, an optional per-user registry override and fixed
 * defaults, and registers it as a worker thread with the main port. Dispose disposes that worker
 * and unregisters it again, so the main port must be a StaticMainPort on both paths.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using Microsoft.Win32;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using System.Linq;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.Communication.CommServer;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.ZenraFenComm.DgwCommServer
{
    /// <summary>
    /// Declares the server and client transaction interfaces this port provides, and that a
    /// transaction server may optionally be supplied under DummyParentAlias.
    /// </summary>
    [ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient))]
    /// <summary>
    /// Service port communicating with a black box module.
    /// </summary>
    [OptionallyRequiredService(DummyParentAlias, typeof(ITransactionManagementServer))]
    public class CommServerPort : DynamicPortBase
    {
        /// <summary>
        /// Dynamic Port name of the dummy Communication Service
        /// </summary>
        public const string DummyParentAlias = "DummyParentCommunication";
        /// <summary>
        /// Maximum TransactionDelay key
        /// </summary>
        public const string TransactionDelayKey = "TransactionDelayMs";

        /// <summary>
        /// Used when there is no registry override, or when the override lacks the value: a 1000 ms
        /// receive timeout and 3 retries.
        /// </summary>
        private const uint DefaultTimeoutMS = 1000;
        private const uint DefaultRetries = 3;

        /// <summary>
        /// Holds the instance created by the latest GetService call for the transaction server;
        /// Dispose works on this one.
        /// </summary>
        private DgwHessianCommServer _commServer;
        //for binding the TransactionManagementClient, once it exists
        private ITransactionManagementServer _dummyParent;

        /// <summary>
        /// Constructor
        /// </summary>
        public CommServerPort()
            : base(false)
        {
        }

        protected override void Initialize()
        {
            //override for your port implementation
        }

        /// <summary>
        /// <see cref="DeviceApplicationModuleBuilder.ModuleAppWrapper.InitializeServicesRequest"/>
        /// </summary>
        /// <param name="requiredServices"><see cref="DeviceApplicationModuleBuilder.ModuleAppWrapper.InitializeServicesRequest"/></param>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // May be null when no service is bound under the alias; it is handed to the comm
            // server unchanged.
            _dummyParent = requiredServices.GetOptionalService(DummyParentAlias, typeof(ITransactionManagementServer)) as ITransactionManagementServer;

            // Routes port deactivation requests to PortConnectClient_PortDeactivateRequest below.
            PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);
            InitializeServicesResponse();
        }

        /// <summary>
        /// <see cref="DeviceApplicationModuleBuilder.ModuleAppWrapper.GetService"/>
        /// </summary>
        /// <param name="serviceName"><see cref="DeviceApplicationModuleBuilder.ModuleAppWrapper.GetService"/></param>
        /// <param name="client"><see cref="DeviceApplicationModuleBuilder.ModuleAppWrapper.GetService"/></param>
        /// <returns><see cref="DeviceApplicationModuleBuilder.ModuleAppWrapper.GetService"/></returns>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(ITransactionManagementServer))
            {
                // The transaction delay comes only from module configuration; there is no default
                // for it here.
                uint transactionDelayMS = Convert.ToUInt32(ModuleConfig[TransactionDelayKey]);
                uint receiveTimeoutMS = DefaultTimeoutMS;
                uint retries = DefaultRetries;

                // When RegistryOverridePath is configured, that subkey under HKEY_CURRENT_USER may
                // override timeout and retries, and a missing key leaves the defaults. Example: a
                // key holding Retries = 5 but no ReceiveTimeout gives 1000 ms and 5 retries.
                if (ModuleConfig.Contains("RegistryOverridePath"))
                {
                    string commKey = GetConfigAttribute("RegistryOverridePath");
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(commKey);
                    if (rk != null)
                    {
                        receiveTimeoutMS = Convert.ToUInt32(rk.GetValue("ReceiveTimeout", DefaultTimeoutMS));
                        retries = Convert.ToUInt32(rk.GetValue("Retries", DefaultRetries));
                        rk.Close();
                    }
                }

                // client is cast to the concrete TransactionManagementClient, so any other
                // implementation arrives as null.
                _commServer = new DgwHessianCommServer(SequenceDomain, _dummyParent, client as TransactionManagementClient, transactionDelayMS, receiveTimeoutMS, retries);
                // The comm server runs as a worker thread of the main port's state machine, so it
                // is registered there before it is returned.
                DbC.Assert(this, MainPort is StaticMainPort, "Invalid StaticMainPort");
                (MainPort as StaticMainPort).StatemachineContribution.AddModuleWorkerThread(_commServer);
                return _commServer;
            }

            return base.GetService(serviceName, client);
        }

        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            // Only the dummy parent alias combined with the transaction server type gets a fresh
            // client; every other request falls through to the base.
            if (portAliasName == DummyParentAlias && requestedService == typeof(ITransactionManagementServer))
            {
                return new TransactionManagementClient();
            }
            return base.GetServiceClient(portAliasName, requestedService);
        }

        void PortConnectClient_PortDeactivateRequest(int requestId)
        {
            // Passes deactivation to the base with the same request id, which waits for running
            // co-routines before it acts.
            DeactivateWhenNoRunningCoRoutines(requestId);
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; after that the comm server is disposed and then removed
            // from the main port's worker threads.
            base.Dispose(disposing);
            if (disposing)
            {
                if (_commServer != null)
                {
                    _commServer.Dispose();
                    DbC.Assert(this, MainPort is StaticMainPort, "Invalid StaticMainPort");
                    (MainPort as StaticMainPort).StatemachineContribution.RemoveModuleWorkerThread(_commServer);
                }
            }
        }
    }
}
