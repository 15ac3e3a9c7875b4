/*
 * Groups the commissioning parameters for a current measurement into a session-only container: the
 * actual range, the high and low alarm configuration records, the warning limits, the hysteresis
 * and a constant offset. These are also exposed through IConfigurationLimits. Attribute-declared
 * rules tie the two warning limits and the hysteresis together, so editing one re-derives the
 * bounds of the others. The explicit interface members map each generic slot either to a field
 * here or to null where this container has no such value, so interface callers must expect null.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	/// <summary>	
	/// Contains the Commissioning parameters for H8 MAINS CURRENT. Used in the Navigation Area. 
	/// </summary>
	[SessionOnlyContainer]
	public class Commissioning_H1_I_Container : DataObjectContainerBase, IConfigurationLimits
	{
		/// <summary>
		/// The board type value drives the applicability of the actual minimum through the named
		/// rule class; ActualMaximum has no such dependency.
		/// </summary>
		[DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard),"$.Board.D_BOARD_TYPE")]
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I.ActualMinimum ActualMinimum;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I.ActualMaximum ActualMaximum;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I.AlarmHighConfigOnline AlarmHighConfig;
		[ProcessClassAttributes]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I.AlarmLowConfigOnline  AlarmLowConfig;
		/// <summary>
		/// The rule computes the high warning limit's lower bound ("Min") from WarningLowLimit and
		/// Hysteresis, and MinMaxConstraint keeps the value inside that bound.
		/// </summary>
		[AttributeDependency("Min", typeof(WarningMaxLimitMinRule), new string[]{"WarningLowLimit", "Hysteresis"})]
		[Constraint(typeof(MinMaxConstraint))]
		[ProcessClassAttributes]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I.WarningHighLimit WarningHighLimit;

		/// <summary>
		/// Mirror of the rule above: the rule derives the low warning limit's "Max" from
		/// WarningHighLimit and Hysteresis. The three fields therefore depend on each other, and
		/// changing any one can move the bounds of the other two.
		/// </summary>
		[AttributeDependency("Max", typeof(WarningMinLimitMaxRule), new string[]{"WarningHighLimit","Hysteresis"})]
		[ProcessClassAttributes]
		[Constraint(typeof(MinMaxConstraint))]
		[RevertToDefault]
		public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I.WarningLowLimit WarningLowLimit;
		/// <summary>
		/// The hysteresis upper bound takes both warning limits plus its own absolute maximum as
		/// rule inputs.
		/// </summary>
		[AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), new string[]{"WarningLowLimit","WarningHighLimit","Hysteresis.AbsMax"})]
        [ProcessClassAttributes]
        [Constraint(typeof(MinMaxConstraint))]
        [RevertToDefault]
        public global::Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I.Hysteresis Hysteresis;
		
		/// <summary>
		/// Plain double with a fixed 40 A default and no constraints; unlike the fields above, it
		/// carries no parameter template type.
		/// </summary>
		[NoConstraints]
		[ConstantDoubleDefault(40)]
		[ConstantUnit(UnitEnum.Ampere)]		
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

        /// <summary>
        /// This container declares no alarm limit fields, so both alarm limit slots and both alarm
        /// on/off slots return null.
        /// </summary>
        DoubleDataObject IConfigurationLimits.AlarmLowLimit
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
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

        BooleanDataObject IConfigurationLimits.AlarmHighConfig
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return null; }
        }

        /// <summary>
        /// Warning enables come from the WARNING_ON_OFF member of each alarm configuration record:
        /// the low side reads AlarmLowConfig and the high side reads AlarmHighConfig.
        /// </summary>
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
