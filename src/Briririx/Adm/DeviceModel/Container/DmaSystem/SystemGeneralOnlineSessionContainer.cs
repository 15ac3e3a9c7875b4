namespace Briririx.Adm.DeviceModel.Container.DmaSystem {
    
    
    /// <summary>
    /// Class implements an data object of the System.General.OnlineSessionContainer
    /// </summary>
	[PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute()]
    public class SystemGeneralOnlineSessionContainer : SystemGeneralOnlineContainerBase {
        
		/// <summary>
        /// Summarized diagnostic state of the system. [DataTypeDefinition: ExtendedNamurStatusDataO
        /// bject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.VirtualDeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SystemDiagnosticState.Label", "c2397873-bcfa-4010-8b51-c2ddcf" +
            "99ee39", "System State", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SystemDiagnosticState.Help", "d80ec36f-3047-4aa3-9dbe-9c12e5e3a" +
            "6e3", "Summarized diagnostic state of the system.", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public Briririx.Adm.DeviceModel.DataObjects.ExtendedNamurStatusDataObject DiagnosticState;
        
        /// <summary>
        /// Indicates the current state of the ADm device [DataTypeDefinition: ExtendedNamurStatusDa
        /// taObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DeviceStateCalculationRule), new string[] {
                "^.Alarm.D_ALARM_STATUS.HardwareFailure"})]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.VirtualDeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SystemDeviceState.Label", "d96464b6-e208-40c2-9000-dcb49b21" +
            "7407", "Device State", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SystemDeviceState.Help", "9a1b46b8-4b22-440a-beaf-791c1dcd30a0"+
            "", "Indicates the current state of the ADm device", "Device Model Parameter")]
        public Briririx.Adm.DeviceModel.DataObjects.ExtendedNamurStatusDataObject DeviceState;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: DeviceModelCommandDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.DeviceModelCommandDataObject DisableCommissionedCheck;

		/// <summary>
        /// Device representing data object [DataTypeDefinition: DeviceModelCommandDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
        public PrireLin.Frameworks.DataObjects.DeviceModelCommandDataObject DisableFirmwareUpdateCheck;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantBooleanDefaultAttribute(false)]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.FirmwareUptodateRule), new string[] {
                "FirmwareUpdateCheckEnabled",
                "$.DeviceIdentification.SW_REVISION"})]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject FirmwareUpdateAvailable;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: LocalizedStringDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.FirmwareUptodateMessageRule), new string[] {
                "FirmwareUpdateAvailable",
                "$.DeviceIdentification.SW_REVISION"})]
        [PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("DataTypes.Strings", "DiagnosticMessages.System.FirmwareUpToD" +
            "ate", "ed13e175-79a1-4303-befd-f0466183ef8e", "The ADM firmware is up-to-date. The" +
            "re is now update available.", "Message that is shown in diagnostic overview of Onl" +
            "ine Parameterization when the DTM integrated Firmware is not newer than the one o" +
            "n the device.")]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject FirmwareUpdateMessage;
    }
}
