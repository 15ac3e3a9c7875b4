/*
 * Models supervision of the secondary power-supply voltage as data objects tied to device
 * parameters. The base class holds the low and high warning limits and their hysteresis. Each is
 * read from a 16-bit device value, scaled, and given a bound derived from the other two through
 * attribute rules, so the three constrain one another. The offline subclass adds alarm
 * configuration and alarm limits. Every field is marked not applicable on standalone boards,
 * judged from the board type.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System.U_PWR_SEC;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    public abstract class DmaSystem_U_PWR_SEC : DataObjectContainerBase
    {
        /// <summary>
        /// Filter indices 0 and 1 fix the conversion order: the raw 16-bit value becomes a double
        /// first, then DoubleScaler with 0.1 and 1 is applied. WarningMinLimitMaxRule derives its
        /// Max attribute from WarningHighLimit and Hysteresis. A write requests a hardware refresh.
        /// </summary>
        [DeviceParameterWritable("C_U_PWR_SEC_MIN")]
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), "WarningHighLimit", "Hysteresis")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// Mirrors the low limit: its Min attribute comes from WarningLowLimit and Hysteresis, so
        /// the two limits bound each other through the hysteresis.
        /// </summary>
        [DeviceParameterWritable("C_U_PWR_SEC_MAX")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), "WarningLowLimit", "Hysteresis")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        [Persistent, ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public WarningHighLimit WarningHighLimit;

        /// <summary>
        /// Only its Max is derived, from both warning limits and its own AbsMax. Its lower bound
        /// comes from the constraint alone.
        /// </summary>
        [DeviceParameterWritable("C_U_PWR_SEC_HYS")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        [Persistent, ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Protected, so only derived classes such as the offline container can construct it.
        /// </summary>
        protected DmaSystem_U_PWR_SEC() : base() { }
    }

    public class DmaSystemOffline_U_PWR_SEC : DmaSystem_U_PWR_SEC
    {
        /// <summary>
        /// The alarm configurations are written to their own device parameters, but unlike the
        /// warning fields they have no scaling filters and are not persistent.
        /// </summary>
        [DeviceParameterWritable("AC_U_PWR_SEC_LOW")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        public AlarmLowConfigOffline AlarmLowConfig;

        [DeviceParameterWritable("AC_U_PWR_SEC_HIGH")]
        [ProcessClassAttributes]
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        [ApplicablePropagationInhibited]
        public AlarmHighConfigOffline AlarmHighConfig;

        /// <summary>
        /// The alarm limits have no device parameter attribute here, so this class does not map
        /// them to a device parameter.
        /// </summary>
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        public AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// The high alarm limit depends, through SupplyVoltageHighSpecificationRule, on
        /// C_BOARD_TYPE, C_BOARD_RED, and module types A and B of segments 0 to 3.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        [ProcessClassAttributes]
        [NonExistingArgumentTolerantDependency(typeof(SupplyVoltageHighSpecificationRule), "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED", 
                        "$.Segment[0].Module.C_H1_MODULE_TYPE_A", "$.Segment[0].Module.C_H1_MODULE_TYPE_B",
                        "$.Segment[1].Module.C_H1_MODULE_TYPE_A", "$.Segment[1].Module.C_H1_MODULE_TYPE_B",
                        "$.Segment[2].Module.C_H1_MODULE_TYPE_A", "$.Segment[2].Module.C_H1_MODULE_TYPE_B",
                        "$.Segment[3].Module.C_H1_MODULE_TYPE_A", "$.Segment[3].Module.C_H1_MODULE_TYPE_B")]
        public AlarmHighLimit AlarmHighLimit;
    }
}
