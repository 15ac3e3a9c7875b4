using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

namespace Briririx.ZenraFenComm.DgwCommServer
{
    /// <summary>
    /// Main port of the gateway communication module.
    /// </summary>
    public class StaticMainPort : MainPortBase
    {
        protected override void Initialize()
        {
            //override for port implementation
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Needs no services, so it confirms initialization at once.
            InitializeServicesResponse();
        }
    }
}
