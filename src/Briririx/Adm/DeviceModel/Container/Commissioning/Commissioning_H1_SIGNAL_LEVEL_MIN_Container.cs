/*
 * Session-only container for the commissioning parameters of a minimum signal level, which covers
 * only the low side. It holds the actual minimum, the low alarm configuration and limit, the low
 * warning limit, the hysteresis and a constant offset. The values are published through
 * IConfigurationLimits, and the actual maximum and every high-side slot return null. Unlike the
 * other containers, no rule links the warning limit and hysteresis bounds to each other.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	/// <summary>	
	/// Contains the Commissioning parameters for H11 SIGNAL LEVEL MIN. Used in the Navigation Area. 
	/// </summary>
	[SessionOnlyContainer]
	public class Commissioning_H1_SIGNAL_LEVEL_MIN_Container: 
		DataObjectContainerBase, IConfigurationLimits
	{
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.ActualMinimum ActualMinimum;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.AlarmLowConfigOnline AlarmLowConfig;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit AlarmLowLimit;
		/// <summary>
		/// Only MinMaxConstraint bounds this limit; no AttributeDependency exists, so changes to
		/// Hysteresis leave its range unchanged.
		/// </summary>
		[ProcessClassAttributes]
		[Constraint(typeof(MinMaxConstraint))]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.WarningLowLimit WarningLowLimit;
		/// <summary>
		/// Hysteresis is also bounded only by its own min/max constraint.
		/// </summary>
		[ProcessClassAttributes]
		[Constraint(typeof(MinMaxConstraint))]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.Hysteresis Hysteresis;
		
		/// <summary>
		/// Fixed 100 percent default with no constraints.
		/// </summary>
		[NoConstraints]
		[ConstantDoubleDefault(100)]
		[ConstantUnit(UnitEnum.Percent)]
		public DoubleDataObject WarningLimitOffset;

        #region -IConfigurationLimits explicit Implementation-

        DoubleDataObject IConfigurationLimits.ActualMinimum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return ActualMinimum; }
        }

        /// <summary>
        /// No actual maximum exists here, so this slot returns null.
        /// </summary>
        DoubleDataObject IConfigurationLimits.ActualMaximum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }

        DoubleDataObject IConfigurationLimits.AlarmLowLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmLowLimit; }
        }

        DoubleDataObject IConfigurationLimits.AlarmHighLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }

        DoubleDataObject IConfigurationLimits.WarningLowLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return WarningLowLimit; }
        }

        DoubleDataObject IConfigurationLimits.WarningHighLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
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
        /// The alarm enable and the warning enable both come from the single AlarmLowConfig record,
        /// through ALARM_ON_OFF and WARNING_ON_OFF respectively.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmLowConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmLowConfig.ALARM_ON_OFF; }
        }

        BooleanDataObject IConfigurationLimits.AlarmHighConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }

        BooleanDataObject IConfigurationLimits.WarningLowConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmLowConfig.WARNING_ON_OFF; }
        }

        /// <summary>
        /// No high-side record exists, so the high warning enable is null.
        /// </summary>
        BooleanDataObject IConfigurationLimits.WarningHighConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }
        # endregion
    }
}
