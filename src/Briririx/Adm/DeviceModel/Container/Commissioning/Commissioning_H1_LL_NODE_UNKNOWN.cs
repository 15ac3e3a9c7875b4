namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    using static ParameterTemplates.Segment.A_H1_LL_NODE_UNKNOWN;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    ///<summary>
    ///class 'Commissioning_H1_LL_NODE_UNKNOWN'.
    ///Errors in this class indicate errors in the ParameterTemplates
    ///Workspace: _Workspace.SimpleExample
    ///Project: SimpleExample
    ///Build: 15.0
    ///Version: [pfm_version]
    ///Build Date : [build_date]
    ///Generation date   : 2022.02.15 16:17:07
    ///Data generator    : 0.0.0.3610
    ///Data folder       : 3DD3A5B0638F17BF_4077EB78B35A495B</summary>
    [SessionOnlyContainer]
    public class Commissioning_H1_LL_NODE_UNKNOWN : DataObjectContainerBase
    {
        ///<summary>Parameter 'ALARM_CONFIG'.</summary>
        ///<remarks>Identifier A_H1_LL_NODE_UNKNOWN_ALARM_CONFIG</remarks>
        [ProcessClassAttributes]
        [RequiredCapabilities(1)]
        public AlarmConfigLabeledOffline AlarmConfig;
        
        
        ///<summary>
        /// Initializes a new instance of the <see cref="Commissioning_H1_LL_NODE_UNKNOWN"/> class.
        ///</summary>
        public Commissioning_H1_LL_NODE_UNKNOWN() 
                : 
                base()
        {
        }
    }
}
