/*
 * Online system session for diagnostics, tied to the tree through an "Area" and "Device"
 * communication context. It adds nothing beyond the base constructor.
 */
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.Container.Commissioning;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [TreenodeCommContext("Area", "Device")]
    public class DiagnosticsSession : SystemOnlineSession
    {
        public DiagnosticsSession() : base(){}
    }
}
