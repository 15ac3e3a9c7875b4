/*
 * Session-only container for the commissioning parameters of a voltage measurement, covering both
 * the high and the low side. It holds the actual range, the two alarm configurations and limits,
 * the two warning limits, the hysteresis and a constant offset. Every IConfigurationLimits slot
 * maps to a field here, so none of them returns null. The warning limits and the hysteresis derive
 * each other's bounds through attribute-declared rules.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	/// <summary>	
	/// Contains the Commissioning parameters for H1 MAINS VOLTAGE. 
	/// Used in the Navigation Area.
	/// </summary>
	[SessionOnlyContainer]
	public class Commissioning_H1_U_Container : DataObjectContainerBase, IConfigurationLimits
	{
		/// <summary>
		/// The board type value controls applicability through a rule class that differs from the
		/// one used on the current container's actual minimum.
		/// </summary>
		[DependencyAttribute(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.D_BOARD_TYPE")]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.ActualMinimum ActualMinimum;
		/// <summary>
		/// The actual maximum and both alarm limits are marked NoConstraints, so no min/max check
		/// applies to them.
		/// </summary>
		[NoConstraints]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.ActualMaximum ActualMaximum;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.AlarmHighConfigOnline AlarmHighConfig;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.AlarmLowConfigOnline AlarmLowConfig;
		[NoConstraints]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.AlarmHighLimit AlarmHighLimit;
		[NoConstraints]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.AlarmLowLimit AlarmLowLimit;

		/// <summary>
		/// The high warning limit's lower bound is derived from WarningLowLimit and Hysteresis.
		/// </summary>
		[RevertToDefault]
		[AttributeDependency("Min", typeof(WarningMaxLimitMinRule), new string[]{"WarningLowLimit", "Hysteresis"})]
		[Constraint(typeof(MinMaxConstraint))]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.WarningHighLimit WarningHighLimit;

		/// <summary>
		/// The low warning limit's upper bound is derived from WarningHighLimit and Hysteresis.
		/// Together with the rule above, this makes the two limits depend on each other.
		/// </summary>
		[RevertToDefault]
		[AttributeDependency("Max", typeof(WarningMinLimitMaxRule), new string[]{ "WarningHighLimit", "Hysteresis"})]
		[Constraint(typeof(MinMaxConstraint))]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.WarningLowLimit WarningLowLimit;
		/// <summary>
		/// The hysteresis upper bound comes from both warning limits and its own absolute maximum.
		/// </summary>
		[Constraint(typeof(MinMaxConstraint))]
		[RevertToDefault]
		[AttributeDependency("Max", typeof(HysteresisLowHighWarningRule),new string[]{"WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax"})]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U.Hysteresis Hysteresis;
		
		/// <summary>
		/// Fixed 1.6 V default, unconstrained.
		/// </summary>
		[NoConstraints]
		[ConstantUnit(UnitEnum.Volt)]
		[ConstantDoubleDefault(1.6)]
		public DoubleDataObject WarningLimitOffset;
		
	    #region -IConfigurationLimits explicit Implementation-
        DoubleDataObject IConfigurationLimits.ActualMinimum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return ActualMinimum; }
        }

        DoubleDataObject IConfigurationLimits.ActualMaximum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return ActualMaximum; }
        }

        DoubleDataObject IConfigurationLimits.AlarmLowLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmLowLimit; }
        }

        DoubleDataObject IConfigurationLimits.AlarmHighLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmHighLimit; }
        }

        DoubleDataObject IConfigurationLimits.WarningLowLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return WarningLowLimit; }
        }

        DoubleDataObject IConfigurationLimits.WarningHighLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return WarningHighLimit; }
        }

        DoubleDataObject IConfigurationLimits.Hysteresis
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return Hysteresis; }
        }

        DoubleDataObject IConfigurationLimits.WarningLimitOffset
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return WarningLimitOffset; }
        }

        /// <summary>
        /// Each alarm configuration record supplies two slots: ALARM_ON_OFF feeds the alarm enable
        /// and WARNING_ON_OFF feeds the warning enable for its side.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmLowConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmLowConfig.ALARM_ON_OFF; }
        }

        BooleanDataObject IConfigurationLimits.AlarmHighConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmHighConfig.ALARM_ON_OFF; }
        }

        BooleanDataObject IConfigurationLimits.WarningLowConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmLowConfig.WARNING_ON_OFF; }
        }

        BooleanDataObject IConfigurationLimits.WarningHighConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmHighConfig.WARNING_ON_OFF; }
        }
        # endregion
	}
}
