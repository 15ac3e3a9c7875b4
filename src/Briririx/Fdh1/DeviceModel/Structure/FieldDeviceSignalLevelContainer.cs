using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Node.SIGNAL_LEVEL;
using Briririx.DataTypes;

namespace Briririx.Fdh1.DeviceModel.Structure
{    
    /// <summary>
    /// Container for the signal level of a field device.
    /// </summary>
    public class FieldDeviceSignalLevelContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Common hysteresis for all limits, this may become a node limit.
        /// </summary>
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Combobox)]
        [ProcessClassAttributes]
        [DAWritable(Initial = false)]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Warning low limit enabled.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        public BooleanDataObject WarningLowEnabled;

        /// <summary>
        /// Warning high limit enabled.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public BooleanDataObject WarningHighEnabled;

        /// <summary>
        /// Out of spec low limit enabled.
        /// </summary>
        [DAWritable]
        [ConstantBooleanDefault(true)]
        [NoConstraints]
        public BooleanDataObject AlarmLowEnabled;

        /// <summary>
        /// Out of spec high limit enabled.
        /// </summary>
        [DAWritable]
        [ConstantBooleanDefault(true)]
        [NoConstraints]
        public BooleanDataObject AlarmHighEnabled;

        /// <summary>
        /// Out of spec low limit.
        /// </summary>
        [ProcessClassAttributes]
        public AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// Out of spec high limit.
        /// </summary>
        [ProcessClassAttributes]
        public AlarmHighLimit AlarmHighLimit;

        /// <summary>
        /// Warning low limit.
        /// </summary>
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), "WarningHighLimit", "Hysteresis")]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Combobox)]
        [ProcessClassAttributes]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// Warning high limit.
        /// </summary>
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.Combobox)]
        [ProcessClassAttributes]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), "WarningLowLimit", "Hysteresis")]
        public WarningHighLimit WarningHighLimit;
    }
}
