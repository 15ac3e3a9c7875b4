namespace Briririx.Adm.DeviceModel.Container.Commissioning {
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Data;
    using PrireLin.Services;
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using static Briririx.Adm.DeviceModel.ParameterTemplates.Node.SIGNAL_LEVEL;
    using static Briririx.Adm.DeviceModel.ParameterTemplates.Node.COUPLER;
    using PrireLin.Services.Units;
    
    
    /// <summary>
    ///A container with one instance and parameters to configure or parameterize a node in its Commissioning.
    ///
    ///<para>Derives from:</para>
    ///Briririx.Adm.DeviceModel.Container.Commissioning.CommissioningNodeBaseContainer
    /// </summary>
    [SessionOnlyContainer()]
    public class CommissioningNodeContainer : CommissioningNodeBaseContainer, IConfigurationLimits {
        
        
        /// <summary>
        ///A string with special rules on constraints and dependencies.
        /// Used for Node Tag selection.
        /// 
        ///
        ///<para>Derives from:</para>
        ///PrireLin.Frameworks.DataObjects.StringDataObject
        ///
        ///</summary>
        [NoConstraints()]
        [ Dependency(typeof(NodeTagSelectionRule), @"^.NodeTagSelection", @"DeviceTag", @"DeviceId", @"DeviceType")]
        public StringDataObject VisibleNodeTag;
        
        
        /// <summary>
        ///A double dataobject adjusted to the signal level entity.
        /// It defines the actual signal level measuring range at its lower border.
        /// </summary>
        [ProcessClassAttributes()]
        public ActualMinimum ActualMinimum;
        
        /// <summary>
        ///A double dataobject adjusted to the signal level entity.
        /// It defines the actual signal level measuring range at its upper border.
        /// </summary>
        [ProcessClassAttributes()]
        public ActualMaximum ActualMaximum;
        
        /// <summary>
        ///A bool dataobject that turns alarming online for the high alarm limit.
        /// </summary>
        [ProcessClassAttributes()]
        public AlarmHighConfigOnline AlarmHighConfig;
        
        /// <summary>
        ///A bool dataobject that turns alarming online for the low alarm limit.
        /// </summary>
        [ProcessClassAttributes()]
        public AlarmLowConfigOnline AlarmLowConfig;
        
        /// <summary>
        ///A double dataobject adjusted to the signal level entity.
        /// It represents the upper level, over which the node's signal is declared to be in highly alarming state, 
        /// if this alarming has been switched on at the hardware (via switch or integrated web server) and 
        /// if it is switched on via AlarmHighConfig.
        /// </summary>
        [ProcessClassAttributes()]
        public AlarmHighLimit AlarmHighLimit;
        
        /// <summary>
        ///A double dataobject adjusted to the signal level entity.
        /// It represents the lower level, under which the node's signal is declared to be in lowly alarming state, 
        /// if this alarming has been switched on at the hardware (via switch or integrated web server) and 
        /// if it is switched on via AlarmLowConfig.
        /// </summary>
        [ProcessClassAttributes()]
        public AlarmLowLimit AlarmLowLimit;
        
        /// <summary>
        ///A double dataobject adjusted to the signal level entity.
        /// It represents the level, over which the node's signal is declared to be in highly warning state, 
        /// if this alarming is switched on via AlarmHighConfig.
        /// 
        ///</summary>
        [ ProcessClassAttributes()]
        [RevertToDefault()]
        [ AttributeDependency("Min", typeof(WarningMaxLimitMinRule), @"WarningLowLimit", @"Hysteresis")]
        [ Constraint(typeof(MinMaxConstraint))]
        public WarningHighLimit WarningHighLimit;
        
        /// <summary>
        ///A double dataobject adjusted to the signal level entity.
        /// It represents the level, under which the node's signal is declared to be in lowly warning state, 
        /// if this alarming is switched on via AlarmLowConfig.
        /// WarningLowLimit needs to be >= (AlarmLowLimit - WarningLimitOffset).
        /// </summary>
        [ ProcessClassAttributes()]
        [ Constraint(typeof(MinMaxConstraint))]
        [ RevertToDefault()]
        [ AttributeDependency("Max", typeof(WarningMinLimitMaxRule), @"WarningHighLimit", @"Hysteresis")]
        public WarningLowLimit WarningLowLimit;
        
        /// <summary>
        ///A double dataobject adjusted to the signal level entity.
        /// It defines the hysteresis for the level limits defied by the parameters 
        /// WarningHighLimit, WarningLowLimit, AlarmHighLimit and AlarmLowLimit.
        /// </summary>
        [ ProcessClassAttributes()]
        [ RevertToDefault()]
        [ AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), @"WarningLowLimit", @"WarningHighLimit", @"Hysteresis.AbsMax")]
        [ Constraint(typeof(MinMaxConstraint))]
        public Hysteresis Hysteresis;
        
        /// <summary>
        ///A double dataobject that defines the offset for the WarningLowLimit: 
        /// WarningLowLimit needs to be >= AlarmLowLimit - WarningLimitOffset.
        /// </summary>
        [ NoConstraints()]
        [ ConstantDoubleDefault(100)]
        [ ConstantUnit((UnitEnum)4)]
        public DoubleDataObject WarningLimitOffset;
        
        /// <summary>
        ///A parameter for internal use only that allows to display the alarm limit settings for couplers.
        /// </summary>
        [ProcessClassAttributes()]
        [ApplicableAndDeviceAccessIfArgumentsAreApplicable("$.DeviceIdentification.SupportsNodeCouplerAlarms")]
        public AlarmConfigLabeledOnline CouplerAlarmConfig;
        
        /// <summary>
        /// The constructor adds nothing to the base; every parameter is declared as a public field
        /// carrying attributes.
        /// </summary>
        public CommissioningNodeContainer() {
        }
        
        #region IConfigurationLimits Members
        
        /// <summary>
        /// Explicit interface members return the typed fields as their DoubleDataObject base.
        /// Generic limit rules can then work on any IConfigurationLimits without knowing the
        /// signal-level types.
        /// </summary>
        DoubleDataObject IConfigurationLimits.ActualMinimum {
            get {
                return this.ActualMinimum;
            }
        }
        
        /// <summary>
        /// Upper border of the measuring range, exposed as a DoubleDataObject for generic limit
        /// checks.
        /// </summary>
        DoubleDataObject IConfigurationLimits.ActualMaximum {
            get {
                return this.ActualMaximum;
            }
        }
        
        /// <summary>
        /// Low alarm limit, exposed without its specific type. Whether it takes effect also depends
        /// on AlarmLowConfig.
        /// </summary>
        DoubleDataObject IConfigurationLimits.AlarmLowLimit {
            get {
                return this.AlarmLowLimit;
            }
        }
        
        /// <summary>
        /// High alarm limit, exposed without its specific type. Whether it takes effect also
        /// depends on AlarmHighConfig.
        /// </summary>
        DoubleDataObject IConfigurationLimits.AlarmHighLimit {
            get {
                return this.AlarmHighLimit;
            }
        }
        
        /// <summary>
        /// WarningLowLimit's maximum is derived from WarningHighLimit and Hysteresis. Rules
        /// consuming this property see a value whose upper bound moves with those two.
        /// </summary>
        DoubleDataObject IConfigurationLimits.WarningLowLimit {
            get {
                return this.WarningLowLimit;
            }
        }
        
        /// <summary>
        /// WarningHighLimit's minimum is derived from WarningLowLimit and Hysteresis. The two
        /// warning limits constrain each other through these attribute dependencies.
        /// </summary>
        DoubleDataObject IConfigurationLimits.WarningHighLimit {
            get {
                return this.WarningHighLimit;
            }
        }
        
        /// <summary>
        /// Hysteresis is shared by all four limits. Its maximum depends on WarningLowLimit,
        /// WarningHighLimit and its own absolute maximum, so any change to the warning limits can
        /// shrink the allowed range returned here.
        /// </summary>
        DoubleDataObject IConfigurationLimits.Hysteresis {
            get {
                return this.Hysteresis;
            }
        }
        
        /// <summary>
        /// WarningLimitOffset is a plain DoubleDataObject with a constant default of 100 and no
        /// constraints. Rules reading it through this interface get that value unless it has been
        /// changed, for example a required WarningLowLimit of at least AlarmLowLimit - 100.
        /// </summary>
        DoubleDataObject IConfigurationLimits.WarningLimitOffset {
            get {
                return this.WarningLimitOffset;
            }
        }
        #endregion
        #region IConfigurationLimits Members
        
        /// <summary>
        /// The interface expects a plain BooleanDataObject, but AlarmLowConfig is a compound
        /// object. Only its ALARM_ON_OFF flag is handed out here, and it must not be confused with
        /// the WARNING_ON_OFF flag of the same object.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmLowConfig {
            get {
                return this.AlarmLowConfig.ALARM_ON_OFF;
            }
        }
        #endregion
        #region IConfigurationLimits Members
        
        /// <summary>
        /// Returns only the ALARM_ON_OFF flag of AlarmHighConfig. The warning flag of the same
        /// object is exposed separately as WarningHighConfig.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmHighConfig {
            get {
                return this.AlarmHighConfig.ALARM_ON_OFF;
            }
        }
        #endregion
        #region IConfigurationLimits Members
        
        /// <summary>
        /// Warning and alarm switches on the low side share one object. WarningLowConfig is the
        /// WARNING_ON_OFF flag inside AlarmLowConfig, not a separate field. Moving or replacing
        /// AlarmLowConfig therefore changes both the low alarm and the low warning switch seen
        /// through IConfigurationLimits.
        /// </summary>
        BooleanDataObject IConfigurationLimits.WarningLowConfig {
            get {
                return this.AlarmLowConfig.WARNING_ON_OFF;
            }
        }
        #endregion
        #region IConfigurationLimits Members
        
        /// <summary>
        /// Mirrors the low side: WarningHighConfig is the WARNING_ON_OFF flag inside
        /// AlarmHighConfig. Callers of IConfigurationLimits see no separate warning object, so the
        /// two flags always travel together with their alarm config.
        /// </summary>
        BooleanDataObject IConfigurationLimits.WarningHighConfig {
            get {
                return this.AlarmHighConfig.WARNING_ON_OFF;
            }
        }
        #endregion
    }
}
