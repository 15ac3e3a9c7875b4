using System;
using System.Linq;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;


namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
    /// <summary>
    /// Contains the current oscilloscope record settings
    /// </summary>
    [SessionOnlyContainer]
    public class OscilloscopeRecordSettingsSessionContainer : OscilloscopeRecordSettingsContainer
    {

        /// <summary>
        /// Specifies the maximum number of the recordings that can be performed within one
        /// consecutive recordings via RecordCount parameter.
        /// </summary>
        public const UInt32 RecordCountMaxDefault = 20;

        /// <summary>
        /// In addition to the <see cref="OscilloscopeRecordSettingsContainer.C_OSZI_TRIGGER_LEVEL"
        /// />, this parameter is calculated from the trigger level and the amplitude and
        /// limited by the amplitude.
        /// </summary>
        [VirtualDeviceParameter]
        [Dependency(typeof(OsciParameterWritableRule), new string[] { "C_OSZI_TRIGGER_EVENT.InputLevel" })]
        [Dependency(typeof(OsciTriggerLevelCalculationRule), new string[] { "C_OSZI_TRIGGER_LEVEL", "C_OSZI_MEASUREMENT.Amplitude" })]
        [ConstantLabel("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_LEVEL.Label", "174efa48-184f-4a77-852c-756ad09bf6b7", "Trigger Level", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "C_OSZI_TRIGGER_LEVEL.Help", "98516a8f-c636-4293-ae52-d6d2dc0a311e", "Trigger Level", "Device Model Parameter")]
        [ConstantUnit(UnitEnum.number)]
        [ConstantFormatString("{0:0.000}")]
        [AttributeDependency("Min", typeof(OsciTriggerLevelMinLimitRule), new string[] { "C_OSZI_MEASUREMENT.Amplitude" })]
        [AttributeDependency("Max", typeof(OsciTriggerLevelMaxLimitRule), new string[] { "C_OSZI_MEASUREMENT.Amplitude" })]
        [Constraint(typeof(OsciTriggerLevelMinMaxConstraint), new string[] { "C_OSZI_TRIGGER_EVENT.InputLevel" })]
        [NoConstraints]
        [DAWritable]
        public DoubleDataObject GUI_OSZI_TRIGGER_LEVEL;

        /// <summary>
        /// Specifies whether the recorded data from MultiRecording is shown in a new tab or
        /// only placed in the RecentRecordings list for later usage.
        /// </summary>
        [VirtualDeviceParameter]
        [DAWritableIfArgumentsAndParametersEqual("C_OSZI_MEASUREMENT.ExternalRecording", (object)false, IgnoreNotApplicableParameters = true)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.MultiRecording.Label", "b862e175-1501-44e7-953b-e405e08421d7", "Immediately open recording(s)", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.MultiRecording.Help", "e73ed016-1b16-4c62-b0a1-7e4930a0f19c", "Specifies if the recorded data is immediately shown in a new tab or only placed in Recent Recordings list for later usage.", "Device Model Parameter")]
        [NoConstraints]
        [Dependency(typeof(OsciCommandSynchronizedRule), new string[] { "C_OSZI_TRIGGER_ADDRESS" })]
        [ConstantBooleanDefault(true)]
        [DAWritable(Initial = false)]
        public BooleanDataObject ShowNewRecordings;

        /// <summary>
        /// Specifies how many class 2 oscilloscope recordings will be performed consecutively.
        /// </summary>
        [VirtualDeviceParameter]
        [DAWritableIfArgumentsAndParametersEqual("C_OSZI_MEASUREMENT.ExternalRecording", (object)false, IgnoreNotApplicableParameters = true)]
        [RevertToDefault]
        [NoConstraints]
        [Dependency(typeof(OsciCommandSynchronizedRule), new string[] { "C_OSZI_TRIGGER_ADDRESS" })]
        [Dependency(typeof(OsciServiceModeAdaption), new string[] { "$.UserInformation.UserCapabilities", "$.Capabilities" })]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.RecordCount.Label", "6c9cabe4-5a70-4db4-98d0-7c1cbcc11d98", "Number of recordings", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.RecordCount.Help", "9bd7042d-aa12-4662-b10b-91c05bc3389c", "Specifies the number of recordings that are performed consecutively.", "Device Model Parameter")]
        [ConstantU32Min((UInt32)1)]
        [DynamicU32Max(RecordCountMaxDefault)]
        [ConstantU32Default((UInt32)1)]
        [DAWritable(Initial = false)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.BEHAVIORUSED)]
        public U32DataObject RecordCount;

        /// <summary>
        /// Displays the amount of recordings to be performed within the current MultiRecording setting
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.RecordCount.Label", "23dbfba3-591f-411d-bb5c-2d10cc3c3e6d", "Number of recordings", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.RecordCount.Help", "7b5d5b15-f8d6-4b47-861a-795a3083e742", "Specifies the number of recordings that are performed consecutively.", "Device Model Parameter")]
        [Dependency(typeof(OsciRecordCountStatusRule), new string[] { "RecordCount", "ShowNewRecordings", "C_OSZI_MEASUREMENT.ExternalRecording" })]
        [NoConstraints]
        public LocalizedStringDataObject RecordCount_Info;

        /// <summary>
        /// Specifies the amplitude that is used for oscilloscope records.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.Label", "509c95a9-b58c-40aa-b986-d3375163e7dc", "Amplitude", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.Help", "7a4543ea-6a7b-49b5-950c-0395e49ae968", "The amplitude that is used for oscilloscope records.", "Device Model Parameter")]
        [ConstantUnit(UnitEnum.number)]
        [Dependency(typeof(OsciValueForwarder), new string[] { "C_OSZI_MEASUREMENT.Amplitude" })]
        [ApplicableIfArgumentsAndParametersEqual("C_OSZI_MEASUREMENT.ExternalRecording", (object)false)]
        [NoConstraints]
        [NoRevert]
        public OsciRecordAmplitudeDataObject C_OSZI_MEASUREMENT_Amplitude_Info;

        /// <summary>
        /// Specifies the recording length that is used for oscilloscope records.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.RecordLength.Label", "de23777c-17a1-4b16-ba40-059545f76c2d", "Recording Length", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.RecordLength.Help", "41b06db2-e89d-4bcf-967b-c5b41ed9dcb3", "The recording length that is used for oscilloscope records.", "Device Model Parameter")]
        [ConstantUnit(UnitEnum.Seconds)]
        [DynamicEnumerationEnum]
        [ConstantEnumerationDefault(0)]
        [NoConstraints]
        [Dependency(typeof(OsciValueForwarder), new string[] { "C_OSZI_MEASUREMENT.RecordLength" })]
        [Dependency(typeof(OsciRecordLengthEnumGenerator), new string[] { "$.UserInformation.UserCapabilities", "Osci_RecordDataSize" })]
        [ApplicableIfArgumentsAndParametersEqual("C_OSZI_MEASUREMENT.ExternalRecording", (object)false)]
        [NoRevert]
        public EnumerationDataObject C_OSZI_MEASUREMENT_RecordLength_Info;

        /// <summary>
        /// Specifies the timeout that the oscilloscope will wait for a trigger event.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerTimeout.Label", "f3e58d4b-8053-49b6-bce0-a7b11d4ccb44", "Trigger Timeout", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerTimeout.Help", "76e8b1a6-2d75-41fa-a4de-b99d1763ed3c", "The oscilloscope only triggers until the specified time is elapsed.", "Device Model Parameter")]
        [Dependency(typeof(OsciSummarizedStatusRule), new string[] { "C_OSZI_TIMEOUT.Infinite", "C_OSZI_TIMEOUT.Timeout", "C_OSZI_MEASUREMENT.ExternalRecording" })]
        [NoConstraints]
        [NoRevert]
        public LocalizedStringDataObject C_OSZI_TIMEOUT_Info;

        /// <summary>
        /// Specifies how the pretrigger time is used be the oscilloscope.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.PretriggerTime.Label", "903ca415-2948-46ec-a6d5-15f55d570586", "Pretrigger Time", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.PretriggerTime.Help", "4b857976-da84-4a0c-a6a9-ad2830b22f76", "The oscilloscope uses the specified pretrigger time.", "Device Model Parameter")]
        [Dependency(typeof(OsciSummarizedStatusRule), new string[] { "C_OSZI_PRETRIGGER.Automatic", "C_OSZI_PRETRIGGER.PretriggerTime", "C_OSZI_MEASUREMENT.ExternalRecording" })]
        [NoConstraints]
        [NoRevert]
        public LocalizedStringDataObject C_OSZI_PRETRIGGER_Info;

        /// <summary>
        /// Specifies at which event the oscilloscope should to trigger.
        /// </summary>
        [NoRevert]
        [Dependency(typeof(OsciTriggerEventSummaryRule), new string[] { "C_OSZI_TRIGGER_EVENT.FFPassTokenToAddress", "C_OSZI_TRIGGER_EVENT.FFProbeNodeToAddress", "C_OSZI_TRIGGER_EVENT.FFPassTokenResponseFromAddress", "C_OSZI_TRIGGER_EVENT.FFMissingPassTokenResponseFromAddress", "C_OSZI_TRIGGER_EVENT.FFProbeResponseFromAddress", "C_OSZI_TRIGGER_EVENT.FFMissingProbeResponseFromAddress", "C_OSZI_TRIGGER_EVENT.FFClaimLasFromAdress", "C_OSZI_TRIGGER_EVENT.FFTransferLasToAddress", "C_OSZI_TRIGGER_EVENT.PARequestFromAddress", "C_OSZI_TRIGGER_EVENT.PAResponseFromAddress", "C_OSZI_TRIGGER_EVENT.PAMissingResponseFromAddress", "C_OSZI_TRIGGER_EVENT.PAPassTokenToAddress", "C_OSZI_TRIGGER_EVENT.PAMissingPassTokenResponseFromAddress", "C_OSZI_TRIGGER_EVENT.MeasurementAlarm", "C_OSZI_TRIGGER_EVENT.MeasurementWarning", "C_OSZI_TRIGGER_ADDRESS_Info", "C_OSZI_TRIGGER_EVENT.InputLevel", "GUI_OSZI_TRIGGER_LEVEL", "C_OSZI_TRIGGER_EVENT.FramingError", "C_OSZI_TRIGGER_EVENT.CrcError" })]
        [NoConstraints]
        public LocalizedStringDataObject C_OSZI_TRIGGER_EVENT_Info;

        /// <summary>
        /// Specifies to which node address the oscilloscope should to trigger.
        /// </summary>
        [NoRevert]
        [Dependency(typeof(OsciSummarizedStatusRule), new string[] { "C_OSZI_TRIGGER_ADDRESS.AllAdresses", "C_OSZI_TRIGGER_ADDRESS.TriggerAddress" })]
        [NoConstraints]
        public LocalizedStringDataObject C_OSZI_TRIGGER_ADDRESS_Info;
    }

}
