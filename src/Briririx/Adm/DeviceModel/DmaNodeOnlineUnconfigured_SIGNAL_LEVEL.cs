namespace Briririx.Adm.DeviceModel
{
    using static ParameterTemplates.Node.SIGNAL_LEVEL;
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

    ///<summary>
    ///class 'DmaNodeOnlineUnconfigured_SIGNAL_LEVEL'.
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
    public class DmaNodeOnlineUnconfigured_SIGNAL_LEVEL : DataObjectContainerBase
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
        
        ///<summary>
        /// Initializes a new instance of the <see cref="DmaNodeOnlineUnconfigured_SIGNAL_LEVEL"/> class.
        ///</summary>
        public DmaNodeOnlineUnconfigured_SIGNAL_LEVEL() 
                : 
                base()
        {
        }
    }
}
