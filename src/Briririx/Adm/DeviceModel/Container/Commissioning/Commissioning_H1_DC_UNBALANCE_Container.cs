/*
 * Describes the H1 DC unbalance commissioning parameters as typed data-object fields whose
 * attributes declare a board dependency, bound rules, constraints and defaults. The warning high
 * limit, warning low limit and hysteresis each name the others in their dependency rules, so a
 * change to one can shift the allowed bounds of the other two. The explicit IConfigurationLimits
 * members map the fields onto one shared interface. Limits come back as DoubleDataObject, and
 * on/off switches as BooleanDataObject members read from inside the two alarm config records.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	/// <summary>	
	/// Contains the Commissioning parameters for H1 DC UNBALANCE. Used in the Navigation Area 
	/// </summary>
	[SessionOnlyContainer]
	public class Commissioning_H1_DC_UNBALANCE_Container:DataObjectContainerBase,IConfigurationLimits
	{
		/// <summary>
		/// The minimum reading is hidden on Dart boards only.
		/// </summary>
		[DependencyAttribute(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.D_BOARD_TYPE")]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.ActualMinimum ActualMinimum;
		/// <summary>
		/// Unlike ActualMinimum, the maximum reading declares no board dependency attribute.
		/// </summary>
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.ActualMaximum ActualMaximum;
		/// <summary>
		/// Both config records are dereferenced by the interface switch getters below, so they must
		/// be populated before any of those getters is read.
		/// </summary>
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmHighConfigOnline AlarmHighConfig;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmLowConfigOnline AlarmLowConfig;
		/// <summary>
		/// The alarm limits declare no dependency, constraint or revert-to-default attribute,
		/// unlike the warning limits below.
		/// </summary>
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmHighLimit AlarmHighLimit;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.AlarmLowLimit AlarmLowLimit;
		/// <summary>
		/// The warning limit pair and the hysteresis use the same rule set as voltage and current.
		/// </summary>
		[ProcessClassAttributes]
		[AttributeDependency("Min", typeof(WarningMaxLimitMinRule), new string[]{"WarningLowLimit", "Hysteresis"})]
		[Constraint(typeof(MinMaxConstraint))]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.WarningHighLimit WarningHighLimit;
		
		/// <summary>
		/// The Max of this field names WarningHighLimit, while the Min of WarningHighLimit names
		/// this field, so the two bounds depend on each other together with Hysteresis.
		/// </summary>
		[ProcessClassAttributes]
		[AttributeDependency("Max", typeof(WarningMinLimitMaxRule), new string[]{ "WarningHighLimit", "Hysteresis"})]
		[Constraint(typeof(MinMaxConstraint))]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.WarningLowLimit WarningLowLimit;
        /// <summary>
        /// The Max rule reads both warning limits and this field's own AbsMax member, so editing
        /// either warning limit can change how large the hysteresis may be.
        /// </summary>
        [ProcessClassAttributes]
		[AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), new string[]{ "WarningLowLimit","WarningHighLimit","Hysteresis.AbsMax"})]
		[Constraint(typeof(MinMaxConstraint))]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE.Hysteresis Hysteresis;
		
		/// <summary>
		/// A fixed offset of 40 with the unit V, with no constraints.
		/// </summary>
		[NoConstraints]
		[ConstantDoubleDefault(40)]
		[ConstantUnit(UnitEnum.Volt)]
		public DoubleDataObject WarningLimitOffset;
		
		#region -IConfigurationLimits explicit Implementation-
        /// <summary>
        /// With explicit implementation, these members are reachable only through an
        /// IConfigurationLimits reference, which returns the typed template fields as
        /// DoubleDataObject.
        /// </summary>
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
        /// All four switches are present; alarm and warning each come from the low and high config
        /// records.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmLowConfig
        {
            // Returns the ALARM_ON_OFF member rather than the record itself, so a null
            // AlarmLowConfig field throws NullReferenceException here.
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
            // Reads WARNING_ON_OFF from the same record that supplies the alarm-low switch, so the
            // low alarm and low warning switches share one record.
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmLowConfig.WARNING_ON_OFF; }
        }

        BooleanDataObject IConfigurationLimits.WarningHighConfig
        {
            // Mirrors the low side by taking WARNING_ON_OFF from AlarmHighConfig, the record that
            // also supplies the alarm-high switch.
            [System.Diagnostics.DebuggerStepThrough]
            get { return AlarmHighConfig.WARNING_ON_OFF; }
        }
        # endregion
	}
}
