/*
 * Session-only container for the commissioning parameters of a noise level measurement, which
 * covers only the high side. It holds the actual maximum, the high alarm configuration and limit,
 * the high warning limit, the hysteresis and a constant offset. The same values are published
 * through IConfigurationLimits, and every low-side slot and the actual minimum return null. The
 * high warning limit and the hysteresis take their bounds from attribute-declared rules, so they
 * depend on each other.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	/// <summary>	
	/// Contains the Commissioning parameters for H15 NOISE LEVEL. Used in the Navigation Area. 
	/// </summary>
	[SessionOnlyContainer]
	public class Commissioning_H1_NOISE_LEVEL_Container:
		DataObjectContainerBase, IConfigurationLimits
	{
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL.ActualMaximum ActualMaximum;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL.AlarmHighConfigOnline AlarmHighConfig;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL.AlarmHighLimit AlarmHighLimit;
		/// <summary>
		/// The lower bound of this limit comes from its own absolute minimum and from Hysteresis,
		/// not from a low warning limit, because this container has none.
		/// </summary>
		[AttributeDependency("Min", typeof(AdmMaxCalcDependency), new string[]{"WarningHighLimit.AbsMin", "Hysteresis"})]
		[Constraint(typeof(MinMaxConstraint))]
		[ProcessClassAttributes]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL.WarningHighLimit WarningHighLimit;

		/// <summary>
		/// The hysteresis upper bound depends only on the high warning limit and its own absolute
		/// maximum.
		/// </summary>
		[Constraint(typeof(MinMaxConstraint))]
		[ProcessClassAttributes]
		[RevertToDefault]
		[AttributeDependency("Max", typeof(HysteresisHighWarningRule),new string[]{"WarningHighLimit", "Hysteresis.AbsMax"})]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL.Hysteresis Hysteresis;
		
		/// <summary>
		/// Fixed 40 percent default, unconstrained, returned as-is through the interface.
		/// </summary>
		[NoConstraints]
		[ConstantDoubleDefault(40)]
		[ConstantUnit(UnitEnum.Percent)]
		public DoubleDataObject WarningLimitOffset;

        #region -IConfigurationLimits explicit Implementation-
        /// <summary>
        /// No actual minimum exists here, so this slot returns null.
        /// </summary>
        DoubleDataObject IConfigurationLimits.ActualMinimum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }

        DoubleDataObject IConfigurationLimits.ActualMaximum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return ActualMaximum; }
        }

        DoubleDataObject IConfigurationLimits.AlarmLowLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }
        DoubleDataObject IConfigurationLimits.AlarmHighLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmHighLimit; }
        }

        DoubleDataObject IConfigurationLimits.WarningLowLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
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

        BooleanDataObject IConfigurationLimits.AlarmLowConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }

        /// <summary>
        /// Both the alarm and the warning enable come from the same AlarmHighConfig record, read
        /// from its ALARM_ON_OFF and WARNING_ON_OFF members.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmHighConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmHighConfig.ALARM_ON_OFF; }
        }

        /// <summary>
        /// A low warning enable has no source here, so null is returned.
        /// </summary>
        BooleanDataObject IConfigurationLimits.WarningLowConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }

        BooleanDataObject IConfigurationLimits.WarningHighConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmHighConfig.WARNING_ON_OFF; }
        }
        # endregion
	}
}
