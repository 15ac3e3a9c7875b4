namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    using System;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    
    /// <summary>
    /// Represents a container used for Current and History Statistical Values of DMA segments.
    /// </summary>
    public class StatisticsOnlineContainer : DataObjectContainerBase
    {
        #region Data (Parameters with DataExchangeType Online)

        /// <summary>
        /// Number of Received Frames
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_RECEIVED_FRAMES.Label", "fe339430-8f30-49ee-b3f7-205d82c928db", "Number of Received Frames", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_RECEIVED_FRAMES.Help", "a45ba941-5c4e-4ead-9b2c-4ddd2b576bac", "Number of Received Frames", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        public U32DataObject D_H1_RECEIVED_FRAMES;

        /// <summary>
        /// Number of CRC Errors
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_CRC_ERRORS.Label", "c477d4c8-239d-416d-a7e8-449d54e0b5ac", "Number of CRC Errors", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_CRC_ERRORS.Help", "f90033ee-b9e8-4131-b7fb-ad0f29b3e3ca", "Number of frames with wrong CRC since entering UI-Mode or last reset", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        public U16DataObject D_H1_CRC_ERRORS;

        /// <summary>
        /// Number of Framing Errors
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FRAMING_ERRORS.Label", "217e0eee-9cb5-4730-9067-a9acf87956f8", "Number of Framing Errors", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FRAMING_ERRORS.Help", "98bfc3ad-7e0a-4a6c-a289-469b228eaa35", "Number of errors within the Fieldbus Frame since entering UI-Mode or last reset", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        public U16DataObject D_H1_FRAMING_ERRORS;

        #endregion

        #region Virtual

        /// <summary>
        /// Error Rating
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.CurrentErrorRating.Label", "708d36ae-859e-4d73-a2de-9133ce8c9fa8", "Error Rating", "Device Model Parameter (percentage formatted value)")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.CurrentErrorRating.Help", "37e06adb-2621-4d34-9dcf-ce28be9c5016", "Number of defective frames in current history period", "Device Model Parameter (percentage formatted value)")]
        [ParameterDependency(typeof(PercentageCalculationRule), new object[] { "{1:0.0 %}", "{1:0 %}" }, new string[] { "D_H1_RECEIVED_FRAMES", "D_H1_CRC_ERRORS", "D_H1_FRAMING_ERRORS" }, Usage=EConstraintDependencyUsage.Constraint)]
        [VirtualDeviceParameter]
        [NoConstraints]
        public StringDataObject CurrentErrorRating;

        #endregion

        #region States (Parameters with DataExchangeType State_Online)

        /// <summary>
        /// Number of Received Frames in currently running history period
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_RECEIVED_FRAMES_HIS_ACT.Label", "8b0d7b17-2a22-4469-85f8-47f39f4f2bdf", "Number of Received Frames", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_RECEIVED_FRAMES_HIS_ACT.Help", "74a3ca70-665e-4191-b293-b645b97c4a3e", "Number of Received Frames in currently running history period", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        [RequiredCapabilities(1)]
        public U32DataObject D_H1_RECEIVED_FRAMES_HIS_ACT;

        /// <summary>
        /// Number of Framing Errors in currently running history period
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FRAMING_ERRORS_HIS_ACT.Label", "22aad65c-e0df-4483-a8f0-181575d80874", "Number of Framing Errors", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FRAMING_ERRORS_HIS_ACT.Help", "7011e711-d24c-479f-9f18-3ebf98a6aa64", "Number of Framing Errors in currently running history period", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        [RequiredCapabilities(1)]
        public U32DataObject D_H1_FRAMING_ERRORS_HIS_ACT;

        /// <summary>
        /// Number of CRC Errors in currently running history period
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_CRC_ERRORS_HIS_ACT.Label", "17e217d1-9c26-4f9e-bc74-8a1425176be5", "Number of CRC Errors", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_CRC_ERRORS_HIS_ACT.Help", "4590198f-d326-491a-88cf-ef159d8802a8", "Number of CRC Errors in currently running history period", "Device Model Parameter")]
        [DeviceParameter]
        [NoConstraints]
        [RequiredCapabilities(1)]
        public U32DataObject D_H1_CRC_ERRORS_HIS_ACT;

        #endregion

        #region HistoryInterval (Parameters with DataExchangeType HistoryInterval)

        /// <summary>
        /// Number of Received Frames at selected History Point
        /// </summary>
        [ConstantU32Default(UInt32.MaxValue)]
        [DeviceParameter]
        [RequiredCapabilities(1)]
        [NoConstraints]
        public U32DataObject D_H1_RECEIVED_FRAMES_HIS_LAST;

        /// <summary>
        /// Number of Framing Errors at selected History Point
        /// </summary>
        [NoConstraints]
        [ConstantU32Default(UInt32.MaxValue)]
        [DeviceParameter]
        [RequiredCapabilities(1)]
        public U32DataObject D_H1_FRAMING_ERRORS_HIS_LAST;

        /// <summary>
        /// Number of CRC Errors at selected History Point
        /// </summary>
        [RequiredCapabilities(1)]
        [NoConstraints]
        [ConstantU32Default(UInt32.MaxValue)]
        [DeviceParameter]
        public U32DataObject D_H1_CRC_ERRORS_HIS_LAST;

        #endregion

        #region Virtual

        /// <summary>
        /// Indicates whether history statistics recording is still in progress.
        /// </summary>
        [ConstantBooleanDefault(false)]
        [NoConstraints]
        [Dependency(typeof(HistoryStatisticsRecordingInProgressRule), new string[]{ "D_H1_RECEIVED_FRAMES_HIS_LAST", "D_H1_FRAMING_ERRORS_HIS_LAST", "D_H1_CRC_ERRORS_HIS_LAST", "$.Management.D_NEXT_HISTORY_COUNTDOWN" }, Usage=EConstraintDependencyUsage.Constraint)]
        [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.RecordingInProgress.Help", "16c5f882-60aa-4402-9d03-2a74d367441c", "The ADM module is running since less than a History Period. Statistics will be shown as soon as a complete History Interval is recorded.", "Device Model Parameter")]
        [DynamicLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.RecordingInProgress.Label", "7b227d8f-0e79-4275-b258-44951225107a", "Recording first History Period...", "Device Model Parameter")]
        public BooleanDataObject RecordingInProgress;

        /// <summary>
        /// Number of Framing Errors in last history period
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.HistoryFramingErrors.Label", "0dd337b8-764d-496d-ac70-2972a369d622", "Number of Framing Errors", "Device Model Parameter (formatted value for user including number and percentage)")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.HistoryFramingErrors.Help", "9fc7d275-4563-4a4f-8a84-df6dd7c7d189", "Number of Framing Errors in last history period", "Device Model Parameter (formatted value for user including number and percentage)")]
        [ParameterDependency(typeof(PercentageCalculationRule), new object[] { "{0}" }, new string[] { "D_H1_RECEIVED_FRAMES_HIS_LAST", "D_H1_FRAMING_ERRORS_HIS_LAST" }, Usage=EConstraintDependencyUsage.Constraint)]
        [VirtualDeviceParameter]
        [NoConstraints]
        public StringDataObject HistoryFramingErrors;

        /// <summary>
        /// Number of CRC Errors in last history period
        /// </summary>
        [ParameterDependency(typeof(PercentageCalculationRule), new object[] { "{0}" }, new string[] { "D_H1_RECEIVED_FRAMES_HIS_LAST", "D_H1_CRC_ERRORS_HIS_LAST" }, Usage=EConstraintDependencyUsage.Constraint)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.HistoryCrcErrors.Label", "567c6e3d-8cda-4026-9053-43f79fe53d21", "Number of CRC Errors", "Device Model Parameter (formatted value for user including number and percentage)")]
        [NoConstraints]
        [VirtualDeviceParameter]
        [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.HistoryCrcErrors.Help", "0ae62c13-e9d5-46fe-aef2-816e78f39f21", "Number of CRC Errors in last history period", "Device Model Parameter (formatted value for user including number and percentage)")]
        public StringDataObject HistoryCrcErrors;

        /// <summary>
        /// Error Rating
        /// </summary>
        [ParameterDependency(typeof(PercentageCalculationRule), new object[] { "{1:0.0 %}", "{1:0 %}" }, new string[] { "D_H1_RECEIVED_FRAMES_HIS_LAST", "D_H1_CRC_ERRORS_HIS_LAST", "D_H1_FRAMING_ERRORS_HIS_LAST" }, Usage=EConstraintDependencyUsage.Constraint)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.HistoryErrorRating.Label", "32f871e1-df37-45d1-a0be-f59c1472cf10", "Error Rating", "Device Model Parameter (percentage formatted value)")]
        [NoConstraints]
        [VirtualDeviceParameter]
        [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.HistoryErrorRating.Help", "90d18f22-e05c-4028-8b33-e33ba4ebf73c", "Number of defective frames in last history period", "Device Model Parameter (percentage formatted value)")]
        public StringDataObject HistoryErrorRating;

        /// <summary>
        /// End of last History Period
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentStatistics.LastHistoryIntervalCompletedTime.Label", "1bc50c8e-9ca6-4c37-bd29-882bf9fa1993", "End of last History Period", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentStatistics.LastHistoryIntervalCompletedTime.Help", "634c94c5-53c4-4a11-b7ca-dd63be747dd7", "The date when the last History Period ended", "Device Model Parameter")]
        [ConstantFormatString("g")]
        [Dependency(typeof(LastHistoryTimeRule), new string[]{ "$.Management.D_LAST_HISTORY_TIMESTAMP", "$.Management.D_ACTUAL_TIME" }, Usage=EConstraintDependencyUsage.Constraint)]
        [VirtualDeviceParameter]
        [NoConstraints]
        public DateTimeDataObject LastHistoryIntervalCompleted;

        #endregion
    }
}
