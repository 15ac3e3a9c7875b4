namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    using static ParameterTemplates.System.U_PWR_PRI;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Services.Units;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using Briririx.Adm.DeviceModel.Snapshot;


    ///<summary>
    ///class 'Commissioning_D_U_PWR_PRI_Container'.
    ///Errors in this class indicate errors in the ParameterTemplates
    ///Workspace: _Workspace.SimpleExample
    ///Project: SimpleExample
    ///Build: 15.0
    ///Version: [pfm_version]
    ///Build Date : [build_date]
    ///Generation date   : 2022.02.15 16:17:10
    ///Data generator    : 0.0.0.3610
    ///Data folder       : 3DD3A5B0638F17BF_4077EB78B35A495B</summary>
    [SessionOnlyContainer]
    public class Commissioning_D_U_PWR_PRI_Container : DataObjectContainerBase, IConfigurationLimits
    {
        /// <summary>
        /// Quality carries no process attributes and is not part of IConfigurationLimits, so
        /// nothing below exposes it.
        /// </summary>
        public SnapshotDoubleQuality Quality;
        ///<summary>Parameter 'ACTUAL_MINIMUM'.</summary>
        ///<remarks>Identifier U_PWR_PRI_PVMIN</remarks>
        [ProcessClassAttributes]
        public ActualMinimum ActualMinimum;
        
        ///<summary>Parameter 'ACTUAL_MAXIMUM'.</summary>
        ///<remarks>Identifier U_PWR_PRI_PVMAX</remarks>
        [ProcessClassAttributes]
        public ActualMaximum ActualMaximum;
        
        ///<summary>Parameter 'CONFIG_HIGH_ALARM'.</summary>
        ///<remarks>'DbVariable':AC_U_PWR_PRI_HIGH</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_HIGH</remarks>
        ///<remarks>HighDeviceParameter [[AC_U_PWR_PRI_HIGH:28].AL_ALARM.EN_ALARM_OFF, CONFIG_HIGH_ALARM, AC_U_PWR_PRI_HIGH, SUBPARAM(1, ALARM_DETAIL.EN_ALARM_OFF), ]</remarks>
        [ProcessClassAttributes]
        public AlarmHighConfigOnline AlarmHighConfig;
        
        ///<summary>Parameter 'CONFIG_LOW_ALARM'.</summary>
        ///<remarks>'Comment':CONFIG_LOW_ALARM</remarks>
        ///<remarks>'DbVariable':AC_U_PWR_PRI_LOW</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_LOW</remarks>
        ///<remarks>LowDeviceParameter [[AC_U_PWR_PRI_LOW:26].AL_ALARM.EN_ALARM_OFF, CONFIG_LOW_ALARM, AC_U_PWR_PRI_LOW, SUBPARAM(1, ALARM_DETAIL.EN_ALARM_OFF), ]</remarks>
        [ProcessClassAttributes]
        public AlarmLowConfigOnline AlarmLowConfig;
        
        ///<summary>Parameter 'ALARM_HIGH_LIMIT'.</summary>
        ///<remarks>'Comment':ALARM_HIGH_LIMIT {{{{DMA Config}}}}</remarks>
        ///<remarks>'DbVariable':AC_U_PWR_PRI_AHW</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_AHW</remarks>
        [ProcessClassAttributes]
        public AlarmHighLimit AlarmHighLimit;
        
        ///<summary>Parameter 'ALARM_LOW_LIMIT'.</summary>
        ///<remarks>'Comment':ALARM_LOW_LIMIT  {{{{DMA Config}}}}</remarks>
        ///<remarks>'DbVariable':AC_U_PWR_PRI_ALW</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_ALW</remarks>
        [ProcessClassAttributes]
        public AlarmLowLimit AlarmLowLimit;
        
        ///<summary>Parameter 'WARN_SENSOR_HIGH_LIMIT'.</summary>
        ///<remarks>'Comment':WARN_SENSOR_HIGH_LIMIT {{{{DMA Config}}}}</remarks>
        ///<remarks>'DbVariable':AC_U_PWR_PRI_WHW</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_WHW</remarks>
        [ProcessClassAttributes]
        [RevertToDefault]
        [Constraint(typeof(MinMaxConstraint))]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), "WarningLowLimit", "Hysteresis")]
        public WarningHighLimit WarningHighLimit;
        
        ///<summary>Parameter 'WARN_SENSOR_LOW_LIMIT'.</summary>
        ///<remarks>'Comment':WARN_SENSOR_LOW_LIMIT {{{{DMA Config}}}}</remarks>
        ///<remarks>'DbVariable':AC_U_PWR_PRI_WLW</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_WLW</remarks>
        [ProcessClassAttributes]
        [RevertToDefault]
        [Constraint(typeof(MinMaxConstraint))]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), "WarningHighLimit", "Hysteresis")]
        public WarningLowLimit WarningLowLimit;
        
        ///<summary>Parameter 'HYSTERESIS'.</summary>
        ///<remarks>'Comment':HYSTERESIS {{{{DMA Config}}}}</remarks>
        ///<remarks>'DbVariable':AC_U_PWR_PRI_HYS</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_HYS</remarks>
        [ProcessClassAttributes]
        [RevertToDefault]
        [Constraint(typeof(MinMaxConstraint))]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
        public Hysteresis Hysteresis;
        
        ///<summary>Parameter 'WARNING_LIMIT_OFFSET'.</summary>
        ///<remarks>Unit %Span (8)</remarks>
        ///<remarks>Range Values
        ///2.0...50.0
        ///</remarks>
        ///<remarks>Identifier DB_AC_U_PWR_PRI_WARNING_OFFSET</remarks>
        ///<remarks>Label Warning Limit Offset</remarks>
        [NoConstraints]
        [ConstantDoubleDefault(2)]
        [ConstantUnit(UnitEnum.Percent)]
        public DoubleDataObject WarningLimitOffset;
        
        
        /// <summary>
        /// Each explicit interface member returns the typed field as a plain DoubleDataObject. This
        /// lets code using IConfigurationLimits handle the primary and secondary containers the
        /// same way. Because the field itself is returned, edits made through the interface change
        /// this container's parameters directly.
        /// </summary>
        DoubleDataObject IConfigurationLimits.ActualMinimum { get => this.ActualMinimum;  }
        
        DoubleDataObject IConfigurationLimits.ActualMaximum { get => this.ActualMaximum; }
        
        DoubleDataObject IConfigurationLimits.AlarmLowLimit { get => this.AlarmLowLimit; }
        
        DoubleDataObject IConfigurationLimits.AlarmHighLimit { get => this.AlarmHighLimit; }
        
        DoubleDataObject IConfigurationLimits.WarningLowLimit { get => this.WarningLowLimit; }
        
        DoubleDataObject IConfigurationLimits.WarningHighLimit { get => this.WarningHighLimit; }
        
        /// <summary>
        /// Hysteresis has its Max bounded by a rule over both warning limits and Hysteresis.AbsMax.
        /// Its valid range, as seen through the interface, moves when either warning limit is
        /// changed.
        /// </summary>
        DoubleDataObject IConfigurationLimits.Hysteresis { get => this.Hysteresis; }
        
        /// <summary>
        /// WarningLimitOffset is marked with no constraints, so its documented 2.0 to 50.0 range is
        /// not checked here. Its default is 2, in percent.
        /// </summary>
        DoubleDataObject IConfigurationLimits.WarningLimitOffset { get => this.WarningLimitOffset; }
        
        /// <summary>
        /// The low alarm switch is read from ALARM_ON_OFF inside AlarmLowConfig. If that field is
        /// unset, this getter throws a NullReferenceException instead of returning null.
        /// </summary>
        BooleanDataObject IConfigurationLimits.AlarmLowConfig { get => this.AlarmLowConfig.ALARM_ON_OFF; }
        
        BooleanDataObject IConfigurationLimits.AlarmHighConfig { get => this.AlarmHighConfig.ALARM_ON_OFF; }
        
        /// <summary>
        /// The low warning switch also comes from AlarmLowConfig, through WARNING_ON_OFF. The
        /// warning and alarm enables for the low side are therefore held by one device parameter.
        /// </summary>
        BooleanDataObject IConfigurationLimits.WarningLowConfig { get => this.AlarmLowConfig.WARNING_ON_OFF; }
        
        /// <summary>
        /// The high warning switch reads WARNING_ON_OFF from AlarmHighConfig, pairing it with the
        /// high alarm switch.
        /// </summary>
        BooleanDataObject IConfigurationLimits.WarningHighConfig { get => this.AlarmHighConfig.WARNING_ON_OFF; }
        
        ///<summary>
        /// Initializes a new instance of the <see cref="Commissioning_D_U_PWR_PRI_Container"/> class.
        ///</summary>
        public Commissioning_D_U_PWR_PRI_Container() 
                : 
                base()
        {
        }
    }
}
