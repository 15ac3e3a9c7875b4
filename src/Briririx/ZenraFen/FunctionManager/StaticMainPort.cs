using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.UserInteraction.ProgressInformationService;

using PrireLin.Frameworks.FunctionManager;

namespace Briririx.ZenraFen.FunctionManager
{
  // The PrireLin Version of a [DeviceApplicationModule(<module guid goes here>)] attribute
  // - this kind of attributation just let a developer define static attributes of a module
  // - further information about a module, like required services, can be specified here,
  //   in the following lines
  // - the "RequiredServiceAttributes" define name by which a required service can be looked for as
  //   a so called "well known service", the type of the things being searched, and the abstract semantic
  //   of that thing, done by searchcriteria and value
  [RequiredService(
  "HostData",
  typeof(IBaseSubscriptionServer)
  )]
  [DynamicRequiredService(
  "ZenraFenDownloadPortAlias",
  typeof(IFunctionExecutionServer)
  )]
  [RequiredService(
      "HostFunctionExecution",
  typeof(IFunctionExecutionServer)
  )]
  [DynamicRequiredService(
    "OfflinePrint",
    typeof(IFunctionExecutionServer)
  )]
  [DynamicRequiredService(
        "DumpMonitoredParams",
    typeof(IFunctionExecutionServer)
  )]
  [RequiredService(
        "Messaging",
  typeof(IMessagingServer)
  )]

  [OptionallyRequiredService(
        "HostProgress",
  typeof(IProgressInformationServer)
  )]
  [DynamicRequiredService(
    "ZenraFenUploadPortAlias", //this port alias is generated internally, because every DAM maintain it's own port
    typeof(IFunctionExecutionServer)
  )]



  public class StaticMainPort : FunctionManagerStaticMainPortBase
  {
    /// <summary>
    /// One hooks instance per port, created when the port is created, so all its descriptors are
    /// built up front.
    /// </summary>
    private FunctionManagerHooks _hooks = new Briririx.ZenraFen.FunctionManager.FunctionManagerHooks();

    /// <summary>
    /// The same instance is returned on every call, so the descriptors and menus stay identical
    /// across calls.
    /// </summary>
    protected override IFunctionManagerHooks GetHooks()
    {
      return _hooks;
    }
  }
}
