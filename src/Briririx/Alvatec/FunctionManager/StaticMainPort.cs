/*
 * Declares the services the module needs, with FdtAdapter optional, and connects the module to
 * them. InitializeServicesRequest takes the optional FdtAdapter subscription server and registers
 * the activate and deactivate handlers before handing over to the base class. GetServiceClient
 * builds the FdtAdapter client with its Published event routed to c_Published, so
 * DmamOnlyInTopology publications reach the shared hooks.
 */
namespace Briririx.Alvatec.FunctionManager {
    using System;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
    using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
    using BrinoLin.Services.Application.UserInteraction.MessagingService;
    using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;
    using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
    using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
    using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
    using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.ProgressInformationService;
    using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService;
    
    
    [OptionallyRequiredService("FdtAdapter", typeof(IBaseSubscriptionServer))]
    [RequiredService("Messaging", typeof(IMessagingServer))]
    [RequiredService("HostData", typeof(IBaseSubscriptionServer))]
    [RequiredService("HostProgress", typeof(IProgressInformationServer))]
    [RequiredService("HostFunctionExecution", typeof(IFunctionExecutionServer))]
    [DynamicRequiredService("OfflinePrint", typeof(IFunctionExecutionServer))]
    [DynamicRequiredService("OnlineHelperFunctionPort", typeof(IFunctionExecutionServer))]
    public partial class StaticMainPort : PrireLin.Frameworks.FunctionManager.FunctionManagerStaticMainPortBase {
        
        /// <summary>
        /// Null when the optional service is absent; the subscribe and unsubscribe steps in the
        /// activation sequences are skipped in that case.
        /// </summary>
        private BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer _fdtAdapterSubscription;
        
        /// <summary>
        /// Must equal the alias in the OptionallyRequiredService attribute, since both the lookup
        /// and GetServiceClient compare against it.
        /// </summary>
        public const string FdtAdapterDataPortAlias = "FdtAdapter";
        
        /// <summary>
        /// Returns the same field on every call, so values set by publications are seen through
        /// these hooks.
        /// </summary>
        protected override PrireLin.Frameworks.FunctionManager.IFunctionManagerHooks GetHooks() {
            return this._hooks;
        }
        
        protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices) {
            // The `as` cast yields null if the service is missing or of another type, which leaves
            // the FdtAdapter steps off.
            this._fdtAdapterSubscription = requiredServices.GetOptionalService(FdtAdapterDataPortAlias, typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer)) as BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer;
            // Handlers are attached before the base call, so they are registered by the time base
            // initialization finishes.
            this.StatemachineContribution.ModuleActivateRequest += new StateChangeRequestDelegate(this.StatemachineContribution_ModuleActivateRequest);
            this.StatemachineContribution.ModuleDeactivateRequest += new StateChangeRequestDelegate(this.StatemachineContribution_ModuleDeactivateRequest);
            this._hooks.FrameName = this.ApplicationFrameName;
            base.InitializeServicesRequest(requiredServices);
        }
        
        public override BrinoLin.Services.AbstractService.IAbstractClient GetServiceClient(string portAliasName, System.Type requestedService) {
            // Both the alias and the requested interface must match; any other pair goes to the
            // base implementation.
            if (((portAliasName == FdtAdapterDataPortAlias) 
                        && (requestedService == typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer)))) {
                BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClient c = new BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClient();
                // The Published handler is attached before the client is returned, so publications
                // from this client reach c_Published.
                c.Published += new BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClient.PublishedEventHandler(this.c_Published);
                return c;
            }
            return base.GetServiceClient(portAliasName, requestedService);
        }

    }
}
