namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    using static ParameterTemplates.Segment;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
    using PrireLin.Frameworks.DataObjects.Filters;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

    ///<summary>
    ///class 'NodeManagementOfflineContainer'.
    ///Errors in this class indicate errors in the ParameterTemplates
    ///Workspace: _Workspace.SimpleExample
    ///Project: SimpleExample
    ///Build: 15.0
    ///Version: [pfm_version]
    ///Build Date : [build_date]
    ///Generation date   : 2022.02.15 16:17:06
    ///Data generator    : 0.0.0.3610
    ///Data folder       : 3DD3A5B0638F17BF_4077EB78B35A495B</summary>
    public class NodeManagementOfflineContainer : DataObjectContainerBase
    {
        ///<summary>Parameter 'C_H1_PROFIBUS_ADDRESS_FILTER'.</summary>
        ///<remarks>Unit - (1)</remarks>
        ///<remarks>Range Values
        ///0x0000...0x007f = 0 ...  19 = OFF
        ///0x8000...0x807f = 0.5... 19 =  ON
        ///     0x80fe...0x80ff no filter
        ///</remarks>
        ///<remarks>Identifier N01_XPH_NODE_FILTER</remarks>
        [ProcessClassAttributes]
        [DAWritable]
        [DeviceParameterWritable("C_H1_PROFIBUS_ADDRESS_FILTER")]
        [ConstantDeviceFilter(typeof(U16ToBoolean))]
        [Persistent]
        [OnlinePersistent]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.RefreshWithDataFromBoard)]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
        public C_H1_PROFIBUS_ADDRESS_FILTER C_H1_PROFIBUS_ADDRESS_FILTER;
        
        ///<summary>Parameter 'C_H1_FF_SCAN_MISS_LIMIT'.</summary>
        ///<remarks>'DbVariable':C_PB_MISS_LIMIT</remarks>
        ///<remarks>Unit - (1)</remarks>
        ///<remarks>Identifier C_H1_FF_SCAN_MISS_LIMIT</remarks>
        ///<remarks>Label Scan Miss Limit</remarks>
        ///<remarks>Help ScanMissLimit Description</remarks>
        [Persistent]
        [ConstantU8Default(3)]
        [ConstantU8Min(1)]
        [ConstantU8Max(8)]
        [ConstantU8AbsMin(1)]
        [ConstantU8AbsMax(8)]
        [DAWritable]
        [DeviceParameterWritable("C_H1_FF_SCAN_MISS_LIMIT")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_FF_SCAN_MISS_LIMIT.Label", "2d0bf7c8-a8aa-49cc-b4e6-89d3e92da69b", "Scan Miss Limit", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_FF_SCAN_MISS_LIMIT.Help", "04d9480c-c45e-464c-9a9b-c28f6e634d2e", "Scan Miss Limit", "Device Model Parameter")]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.RefreshWithDataFromBoard)]
        [Constraint(typeof(MinMaxConstraint))]
        [ConstantDeviceFilter(typeof(U16ToU8))]
        public U8DataObject C_H1_FF_SCAN_MISS_LIMIT;
        
        
        ///<summary>
        /// Initializes a new instance of the <see cref="NodeManagementOfflineContainer"/> class.
        ///</summary>
        public NodeManagementOfflineContainer() 
                : 
                base()
        {
        }
    }
}
