/*
 * Declares device-model subclasses of three settings records that add only attributes. Each
 * ApplyTo binds a named member to a SessionManagementBaseTargetAttribute. That attribute points at
 * the same-named member of a settings record under the parent path "^.". The temperature record
 * binds UNIT. The binary input records bind PORT_USAGE, TAG and OPTIONS.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
#region Record Extensions

    /// <summary>
    /// Binds only UNIT, to TEMP_INPUT_INT_SETTINGS under the parent.
    /// </summary>
    [ProcessClassAttributes]
    [ApplyTo("UNIT", typeof(SessionManagementBaseTargetAttribute),         "^.TEMP_INPUT_INT_SETTINGS.UNIT")]
    public class TempInputIntSettingsRecordDM : TempInputIntSettingsRecord 
    {
    }

    /// <summary>
    /// Binds its three members to the BINARY_INPUT_1_SETTINGS record under the parent.
    /// </summary>
    [ProcessClassAttributes]
    [ApplyTo("PORT_USAGE", typeof(SessionManagementBaseTargetAttribute),    "^.BINARY_INPUT_1_SETTINGS.PORT_USAGE")]
    [ApplyTo("TAG", typeof(SessionManagementBaseTargetAttribute),           "^.BINARY_INPUT_1_SETTINGS.TAG")]
    [ApplyTo("OPTIONS", typeof(SessionManagementBaseTargetAttribute),       "^.BINARY_INPUT_1_SETTINGS.OPTIONS")]
    public class BinaryInput1SettingsRecordDM : BinaryInput1SettingsRecord 
    {
    }

    /// <summary>
    /// Shares BinaryInput1SettingsRecord as its base with the class above; only its ApplyTo paths
    /// differ, pointing at BINARY_INPUT_2_SETTINGS.
    /// </summary>
    [ProcessClassAttributes]
    [ApplyTo("PORT_USAGE", typeof(SessionManagementBaseTargetAttribute),    "^.BINARY_INPUT_2_SETTINGS.PORT_USAGE")]
    [ApplyTo("TAG", typeof(SessionManagementBaseTargetAttribute),           "^.BINARY_INPUT_2_SETTINGS.TAG")]
    [ApplyTo("OPTIONS", typeof(SessionManagementBaseTargetAttribute),       "^.BINARY_INPUT_2_SETTINGS.OPTIONS")]
    public class BinaryInput2SettingsRecordDM : BinaryInput1SettingsRecord 
    {
    }

#endregion
}
