/*
 * Declares the device identification parameters (vendor, product code, software revision, serial
 * number, protocol revision and supported languages) and derives a set of feature flags from them.
 * RefreshCapabilities is named by CallContainerFunctionAttribute on PRODUCT_CODE,
 * PROTOCOL_REVISION and SUPPORTED_LCIDS. It picks a capability table from the product code and the
 * compatible protocol revision, then splits the resulting bit mask into the seven Supports*
 * booleans. Each flag's applicability follows its value, and the whole mask is also written to the
 * tree's $.Capabilities object. In one product case it also reads
 * $.DeviceTypeInformation.DeviceName and clears $.General.FirmwareUpdateCheckEnabled.
 */
namespace Briririx.Adm.DeviceModel.Container.DmaSystem {
    
    
    /// <summary>
    /// Class implements an data object container
    /// </summary>
    public class DeviceIdentificationContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase {
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: StringDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_VENDOR_NAME.Label", "b3425262-ae1c-498a" +
            "-a0ac-af738fb0fb26", "Vendor Name", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", ((PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType)(1)))]
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.ByteArrayToASCIIString))]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_VENDOR_NAME.Help", "068b1e14-6b99-4e84-91e0" +
            "-001a28920a1c", "Vendor Name", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("MayFail", true)]
        public PrireLin.Frameworks.DataObjects.StringDataObject VENDOR_NAME;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: StringDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.CallContainerFunctionAttribute("RefreshCapabilities")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.DynamicStringDefaultAttribute("HD2-DM-A")]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_PRODUCT_CODE.Help", "44a2a677-3d18-4279-b06" +
            "0-50d2071cd492", "Product Code", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_PRODUCT_CODE.Label", "7ead57ce-8230-4" +
            "942-9c17-f85622ab00a1", "Product Code", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("MayFail", true)]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", ((PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType)(1)))]
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.ByteArrayToASCIIString))]
        public PrireLin.Frameworks.DataObjects.StringDataObject PRODUCT_CODE;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: StringDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_SW_REVISION.Help", "cd0912de-969b-4fce" +
            "-bc97-6cd08bdd0072", "Device Software Revision", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", ((PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType)(1)))]
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.ByteArrayToASCIIString))]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("MayFail", true)]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_SW_REVISION.Label", "72727314-b096-498" +
            "4-9f72-5ec4b89210c3", "Software Revision", "Device Model Parameter")]
        public PrireLin.Frameworks.DataObjects.StringDataObject SW_REVISION;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: StringDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", ((PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType)(1)))]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_SERIAL_NUMBER.Label", "0e00d45c-eabf-49" +
            "ee-b767-067d32cf9033", "Serial Number", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("MayFail", true)]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_SERIAL_NUMBER.Help", "deaa205a-c4e3-" +
            "4ac3-80c7-bc1e461f8158", "Serial Number", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.ByteArrayToASCIIString))]
        public PrireLin.Frameworks.DataObjects.StringDataObject SERIAL_NUMBER;
        
        /// <summary>
        /// Device representing data object [DataObjectType: STRUCTURED]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.CallContainerFunctionAttribute("RefreshCapabilities")]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("MayFail", true)]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", ((PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType)(1)))]
        public Briririx.Adm.DeviceModel.DataObjects.ProtocolRevisionRecordDataObject PROTOCOL_REVISION;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: StringDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("MayFail", true)]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.IsNotApplicableAttribute()]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.CallContainerFunctionAttribute("RefreshCapabilities")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_SUPPORTED_LCIDS.Help", "7cb17515-16b1-40" +
            "14-8423-86b660e8488a", "Language", "Device Model Parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", ((PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType)(1)))]
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.ByteArrayToASCIIString))]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "DeviceIdentification_SUPPORTED_LCIDS.Label", "417409c7-a88" +
            "9-4e58-a427-a78ec80a3649", "Language", "Device Model Parameter")]
        public PrireLin.Frameworks.DataObjects.StringDataObject SUPPORTED_LCIDS;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject SupportsAdmRevision5;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject SupportsNodeCouplerAlarms;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject SupportsTrunkAlarms;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject SupportsOsciMeasurementTriggerResult;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject SupportsOsci32BitDataLength;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject SupportsOsciExtendedDataRequest;
        
        /// <summary>
        /// Device representing data object [DataTypeDefinition: BooleanDataObject]
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject SupportsOsciAmplitude2290mv;
        
        /// <summary>
        /// Data object value change notification
        /// </summary>
        public void RefreshCapabilities(object sender) {
            // Starts at zero, so a product code that matches none of the branches below leaves
            // every Supports* flag false and not applicable, and writes 0 to $.Capabilities.
            Briririx.DataTypes.AdmCapabilities Capabilities = ((Briririx.DataTypes.AdmCapabilities)(0));
            // This is read before any branching, so PROTOCOL_REVISION and its Compatible member
            // must be set even when no table is chosen. Only the HD2-DM-A, DM-AM and plain FDH-1
            // paths use the value.
            uint CompatibleRevision = PROTOCOL_REVISION.Compatible.Value;
            // The comparisons below use == on strings, which is an exact, case-sensitive match. A
            // differently cased code, or a null value, selects no table.
            string ProductCode = PRODUCT_CODE.Value;
            // HD2-DM-A and DM-AM share one ADM branch. FDH-1 gets its own branch, which may still
            // fall back to the ADM table.
            if (((ProductCode == "HD2-DM-A") 
                        || (ProductCode == "DM-AM"))) {
                // The boolean argument is true only for DM-AM, so the two ADM codes differ in that
                // flag alone, plus the device-reported revision. HD2-DM-A is also PRODUCT_CODE's
                // declared default, so a default value lands here with false.
                Capabilities = Briririx.DataTypes.AdmCapabilitiesHelper.GetFromAdm((ProductCode == "DM-AM"), CompatibleRevision);
            }
            else if ((ProductCode == "FDH-1")) {
                // The as-cast gives null when the path is absent and also when the object there is
                // not a StringDataObject. The null test below covers both cases.
                PrireLin.Frameworks.DataObjects.StringDataObject DeviceNameDataObject = (((PrireLin.Frameworks.DataObjects.Framework.IDataObjectNavigation)(this.Treenode)).FindDataObject("$.DeviceTypeInformation.DeviceName") as PrireLin.Frameworks.DataObjects.StringDataObject);
                // A tree without device type information (the firmware update session) takes the
                // FDH-1 table.
                if ((DeviceNameDataObject != null && DeviceNameDataObject.Value == "DM-AM")) {
                    // When the device name is DM-AM, the ADM table is used with the DM-AM flag set
                    // and a fixed revision of 6. The CompatibleRevision read above is ignored on
                    // this path.
                    Capabilities = Briririx.DataTypes.AdmCapabilitiesHelper.GetFromAdm(true, 6u);
                    // This uses the same lookup pattern as above. The firmware update check flag
                    // is cleared only if the tree holds it as a BooleanDataObject; otherwise the
                    // step is skipped without error.
                    PrireLin.Frameworks.DataObjects.BooleanDataObject DataObjectOther = (((PrireLin.Frameworks.DataObjects.Framework.IDataObjectNavigation)(this.Treenode)).FindDataObject("$.General.FirmwareUpdateCheckEnabled") as PrireLin.Frameworks.DataObjects.BooleanDataObject);
                    if ((DataObjectOther != null)) {
                        DataObjectOther.Value = false;
                    }
                }
                else {
                    // Any other FDH-1 tree takes the FDH-1 table keyed by the device-reported
                    // compatible revision. This includes a tree whose device name is missing, null
                    // or some other name.
                    Capabilities = Briririx.DataTypes.AdmCapabilitiesHelper.GetFromFdh1(CompatibleRevision);
                }
            }
            // Each flag reads one bit of the mask: 1 AdmRevision5, 2 NodeCouplerAlarms, 4
            // TrunkAlarms, 8 OsciMeasurementTriggerResult, 16 Osci32BitDataLength, 32
            // OsciExtendedDataRequest, 64 OsciAmplitude2290mv. For example, a mask of 5 (1 + 4)
            // makes only SupportsAdmRevision5 and SupportsTrunkAlarms true. Bits above 64 map to
            // no flag but still reach $.Capabilities.
            SupportsAdmRevision5.Value = ((((long)(Capabilities)) & 1) 
                        != 0);
            // IsApplicable is tied to Value, so an unsupported feature is both false and not
            // applicable. This pairing repeats for every flag below and is redone on each call, so
            // a flag can become applicable again after a later refresh.
            SupportsAdmRevision5.IsApplicable = SupportsAdmRevision5.Value;
            // Bit 2. With the example mask of 5 this is false, so the alarms flag is also marked
            // not applicable.
            SupportsNodeCouplerAlarms.Value = ((((long)(Capabilities)) & 2) 
                        != 0);
            SupportsNodeCouplerAlarms.IsApplicable = SupportsNodeCouplerAlarms.Value;
            SupportsTrunkAlarms.Value = ((((long)(Capabilities)) & 4) 
                        != 0);
            SupportsTrunkAlarms.IsApplicable = SupportsTrunkAlarms.Value;
            // The four Osci* flags take bits 8 through 64. A mask of 7 or less leaves all four of
            // them false and not applicable.
            SupportsOsciMeasurementTriggerResult.Value = ((((long)(Capabilities)) & 8) 
                        != 0);
            SupportsOsciMeasurementTriggerResult.IsApplicable = SupportsOsciMeasurementTriggerResult.Value;
            SupportsOsci32BitDataLength.Value = ((((long)(Capabilities)) & 16) 
                        != 0);
            SupportsOsci32BitDataLength.IsApplicable = SupportsOsci32BitDataLength.Value;
            SupportsOsciExtendedDataRequest.Value = ((((long)(Capabilities)) & 32) 
                        != 0);
            SupportsOsciExtendedDataRequest.IsApplicable = SupportsOsciExtendedDataRequest.Value;
            SupportsOsciAmplitude2290mv.Value = ((((long)(Capabilities)) & 64) 
                        != 0);
            SupportsOsciAmplitude2290mv.IsApplicable = SupportsOsciAmplitude2290mv.Value;
            // Unlike the lookups above, this uses a direct cast with no null check, so the tree
            // must hold a CapabilitiesDataObject at $.Capabilities. A missing object makes the
            // assignment below throw, and an object of another type makes the cast throw. Either
            // failure happens after the Supports* flags have already been updated.
            PrireLin.Frameworks.DataObjects.CapabilitiesDataObject DataObject = ((PrireLin.Frameworks.DataObjects.CapabilitiesDataObject)(((PrireLin.Frameworks.DataObjects.Framework.IDataObjectNavigation)(this.Treenode)).FindDataObject("$.Capabilities")));
            // The full mask is stored as an unsigned 64-bit value, including any bits that have no
            // Supports* field. It is the same mask the seven flags were split from, so the two
            // views stay consistent after each call.
            DataObject.Value = ((ulong)(Capabilities));
        }
    }
}
