/*
 * Declares the module's static main port. Its attributes name the services it requires (host data,
 * function execution and messaging), a function execution service bound dynamically under the
 * offline print alias, and an optional progress service. The base class obtains functions and
 * menus through GetHooks.
 */
namespace Briririx.ZenraFenComm.FunctionManager
{
    using PrireLin.Frameworks.FunctionManager;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

    [RequiredService("HostData", typeof (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
    [RequiredService("HostFunctionExecution", typeof (BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    [RequiredService("Messaging", typeof (BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    [DynamicRequiredService(FunctionManagerHooks.ZenraFenCommOfflinePrintPortAlias, typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    [OptionallyRequiredService("HostProgress", typeof(BrinoLin.Services.Application.UserInteraction.ProgressInformationService.IProgressInformationServer))]
    public class StaticMainPort : FunctionManagerStaticMainPortBase
    {
        /// <summary>
        /// Every call returns the instance created when the field was initialized, so callers
        /// always see the same descriptor objects.
        /// </summary>
        protected override IFunctionManagerHooks GetHooks()
        {
            return _hooks;
        }

        #region Member data

        private FunctionManagerHooks _hooks = new FunctionManagerHooks();

        #endregion
    }
}
