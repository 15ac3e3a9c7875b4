/*
 * Holds the online data objects of one configured node: its address, raw status record,
 * signal-level container and jitter, plus three values derived from them. Each device-backed field
 * names its parameter with a "DEVICE_{0}_..." pattern that has a {0} placeholder, and is accessed
 * through FDDynamicDeviceAccessFilter. DependencyAttribute ties each derived field to its sources:
 * IsDeviceAddressNotZero follows DEVICE_ADDRESS through the DeviceAddressIsNotZero rule, and the
 * two status enumerations follow DEVICE_STATUS. JITTER_LEVEL is read as a float from the device,
 * converted to a double and shown in percent.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
    using PrireLin.Frameworks.DataObjects;
    
    
    ///  <summary>
    ///  AdmNodeFDConfigured
    ///  </summary>
    public class TBAdmFDConfiguredOnlineContainer : TBAdmFDConfiguredContainerBase {
        
        /// <summary>
        /// Add Device Address
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.DEVICE_ADDRESS", "9abd1f36-8cf7-4b70-b597-8f0779d55b18", "Address", "Label Nodes Device Address")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute("DEVICE_{0}_ADDRESS", DeviceAccessFilter=typeof(FDDynamicDeviceAccessFilter))]
        public PrireLin.Frameworks.DataObjects.U8DataObject DEVICE_ADDRESS;
        
        /// Status of the device
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute("DEVICE_{0}_STATUS", DeviceAccessFilter=typeof(FDDynamicDeviceAccessFilter))]
        public Briririx.ZenraFen.DeviceModel.Structure.DataObjects.DeviceStatusRecord DEVICE_STATUS;
        
        /// Bool that shows user that device address is not zero for local handling
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(DeviceAddressIsNotZero), new [] {
                "DEVICE_ADDRESS"})]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        public PrireLin.Frameworks.DataObjects.BooleanDataObject IsDeviceAddressNotZero;
        
        /// <summary>
        /// DeviceStatus has no device parameter of its own; its ExpertSystemStatusEnum value comes
        /// from ExpertSystemOverallStatusEnumRule applied to DEVICE_STATUS. CouplerStatus below
        /// uses the same enumeration, but its rule, CouplerAlarmStatus, reads both DEVICE_STATUS
        /// and DEVICE_COUPLER_ERROR. Its forwarder for DEVICE_COUPLER_ERROR applies only to server
        /// usage.
        /// </summary>
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(ExpertSystemOverallStatusEnumRule), new [] {
                "DEVICE_STATUS"})]
        public PrireLin.Frameworks.DataObjects.GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ZenraFen.ExpertSystemStatusEnum> DeviceStatus;
        
        /// Coupler status
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.CouplerStatus", "0ef1b775-814e-4174-9b3b-9e66984641c2", "Coupler Status", "Nodes Coupler Status")]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(CouplerAlarmStatus), new [] {
                "DEVICE_STATUS",
                "DEVICE_COUPLER_ERROR"})]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.ApplicableForwarderAttribute(new [] {
                "DEVICE_COUPLER_ERROR"}, Usage=PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.Server)]
        public PrireLin.Frameworks.DataObjects.GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ZenraFen.ExpertSystemStatusEnum> CouplerStatus;
        
        /// Parameters holding the signal level values in db and in actual measured value. Only available if RB_H1_MODE == DGW_H1_MODE_ADDRESS_SEARCH
        public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmNode.DeviceSignalLevelOnlineContainer SIGNAL_LEVEL;
        
        /// jitter of the field device
        [PrireLin.Frameworks.DataObjects.ConstantDeviceFilterAttribute(typeof(PrireLin.Frameworks.DataObjects.Filters.FloatToDouble))]
        [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Nodes.JITTER", "b8768d36-7a84-498a-b8f4-4b80c9ffbf82", "Jitter", "Node device model parameter")]
        [PrireLin.Frameworks.DataObjects.ConstantUnitAttribute(PrireLin.Services.Units.UnitEnum.Percentage)]
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.DeviceParameterAttribute("DEVICE_{0}_JITTER_LEVEL", DeviceAccessFilter=typeof(FDDynamicDeviceAccessFilter))]
        public PrireLin.Frameworks.DataObjects.DoubleDataObject JITTER_LEVEL;
    }
}
