/*
 * Declares humidity-input settings that reuse the members and the device record layout of
 * TBIOSettingsRecordBase unchanged, only attaching attributes to inherited members. The four limit
 * members get Percent as a fixed unit, and HYSTERESIS gets a default of 10.0. The class body is
 * empty, so any change to the byte layout has to be made in the base record.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    [ApplyTo(nameof(LO_MR), typeof(ConstantUnitAttribute), UnitEnum.Percent)]
    [ApplyTo(nameof(HI_MR), typeof(ConstantUnitAttribute), UnitEnum.Percent)]
    [ApplyTo(nameof(HYSTERESIS), typeof(ConstantDoubleDefaultAttribute), 10.0)]
    [ApplyTo(nameof(LO_LO_OOS), typeof(ConstantUnitAttribute), UnitEnum.Percent)]
    [ApplyTo(nameof(HI_HI_OOS), typeof(ConstantUnitAttribute), UnitEnum.Percent)]

    [ProcessClassAttributes]
    public class HumidityInputIntSettingsRecord : TBIOSettingsRecordBase
    {
        
    }
}
