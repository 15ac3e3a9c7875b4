namespace Briririx.Adm.DeviceModel.Container.DmaSystem {
    
    
    /// <summary>
    /// Class implements an data object container
    /// </summary>
    public class ManagementOnlineContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase {
        
        /// <summary>
        /// Data object from application [DataTypeDefinition: I32DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ProcessClassAttributesAttribute()]
        public ParameterTemplates.System.C_HISTORY_PERIOD C_HISTORY_PERIOD;
        
        /// <summary>
        /// Data object for collector [DataTypeDefinition: GenericNonExtendableEnumerationDataObject&lt;&gt;]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ReadParametersAfterWriteAttribute(new string[] {
                "D_FIELDBUS_TYPE"})]
        [PrireLin.Frameworks.DataObjects.ProcessClassAttributesAttribute()]
        public ParameterTemplates.System.C_FIELDBUS_TYPE C_FIELDBUS_TYPE;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: GenericNonExtendableEnumerationDataObj
        /// ect&lt;&gt;]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToI32))]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_FIELDBUS_TYPE.Label", "c4f1b300-7f46-4558-80ff-9b1dd5792f6b" +
            "", "Fieldbus Type", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_FIELDBUS_TYPE.Help", "18964178-02e9-4088-bfd4-58a6513c87a3"+
            "", "Fieldbus Type", "Device Model Parameter")]
        public PrireLin.Frameworks.DataObjects.GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.FieldbusTypeEnum> D_FIELDBUS_TYPE;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ApplicableIfFieldbusTypeIsFFRule), new string[] {
                "C_FIELDBUS_TYPE"})]
        [PrireLin.Frameworks.DataObjects.IsNotApplicableAttribute()]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject FieldbusTypeIsFF;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ApplicableIfFieldbusTypeIsPARule), new string[] {
                "C_FIELDBUS_TYPE"})]
        [PrireLin.Frameworks.DataObjects.IsNotApplicableAttribute()]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject FieldbusTypeIsPA;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: U32DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_ACTUAL_TIME.Help", "f11c7dc8-b27d-4761-b0c4-f671eb7e4152", "Ac" +
            "tual Time", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_ACTUAL_TIME.Label", "69acd6a0-8414-4b53-8f0e-9195140a1c35"+
            "", "Actual Time", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.U32DataObject D_ACTUAL_TIME;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: I16DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_TEMPERATURE.Label", "13217eaf-dcfd-42a9-8499-5f9ef9ea609e"+
            "", "Device Body Temperature", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.DynamicI16MinAttribute(((short)(-60)))]
        [PrireLin.Frameworks.DataObjects.DynamicI16DefaultAttribute(((short)(0)))]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToI16))]
        [PrireLin.Frameworks.DataObjects.DynamicI16MaxAttribute(((short)(100)))]
        [PrireLin.Frameworks.DataObjects.DynamicUnitAttribute(PrireLin.Services.Units.UnitEnum.Undefined)]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_TEMPERATURE.Help", "4a686af2-1073-41b2-9103-e4f131e8c642"+
            "", "Device Body Temperature", "Device Model Parameter")]
        public PrireLin.Frameworks.DataObjects.I16DataObject D_TEMPERATURE;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: U32DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_LAST_TIME_SYNC.Label", "3930e3c3-2712-4fe8-92e7-8d092678f"+
            "0a7", "Last time written for time synchronization", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_LAST_TIME_SYNC.Help", "10cd7169-1ba8-4e18-a2a3-a915c63f53b5", "L" +
            "ast time written for time synchronization", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        public PrireLin.Frameworks.DataObjects.U32DataObject D_LAST_TIME_SYNC;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: U16DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_LAST_HISTORY_INDEX.Help", "93d2c119-0699-458f-a530-e53e1a12df14", "Inde" +
            "x of last history index", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_LAST_HISTORY_INDEX.Label", "2064b315-f5b3-4320-bac7-a89f4cbcbe" +
            "dc", "Index of last history entry", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        public PrireLin.Frameworks.DataObjects.U16DataObject D_LAST_HISTORY_INDEX;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: U32DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.RequiredCapabilitiesAttribute(((ulong)(1)))]
        [PrireLin.Frameworks.DataObjects.ConstantU32DefaultAttribute(4294967295U)]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        public PrireLin.Frameworks.DataObjects.U32DataObject D_LAST_HISTORY_TIMESTAMP;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: U16DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.RequiredCapabilitiesAttribute(((ulong)(1)))]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantUnitAttribute(PrireLin.Services.Units.UnitEnum.Minutes)]
        public PrireLin.Frameworks.DataObjects.U16DataObject D_NEXT_HISTORY_COUNTDOWN;
        
        /// <summary>
        /// Device representing data object [DataObjectType: STRUCTURED]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_SEG_STATE.Label", "75c84d89-bda4-4458-ac18-6352236c38c5", "" +
            "Segment State", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_SEG_STATE.Help", "d19ca72d-0e8e-452f-95fd-ca1d9d9ac1ba", "Segm" +
            "ent State", "Device Model Parameter")]
        public Briririx.Adm.DeviceModel.DataObjects.SegmentStateRecordDataObject D_SEG_STATE;
        
        /// <summary>
        /// Device representing data object [DataObjectType: STRUCTURED]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_ACT_BACKGROUND_SEGMENT.Help", "7e8cf97a-1a17-4c98-ba53-ca6aaf3e61a" +
            "8", "Actual Background Segment", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_ACT_BACKGROUND_SEGMENT.Label", "bb9d2c76-e66e-4ef8-9917-9fa04" +
            "0bf071b", "Actual Background Segment", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.RequiredCapabilitiesAttribute(((ulong)(1)))]
        public Briririx.Adm.DeviceModel.DataObjects.BackgroundSegmentEnabledRecordDataObject D_ACT_BACKGROUND_SEGMENT;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: U16DataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_LAST_BACKGROUND_CYCLE.Label", "5ce90e37-3b63-4c92-bb92-674fc" +
            "9c1e23f", "Time in seconds required to cover all enabled segment", "Device Model P" +
            "arameter")]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.RequiredCapabilitiesAttribute(((ulong)(1)))]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_LAST_BACKGROUND_CYCLE.Help", "bc338d52-76cb-491d-9cec-adc0f208b" +
            "c98", "Time in seconds required to cover all enabled segment", "Device Model Param" +
            "eter")]
        [PrireLin.Frameworks.DataObjects.ConstantUnitAttribute(PrireLin.Services.Units.UnitEnum.Seconds)]
        public PrireLin.Frameworks.DataObjects.U16DataObject D_LAST_BACKGROUND_CYCLE;
    }
}
