using System.ComponentModel;
using CoDIA;
using BrinoLin.BasicDataTypes;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// Ties this input's out-of-service flag to FD_OOS_ACTIVE and to the HI_HI_OOS and LO_LO_OOS
    /// limits in TEMP_INPUT_1_SETTINGS. The ^ prefix resolves from the containing container. All of
    /// these paths name the _1 settings, and a copy made for another input has to change every one
    /// of them.
    /// </summary>
    [ApplyTo("OOSActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_OOS_ACTIVE", "^.TEMP_INPUT_1_SETTINGS.HI_HI_OOS",
        "^.TEMP_INPUT_1_SETTINGS.LO_LO_OOS", ENamurStatus.OutOfSpecification)]
    [ApplyTo("Value", typeof(DynamicAttributeAttribute), "Label")]
    // Product unit forwarder is used so that the "unit unknown" item is selected
    // with a recordset causing errors instead of the process dependent units
    // it is really necessary to check this for each product!
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.InputValueConstant, 
        "^.TEMP_INPUT_1_SETTINGS_DM.UNIT")]
    [ApplyTo("MRActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_MR_ACTIVE", "^.TEMP_INPUT_1_SETTINGS.HI_MR",
        "^.TEMP_INPUT_1_SETTINGS.LO_MR", ENamurStatus.MaintenanceRequired)]
    [ProcessClassAttributes]
    public class TempInput1DataObject : TempInputDS65DataObject
    {
    }
}
