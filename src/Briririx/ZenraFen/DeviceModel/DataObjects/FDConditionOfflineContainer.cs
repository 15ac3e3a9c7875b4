/*
 * Models one field-diagnostic condition for a session. Condition holds which condition this entry
 * describes. Each of the four virtual map/mask enumerations is tied by FDMapMaskDependency to that
 * condition and to one map/mask parameter pair of the resource block. They start at enumeration
 * value 0 and are not writable at start-up.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.DataObjects
{
  /// <summary>
  /// Holds one condition and its fail, off-spec, maintenance and check classification; instances
  /// are created as elements of a container array.
  /// </summary>
  public class FDConditionOfflineContainer : DataObjectContainerBase
  {
    #region DataObjecte

    /// <summary>
    /// Set from code when the session container is decorated, so it carries no constraints of its
    /// own.
    /// </summary>
    [NoConstraints]
    public GenericNonExtendableBitEnumerationDataObject<FDConditionsEnum> Condition;

    /// <summary>
    /// Derived from the FD_FAIL_MAP and FD_FAIL_MASK bits for Condition, not read from the device.
    /// </summary>
    [VirtualDeviceParameter]
    [Dependency(typeof(FDMapMaskDependency), "Condition", "^.FFResourceBlockParameters.FD_FAIL_MAP", "^.FFResourceBlockParameters.FD_FAIL_MASK")]
    [ConstantEnumerationDefault(0)]
    [NoConstraints]
    [DAWritable(Initial = false)]
    public GenericNonExtendableEnumerationDataObject<FDConditionMapMaskEnum> FAIL_MAP_MASK;

    /// <summary>
    /// Same dependency as FAIL_MAP_MASK, but fed by the off-spec map and mask pair.
    /// </summary>
    [VirtualDeviceParameter]
    [Dependency(typeof(FDMapMaskDependency), "Condition", "^.FFResourceBlockParameters.FD_OFFSPEC_MAP", "^.FFResourceBlockParameters.FD_OFFSPEC_MASK")]
    [ConstantEnumerationDefault(0)]
    [DAWritable(Initial = false)]
    [NoConstraints]
    public GenericNonExtendableEnumerationDataObject<FDConditionMapMaskEnum> OOS_MAP_MASK;

    /// <summary>
    /// Same dependency, fed by the maintenance map and mask pair.
    /// </summary>
    [VirtualDeviceParameter]
    [Dependency(typeof(FDMapMaskDependency), "Condition", "^.FFResourceBlockParameters.FD_MAINT_MAP", "^.FFResourceBlockParameters.FD_MAINT_MASK")]
    [ConstantEnumerationDefault(0)]
    [DAWritable(Initial = false)]
    [NoConstraints]
    public GenericNonExtendableEnumerationDataObject<FDConditionMapMaskEnum> MAINT_MAP_MASK;

    /// <summary>
    /// Same dependency, fed by the check map and mask pair.
    /// </summary>
    [VirtualDeviceParameter]
    [Dependency(typeof(FDMapMaskDependency), "Condition", "^.FFResourceBlockParameters.FD_CHECK_MAP", "^.FFResourceBlockParameters.FD_CHECK_MASK")]
    [ConstantEnumerationDefault(0)]
    [DAWritable(Initial = false)]
    [NoConstraints]
    public GenericNonExtendableEnumerationDataObject<FDConditionMapMaskEnum> CHECK_MAP_MASK;


    #endregion
  }
}
