using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;



namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    #region DatenContainer

    /// <summary>
    /// The Container contains Boards DataObjects.
    /// </summary>
    [DeviceModelOnlyContainer]
    public class BoardOfflineContainer:DataObjectContainerBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BoardOfflineContainer"/> instance. 
        /// </summary>
        public BoardOfflineContainer()
        {}

        /// <summary>
        /// Type of the Board that is attached. The Board type has to be one of the board that are integrated into the Device.
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_BOARD_TYPE C_BOARD_TYPE;

        /// <summary>
        /// Shall it be possible to change the board type during operation.
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_BOARD_RED C_BOARD_RED;

        /// <summary>
        /// A board configuration mismatch can be indicated and write-locked.
        /// </summary>
        public DmaSystemOffline_BOARD_CFG_MISMATCH A_BOARD_CFG_MISMATCH;

        /// <summary>
        /// A board redundancy mismatch can be indicated write-locked.
        /// </summary>
        public DmaSystemOffline_BOARD_RED_MISMATCH A_BOARD_RED_MISMATCH;

        /// <summary>
        /// Type of the Extension Board that is attached. The Board type has to be one of the board that are integrated into the Device.
        /// </summary>
        [DependencyAttribute(typeof(ExtBoardTypeRule), new string[] { "C_BOARD_TYPE", "C_BOARD_RED" })]
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_EXT_BOARD_TYPE C_EXT_BOARD_TYPE;

        /// <summary>
        /// An extension board configuration can be indicated and write-locked.
        /// </summary>
        public DmaSystemOffline_EXT_BOARD_CFG_MISMATCH A_EXT_BOARD_CFG_MISMATCH;

        /// <summary>
        /// Dependent on configured board type
        /// </summary>
        [DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), new string[] { "C_BOARD_TYPE" })]
        [NoConstraints]
        public BooleanDataObject IsNotDartOrStandaloneBoardConfigured;

    }

    /// <summary>
    /// Offline settings for management, such as the history period and the fieldbus type.
    /// </summary>
    public class ManagementOfflineContainer:DataObjectContainerBase
    {

        /// <summary>
        /// History buffer period for cyclic data storage
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_HISTORY_PERIOD C_HISTORY_PERIOD;

        /// <summary>
        /// Fieldbus type
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_FIELDBUS_TYPE C_FIELDBUS_TYPE;

        /// <summary>
        /// Returns True if Fieldbus type is FF.
        /// </summary>
        [IsNotApplicable]
        [DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsFFRule), new string[] { "C_FIELDBUS_TYPE" } )]
        [NoConstraints]
        public BooleanDataObject FieldbusTypeIsFF;

        /// <summary>
        /// Returns True if Fieldbus type is PA.
        /// </summary>
        [IsNotApplicable]
        [DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsPARule), new string[] { "C_FIELDBUS_TYPE" })]
        [NoConstraints]
        public BooleanDataObject FieldbusTypeIsPA;
    }
    
    /// <summary>
    /// The Container contains the supply voltage DataObjects.
    /// </summary>
    public class SupplyVoltageOfflineContainer:DataObjectContainerBase 
    {

        /// <summary>
        /// Measured primary supply voltage.
        /// </summary>
        public DmaSystemOffline_U_PWR_PRI U_PWR_PRI;

        /// <summary>
        /// Measured secondary supply voltage.
        /// </summary>
        public DmaSystemOffline_U_PWR_SEC U_PWR_SEC;
    }
   
    #endregion

}
