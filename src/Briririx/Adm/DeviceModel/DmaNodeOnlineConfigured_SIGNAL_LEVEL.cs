namespace Briririx.Adm.DeviceModel
{
    using static ParameterTemplates.Node.SIGNAL_LEVEL;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

    ///<summary>
    ///class 'DmaNodeOnlineConfigured_SIGNAL_LEVEL'.
    ///Container for __project_filename__ File __NodeControl__
    ///Errors in this class indicate errors in the ParameterTemplates
    ///Workspace: _Workspace.SimpleExample
    ///Project: SimpleExample
    ///Build: 15.0
    ///Version: [pfm_version]
    ///Build Date : [build_date]
    ///Generation date   : 2022.02.15 16:17:14
    ///Data generator    : 0.0.0.3610
    ///Data folder       : 3DD3A5B0638F17BF_4077EB78B35A495B</summary>
    public class DmaNodeOnlineConfigured_SIGNAL_LEVEL : DmaNodeConfigured_SIGNAL_LEVEL
    {
        ///<summary>Parameter 'ACTUAL'.</summary>
        ///<remarks>'DbVariable':N01_SIGNAL_LEVEL_PV</remarks>
        ///<remarks>Unit kg/m3 (8)</remarks>
        ///<remarks>Range Values
        ///</remarks>
        ///<remarks>Identifier N01_SIGNAL_LEVEL_PV</remarks>
        [ProcessClassAttributes]
        [NoConstraints]
        [NodeItemApplicable("^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        public Actual Actual;
        
        ///<summary>Parameter 'ACTUAL_MINIMUM'.</summary>
        ///<remarks>Identifier N01_SIGNAL_LEVEL_PVMIN</remarks>
        [ProcessClassAttributes]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.Dependency(typeof(DoubleOnlineMinCalcRule), "Actual")]
        public ActualMinimum ActualMinimum;
        
        ///<summary>Parameter 'ACTUAL_MAXIMUM'.</summary>
        ///<remarks>Identifier N01_SIGNAL_LEVEL_PVMAX</remarks>
        [ProcessClassAttributes]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.Dependency(typeof(DoubleOnlineMaxCalcRule), "Actual")]
        public ActualMaximum ActualMaximum;
        
        ///<summary>Parameter 'CONFIG_HIGH_ALARM'.</summary>
        ///<remarks>'Comment':CONFIG_HIGH_ALARM</remarks>
        ///<remarks>'DbVariable':N01_SIGNAL_LEVEL_ALARM_HIGH</remarks>
        ///<remarks>Identifier DB_N01_SIGNAL_LEVEL_ALARM_HIGH</remarks>
        ///<remarks>HighDeviceParameter [[AC_NODE_SIGNAL_LEVEL_HIGH:28].AL_ALARM.EN_ALARM_OFF, CONFIG_HIGH_ALARM, AC_NODE_SIGNAL_LEVEL_HIGH, SUBPARAM(1, ALARM_DETAIL.EN_ALARM_OFF), ]</remarks>
        [ProcessClassAttributes]
        [NodeItemApplicable("^.^.IsListEntryValid")]
        [DeviceParameterWritable("AC_NODE_SIGNAL_LEVEL_HIGH", ImplicitReadAfterWrite=true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.RefreshWithDataFromBoard)]
        public AlarmHighConfigOnline AlarmHighConfig;
        
        ///<summary>Parameter 'CONFIG_LOW_ALARM'.</summary>
        ///<remarks>'Comment':CONFIG_LOW_ALARM</remarks>
        ///<remarks>'DbVariable':N01_SIGNAL_LEVEL_ALARM_LOW</remarks>
        ///<remarks>Identifier DB_N01_SIGNAL_LEVEL_ALARM_LOW</remarks>
        ///<remarks>LowDeviceParameter [[AC_NODE_SIGNAL_LEVEL_LOW:26].AL_ALARM.EN_ALARM_OFF, CONFIG_LOW_ALARM, AC_NODE_SIGNAL_LEVEL_LOW, SUBPARAM(1, ALARM_DETAIL.EN_ALARM_OFF), ]</remarks>
        [ProcessClassAttributes]
        [NodeItemApplicable("^.^.IsListEntryValid")]
        [DeviceParameterWritable("AC_NODE_SIGNAL_LEVEL_LOW", ImplicitReadAfterWrite=true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.RefreshWithDataFromBoard)]
        public AlarmLowConfigOnline AlarmLowConfig;
        
        ///<summary>Parameter 'ALARM_HIGH'.</summary>
        ///<remarks>Identifier N01_SIGNAL_LEVEL_AHW</remarks>
        [ProcessClassAttributes]
        [VirtualDeviceParameter]
        [NodeItemApplicable("^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        public AlarmHigh AlarmHigh;
        
        ///<summary>Parameter 'ALARM_LOW'.</summary>
        ///<remarks>Identifier N01_SIGNAL_LEVEL_ALW</remarks>
        [ProcessClassAttributes]
        [VirtualDeviceParameter]
        [NodeItemApplicable("^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        public AlarmLow AlarmLow;
        
        
        ///<summary>
        /// Initializes a new instance of the <see cref="DmaNodeOnlineConfigured_SIGNAL_LEVEL"/> class.
        ///</summary>
        public DmaNodeOnlineConfigured_SIGNAL_LEVEL() 
                : 
                base()
        {
        }
    }
}
