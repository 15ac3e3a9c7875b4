using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    /// The port also executes the print function (the offline GUI's print, which the function
    /// manager reaches under its OfflinePrint alias; OfflinePrintPortBase serves it).
    /// </summary>
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    public partial class OfflinePrintPort
    {
    }
}
