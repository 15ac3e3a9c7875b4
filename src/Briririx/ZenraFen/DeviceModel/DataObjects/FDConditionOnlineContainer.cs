/*
 * Extends the offline diagnostic-condition container with five virtual device parameters. Each of
 * the four status enumerations starts at enumeration value 0, has no constraints and is driven by
 * its own dependency type. Each of those dependencies receives the "Condition" argument followed
 * by an ACTIVE and a MAP parameter of the resource block, reached through the "^." path. SIMULATE
 * is a boolean whose dependency reads the FD_SIMULATE record's DIAGNOSTIC_SIMULATE_VALUE. It is
 * the only member here marked DAWritable, with both session freezing before a write and the
 * initial flag turned off.
 */
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.DataObjects
{
    /// <summary>
    /// Declares no methods, so the attributes on its fields are what configure these parameters.
    /// </summary>
    public class FDConditionOnlineContainer : FDConditionOfflineContainer
    {
        // State of the FAIL Condition
        [VirtualDeviceParameter]
        [NoConstraints]
        [ConstantEnumerationDefault(0)]
        [Dependency(typeof(FDStatusFailDependency), "Condition", "^.FFResourceBlockParameters.FD_FAIL_ACTIVE", "^.FFResourceBlockParameters.FD_FAIL_MAP")]
        public GenericNonExtendableEnumerationDataObject<FDConditionStatusEnum> FAIL_STATUS;

        // State of the OUT OF SERVICE Condition
        [VirtualDeviceParameter]
        [NoConstraints]
        [ConstantEnumerationDefault(0)]
        [Dependency(typeof(FDStatusOosDependency), "Condition", "^.FFResourceBlockParameters.FD_OFFSPEC_ACTIVE", "^.FFResourceBlockParameters.FD_OFFSPEC_MAP")]
        public GenericNonExtendableEnumerationDataObject<FDConditionStatusEnum> OOS_STATUS;

        // State of the MAINTENANCE REQUIRED Condition
        [VirtualDeviceParameter]
        [NoConstraints]
        [ConstantEnumerationDefault(0)]
        [Dependency(typeof(FDStatusMRDependency), "Condition", "^.FFResourceBlockParameters.FD_MAINT_ACTIVE", "^.FFResourceBlockParameters.FD_MAINT_MAP")]
        public GenericNonExtendableEnumerationDataObject<FDConditionStatusEnum> MAINT_STATUS;

        // State of the CHECK FUNCTION Condition
        [VirtualDeviceParameter]
        [NoConstraints]
        [ConstantEnumerationDefault(0)]
        [Dependency(typeof(FDStatusCheckDependency), "Condition", "^.FFResourceBlockParameters.FD_CHECK_ACTIVE", "^.FFResourceBlockParameters.FD_CHECK_MAP")]
        public GenericNonExtendableEnumerationDataObject<FDConditionStatusEnum> CHECK_STATUS;

        // Simulation of a diagnostic condition
        [VirtualDeviceParameter]
        [NoConstraints]
        [DAWritable(FreezeSessionBeforeWrite = false, Initial = false)]
        [Dependency(typeof(FDSimulateDependency), "Condition", "^.FFResourceBlockParameters.FD_SIMULATE.DIAGNOSTIC_SIMULATE_VALUE")]
        public BooleanDataObject SIMULATE;
    }
}
