/*
 * Groups the parameters of one measured value that has only upper limits, and exposes them through
 * IConfigurationLimits so that generic limit code can read this value's maximum, alarm and warning
 * high limits, hysteresis, warning offset and high-side on/off flags. The low-side members of the
 * interface return null. The warning high limit and the hysteresis are tied together through
 * attribute dependencies, so a change to one moves a bound of the other.
 */
using System.ComponentModel;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_JITTER_LEVEL;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    /// <summary>
    ///   contains all parameters related to H1 JITTER LEVEL measured data type
    /// </summary>
    [SessionOnlyContainer]
    public class Commissioning_H1_JITTER_LEVEL_Container : DataObjectContainerBase, IConfigurationLimits
    {
        #region DataObjects

        #region IConfigurationLimits implementation

        /// <summary>
        /// This member, like every low-side member of the interface, returns null rather than a
        /// data object, so any caller reading limits through the interface must expect null on the
        /// low side.
        /// </summary>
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
        /// Both high-side flags come from the one AlarmHighConfig object: ALARM_ON_OFF here, and
        /// WARNING_ON_OFF for WarningHighConfig below.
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

        #region measured value parameters

        [ProcessClassAttributes]
        public ActualMaximum ActualMaximum;

        // measured data configuration limits - A
        [ProcessClassAttributes]
        public AlarmHighConfigOnline AlarmHighConfig;

        [ProcessClassAttributes]
        public AlarmHighLimit AlarmHighLimit;

        // measured data configuration limits - W
        [ProcessClassAttributes]
        [AttributeDependency("Min", typeof(AdmMaxCalcDependency), "WarningHighLimit.AbsMin", "Hysteresis")]
        [RevertToDefault]
        [Constraint(typeof(MinMaxConstraint))]
        public WarningHighLimit WarningHighLimit;

        /// <summary>
        /// Its Max is computed by HysteresisHighWarningRule from WarningHighLimit and its own
        /// AbsMax, while the Min of WarningHighLimit is computed by AdmMaxCalcDependency from that
        /// limit's AbsMin and this Hysteresis, so each bound depends on the other field; both
        /// fields also carry MinMaxConstraint and RevertToDefault.
        /// </summary>
        [ProcessClassAttributes]
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), "WarningHighLimit", "Hysteresis.AbsMax")]
        [RevertToDefault]
        [Constraint(typeof (MinMaxConstraint))]
        public Hysteresis Hysteresis;

        /// <summary>
        /// This is a plain double held at volts with a default of 1 and no constraints, unlike the
        /// other fields, which use their own parameter classes.
        /// </summary>
        [ConstantUnit(UnitEnum.Volt)]
        [NoConstraints]
        [ConstantDoubleDefault(1)]
        public DoubleDataObject WarningLimitOffset;

        #endregion

        #endregion
    }
}
