namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    using PrireLin.Frameworks.DataObjects;

    using Briririx.Adm.DeviceModel.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.Filters;

    /// <summary>
    /// Container for Application hardware connected system parameters
    /// </summary>
    public class BoardOnlineContainer:DataObjectContainerBase
    {
        /// <summary>
        /// Physically installed Application board type
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_BOARD_TYPE C_BOARD_TYPE;

        /// <summary>
        /// Physically installed board redundancy status
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_BOARD_RED C_BOARD_RED;

        /// <summary>
        /// Determined by hardware 
        /// </summary>
        [DeviceParameter]
        [ConstantDeviceFilter(typeof(U16ToI32))]
        [ProcessClassAttributes]
        public BoardTypeDataObject D_BOARD_TYPE;

        /// <summary>
        /// Determined by hardware 
        /// </summary>
        [DeviceParameter]
        [ConstantDeviceFilter(typeof(U16ToI32))]
        [ProcessClassAttributes]
        public BoardRedDataObject D_BOARD_RED;
        
        /// <summary>
        /// No physical Application board detected
        /// </summary>
        public Briririx.Adm.DeviceModel.DmaSystemOnline_BOARD_CFG_MISMATCH A_BOARD_CFG_MISMATCH;

        /// <summary>
        /// Application board redundancy mismatch
        /// </summary>
        public Briririx.Adm.DeviceModel.DmaSystemOnline_BOARD_RED_MISMATCH A_BOARD_RED_MISMATCH;

        /// <summary>
        /// External Board Type
        /// </summary>
        [Dependency(typeof(ExtBoardTypeRule), "C_BOARD_TYPE", "C_BOARD_RED")]
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_EXT_BOARD_TYPE C_EXT_BOARD_TYPE;

        /// <summary>
        /// The physical board type + the flag from the parameter block if the connected board is redundant
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_EXT_BOARD_TYPE.Help",
                "e3508395-c565-40cf-af8e-e8998c05d2fe", "Board type and board redundancy", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_EXT_BOARD_TYPE.Label",
                "283d13de-24d1-4232-9a9d-9c32a2dc9b2b", "Board type", "Device Model Parameter")]
        [ConstantEnumerationDefault(0xFFFF)]
        [NoConstraints]
        [VirtualDeviceParameter, NoRevert]
        [Dependency(typeof(ExtBoardTypeRule), "D_BOARD_TYPE", "D_BOARD_RED")]
        public BoardCombinedTypeDataObject D_EXT_BOARD_TYPE;
        
        /// <summary>
        /// External board mismatch. Board configuration does not match board detection.
        /// </summary>       
        public DmaSystemOnline_EXT_BOARD_CFG_MISMATCH A_EXT_BOARD_CFG_MISMATCH;

        /// <summary>
        /// Rule for DOs that are not applicable on a DART- or a standalone ADS5500 board.  
        /// </summary>
        [NoConstraints]
        [ApplicablePropagationInhibited]
        [Dependency(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), "C_BOARD_TYPE")]
        public BooleanDataObject IsNotDartOrStandaloneBoardConfigured;

        /// <summary>
        /// Rule for DOs that are not applicable on a detected DART- or standalone ADS5500 board.  
        /// </summary>
        [NoConstraints]
        [ApplicablePropagationInhibited]
        [Dependency(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), "D_BOARD_TYPE")]
        public BooleanDataObject IsNotDartOrStandaloneBoardDetected;
    }
}
