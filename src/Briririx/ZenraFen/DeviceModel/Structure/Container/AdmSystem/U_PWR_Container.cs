using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSystem
{
    /// <summary>
    /// This data structure contains values related to the primary power supply information of the adm.
    /// </summary>
    [ApplyTo("Actual", typeof(DeviceParameterAttribute), "U_PWR_PRI")]
    public class U_PWR_PRI_Container : U_PWR_Container
    {}

    /// <summary>
    /// This data structure contains values related to the secondary power supply information of the adm.
    /// </summary>
    [ApplyTo("Actual", typeof(DependencyAttribute), typeof(NotApplicableOnStandaloneBoard), "^.BOARD_TYPE")]
    [ApplyTo("Actual", typeof(DeviceParameterAttribute), "U_PWR_SEC")]
    [ApplicablePropagationInhibited]
    public class U_PWR_SEC_Container : U_PWR_Container
    {}
}
