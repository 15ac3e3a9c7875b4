using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

using PrireLin.Frameworks.BaseModules;

using Briririx.ZenraFen.DeviceModel.Structure;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// This class implements the device model port for the system diagnosis of the DGW Freefloater.
    /// Additionally it does provide the functionexecution interface to make possible device actions.
    /// </summary>
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    public class DeviceDataAccessPort : DeviceDataAccessPortBase
    {
        #region Constructor

        /// <summary>
        /// The port serves one SystemOnlineSession, created here for the lifetime of the port.
        /// </summary>
        public DeviceDataAccessPort()
            : base(new SystemOnlineSession())
        {}

        #endregion
    }
}
