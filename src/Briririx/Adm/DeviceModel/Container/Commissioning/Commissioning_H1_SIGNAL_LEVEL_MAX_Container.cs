/*
 * Session-only container for the commissioning limits of the maximum H1 signal level, exposed
 * through IConfigurationLimits. Only the high side exists, so every low-side member of the
 * interface returns null, and callers must read null as not applicable. The warning high limit and
 * the hysteresis bound each other through attribute dependencies. Both alarm switch getters read
 * from the single AlarmHighConfig record.
 */
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment;
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    [SessionOnlyContainer]
    public class Commissioning_H1_SIGNAL_LEVEL_MAX_Container : DataObjectContainerBase, IConfigurationLimits
    {
        [ProcessClassAttributes]
        public H1_SIGNAL_LEVEL_MAX.ActualMaximum ActualMaximum;

        [ProcessClassAttributes]
        public H1_SIGNAL_LEVEL_MAX.AlarmHighConfigOnline AlarmHighConfig;

        [ProcessClassAttributes]
        public H1_SIGNAL_LEVEL_MAX.AlarmHighLimit AlarmHighLimit;

        /// <summary>
        /// The Min attribute of the warning limit is recalculated by AdmMaxCalcDependency from the
        /// limit's own absolute minimum and the current Hysteresis. MinMaxConstraint then checks
        /// the value against that range.
        /// </summary>
        [ProcessClassAttributes]
        [Constraint(typeof(MinMaxConstraint))]
        [AttributeDependency("Min", typeof(AdmMaxCalcDependency), "WarningHighLimit.AbsMin", "Hysteresis")]
        [RevertToDefault]
        public H1_SIGNAL_LEVEL_MAX.WarningHighLimit WarningHighLimit;

        /// <summary>
        /// This mirrors the dependency above: the hysteresis Max is derived by
        /// HysteresisHighWarningRule from WarningHighLimit and the hysteresis absolute maximum.
        /// Changing either value can therefore move the other's allowed range.
        /// </summary>
        [ProcessClassAttributes]
        [Constraint(typeof(MinMaxConstraint))]
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), "WarningHighLimit", "Hysteresis.AbsMax")]
        [RevertToDefault]
        public H1_SIGNAL_LEVEL_MAX.Hysteresis Hysteresis;

        /// <summary>
        /// A fixed percent value defaulting to 100.0 with no constraints; unlike the fields above,
        /// it carries no signal-level annotation.
        /// </summary>
        [NoConstraints]
        [ConstantUnit(UnitEnum.Percent)]
        [ConstantDoubleDefault(100.0)]
        public DoubleDataObject WarningLimitOffset;

        #region IConfigurationLimits Members
        DoubleDataObject IConfigurationLimits.ActualMinimum
        {
            get { return null; }
        }

        DoubleDataObject IConfigurationLimits.ActualMaximum
        {
            get { return ActualMaximum; }
        }

        DoubleDataObject IConfigurationLimits.AlarmLowLimit
        {
            get { return null; }
        }

        DoubleDataObject IConfigurationLimits.AlarmHighLimit
        {
            get { return AlarmHighLimit; }
        }

        DoubleDataObject IConfigurationLimits.WarningLowLimit
        {
            get { return null; }
        }

        DoubleDataObject IConfigurationLimits.WarningHighLimit
        {
            get { return WarningHighLimit; }
        }

        DoubleDataObject IConfigurationLimits.Hysteresis
        {
            get { return Hysteresis; }
        }

        DoubleDataObject IConfigurationLimits.WarningLimitOffset
        {
            get { return WarningLimitOffset; }
        }

        BooleanDataObject IConfigurationLimits.AlarmLowConfig
        {
            get { return null; }
        }

        /// <summary>
        /// Both switch getters dereference AlarmHighConfig, so that field must be populated before
        /// either is read. The alarm and warning switches are two members of the same record.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmHighConfig
        {
            get { return AlarmHighConfig.ALARM_ON_OFF; }
        }

        BooleanDataObject IConfigurationLimits.WarningLowConfig
        {
            get { return null; }
        }

        BooleanDataObject IConfigurationLimits.WarningHighConfig
        {
            get { return AlarmHighConfig.WARNING_ON_OFF; }
        }
        #endregion        
    }
}
