/*
 * Narrows the inherited Value member of a U16 warning record to the H1 signal level. Its limits
 * and absolute limits are both 100.0 to 2200.0 microvolt rms, and MinMaxConstraintIgnoreZero is
 * attached with ConnectAndDisconnect usage. The class is abstract and adds no members, so concrete
 * records receive these rules only by deriving from it.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using System.ComponentModel;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    /// <summary>
    /// Value is named by string, so renaming that member in the base record detaches every rule
    /// listed here.
    /// </summary>
    [ApplyTo("Value", typeof(ConstantDoubleMinAttribute), 100.0)]
    [ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 2200.0)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 100.0)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 2200.0)]
    [ApplyTo("Value", typeof(ConstantUnitAttribute), PrireLin.Services.Units.UnitEnum.microvolt_rms)]
    [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.ConnectAndDisconnect)]
    public abstract class H1_SIGNAL_LEVEL_WarningConfigRecord : U16WarningConfigRecord
    {
    }
}
