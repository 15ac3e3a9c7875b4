namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Implementation.Application.Communication;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.Filters;
    using CommunicationContext = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext;
    
    
    /// <summary>
    /// Oscilloscope record settings.
    /// </summary>
    [DeviceModelOnlyContainer]
    public class OscilloscopeRecordSettingsContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Max record data size.
        /// </summary>
        [NoConstraints]
        [ConstantI32Default((System.Int32)65536)]
        public I32DataObject Osci_MaxRecordDataSize;

        /// <summary>
        /// Used size.
        /// </summary>
        [ConstantLabel("Record data size")]
        [IsNotApplicable]
        [NoConstraints]
        [Dependency(typeof(DataObjects.RulesAndDependencies.OsciServiceModeAdaption), new string[] {
                "$.UserInformation.UserCapabilities",
                "$.Capabilities"})]
        [Dependency(typeof(DataObjects.OsciRecordDataSizeEnumGenerator), new string[] {
                "Osci_MaxRecordDataSize"})]
        [DynamicEnumerationListProvider(typeof(DataObjects.OsciRecordDataSizeEnumGenerator))]
        [DAWritable(Initial = false)]
        [ConstantEnumerationDefault((System.Int32)65536)]
        [DAWritableIfArgumentsAndParametersEqual("C_OSZI_MEASUREMENT.ExternalRecording", false, IgnoreNotApplicableParameters = true)]
        public NonExtendableEnumerationDataObject Osci_RecordDataSize;

        /// <summary>
        /// Range and sampling divider for oszi measurement.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_MEASUREMENT.Label", "ac1b935f-a7e5-4b37-b283-2f301e1a9c36", "Range and sampling divider for oszi measurement", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_MEASUREMENT.Help", "13037992-6074-4681-a600-549f36d0509a", "Range and sampling divider for oszi measurement", "Device Model Parameter")]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        public OsciMeasurementRecordDataObject C_OSZI_MEASUREMENT;

        /// <summary>
        /// Oszi trigger event.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_EVENT.Label", "f83fbc26-2ad3-4319-988c-1e64c69b8f00", "Oszi trigger event", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_EVENT.Help", "15f8c9d9-4b4e-419f-a157-fc83ee3e37df", "Oszi trigger event", "Device Model Parameter")]
        [Dependency(typeof(DataObjects.RulesAndDependencies.OsciTriggerEventsWritableRule), new string[] {
                "$.Management.C_FIELDBUS_TYPE",
                "C_OSZI_MEASUREMENT.ExternalRecording"})]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        public OsciTriggerEventRecordDataObject C_OSZI_TRIGGER_EVENT;

        /// <summary>
        /// Trigger Address.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_ADDRESS.Label", "a27c9103-d36c-43f4-a049-f9072066318f", "Trigger Address", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_ADDRESS.Help", "5396903a-5d1b-49ff-b55d-d673178846c9", "Address that triggers Oszi", "Device Model Parameter")]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        public OsciTriggerAddressRecordDataObject C_OSZI_TRIGGER_ADDRESS;

        /// <summary>
        /// Trigger Timeout.
        /// </summary>
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_TIMEOUT.Label", "0335f5e9-44d5-4782-844e-b6b5c3b8a0cf", "Trigger Timeout", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_TIMEOUT.Help", "82df4e8e-a11e-48d5-9fd7-e4e3e8b7e398", "The trigger timeout specifies the maximum time after starting the record, in which the trigger condition may occur.", "Device Model Parameter")]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        public OsciTriggerTimeoutRecordDataObject C_OSZI_TIMEOUT;

        /// <summary>
        /// Pretrigger Time.
        /// </summary>
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_PRETRIGGER.Label", "537ace7c-e1c5-48db-927e-063f9b088fde", "Pretrigger Time", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_PRETRIGGER.Help", "6b9db898-9c72-4c07-bae7-08435d6ee880", "The pretrigger specifies the time (in ms) the oscilloscope records before this trigger event", "Device Model Parameter")]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        public OsciPretriggerTimeRecordDataObject C_OSZI_PRETRIGGER;

        /// <summary>
        /// HRTR parameter for trigger level.
        /// </summary>
        [NoConstraints]
        [DeviceParameterWritable(ImplicitReadAfterWrite=true)]
        [ConstantDeviceFilter(typeof(U16ToU8))]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.InvalidateTotally)]
        public U8DataObject C_OSZI_TRIGGER_LEVEL;
    } //OscilloscopeRecordSettingsContainer
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
