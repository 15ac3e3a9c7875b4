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
    /// Has the same rules as TempInput1DataObject, but every settings path points to
    /// TEMP_INPUT_2_SETTINGS and TEMP_INPUT_2_SETTINGS_DM. The two classes exist separately only
    /// because the attribute paths are fixed per input.
    /// </summary>
    [ApplyTo("OOSActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_OOS_ACTIVE", "^.TEMP_INPUT_2_SETTINGS.HI_HI_OOS",
        "^.TEMP_INPUT_2_SETTINGS.LO_LO_OOS", ENamurStatus.OutOfSpecification)]
    [ApplyTo("MRActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_MR_ACTIVE", "^.TEMP_INPUT_2_SETTINGS.HI_MR",
        "^.TEMP_INPUT_2_SETTINGS.LO_MR", ENamurStatus.MaintenanceRequired)]
    [ApplyTo("Value", typeof(DynamicAttributeAttribute), "Label")]
    // Product unit forwarder is used so that the "unit unknown" item is selected
    // with a recordset causing errors instead of the process dependent units
    // it is really necessary to check this for each product!
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.InputValueConstant, 
        "^.TEMP_INPUT_2_SETTINGS_DM.UNIT")]
    [ProcessClassAttributes]
    public class TempInput2DataObject : TempInputDS65DataObject
    {
    }
}
