/*
 * Declares the data objects behind a device snapshot. SnapshotSystemContainer gathers board
 * identity, fieldbus type, quality and capability flags, and two power-supply voltage containers.
 * Further containers cover node signal level, segment alarm state and the online low and high
 * signal-level records. None of the classes has logic of its own: the attributes on their public
 * fields attach labels, help, units, formats, defaults and device parameter names, and derived
 * fields name a rule type and the paths they depend on. The three voltage-style containers share
 * the fields Actual, ActualMaximum, ActualMinimum and Quality, exposed through
 * IDoubleQualityContainer and IQualityContainer.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;
using PrireLin.Services.Implementation.Application.Communication;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.Container.Snapshot;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;

namespace Briririx.Adm.DeviceModel.Snapshot
{
	/// <summary>
	/// SessionOnlyContainerAttribute() here and SessionOnlyContainer() below name the same
	/// attribute, since C# lets the Attribute suffix be dropped.
	/// </summary>
	[SessionOnlyContainerAttribute()]
	public class SnapshotSystemContainer : ProgessStatusCommandContainer
	{
		/// <summary>
		/// Each label and help attribute gives a resource key, an identifier and English text for
		/// the same entry.
		/// </summary>
		[NoConstraints(), ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_ST_REV.Help", "3acd4a18-cd80-47eb-bed0-56670dc572c2", "Incremented always when data is stored in non-volatile memory", "Device Model Parameter"), VirtualDeviceParameter(), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_ST_REV.Label", "57e5974f-9e94-439d-9d95-c29433e3ef53", "Static Revision", "Device Model Parameter")]
		public U16DataObject D_ST_REV;

        [VirtualDeviceParameter(), ProcessClassAttributes()]
		public BoardTypeDataObject D_BOARD_TYPE;

		/// <summary>
		/// The dependency path is the plain string "D_BOARD_TYPE", matching the field name, so
		/// renaming that field must be mirrored here, in D_EXT_BOARD_TYPE and in the secondary
		/// supply fields.
		/// </summary>
		[NoConstraints(), DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), new[] { "D_BOARD_TYPE" })]
		public BooleanDataObject IsNotDartOrStandaloneBoardDetected;
		
        [VirtualDeviceParameter(), ProcessClassAttributes()]
		public BoardRedDataObject D_BOARD_RED;
		
        /// <summary>
        /// ExtBoardTypeRule takes both D_BOARD_TYPE and D_BOARD_RED as inputs, so either board
        /// field is a source for this combined value; its enumeration default is 65535.
        /// </summary>
        [VirtualDeviceParameter(), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.D_EXT_BOARD_TYPE.Label", "504e5475-c85b-44d7-888e-b5e126bb87d6", "Motherboard Type", "Device Model Parameter"), NoConstraints(), ConstantEnumerationDefault(65535), DependencyAttribute(typeof(ExtBoardTypeRule), new[] { "D_BOARD_TYPE", "D_BOARD_RED" })]
		public BoardCombinedTypeDataObject D_EXT_BOARD_TYPE;

        public Snapshot.SnapshotQuality BoardQuality;

        /// <summary>
        /// The secondary supply container below reaches back to D_BOARD_TYPE in this class.
        /// </summary>
        public D_U_PWR_PRI_Container D_U_PWR_PRI;
		
        public D_U_PWR_SEC_Container D_U_PWR_SEC;

		/// <summary>
		/// The field and its type share the name C_FIELDBUS_TYPE, which C# allows; the string
		/// "C_FIELDBUS_TYPE" in the two flags below refers to this field.
		/// </summary>
		[ProcessClassAttributes()]
		public C_FIELDBUS_TYPE C_FIELDBUS_TYPE;
		
        /// <summary>
        /// Both fieldbus flags start marked IsNotApplicable and depend on C_FIELDBUS_TYPE, FF
        /// through ApplicableIfFieldbusTypeIsFFRule and PA through
        /// ApplicableIfFieldbusTypeIsPARule.
        /// </summary>
        [NoConstraints(), IsNotApplicable(), DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsFFRule), new[] { "C_FIELDBUS_TYPE" })]
		public BooleanDataObject FieldbusTypeIsFF;

		[NoConstraints(), IsNotApplicable(), DependencyAttribute(typeof(ApplicableIfFieldbusTypeIsPARule), new[] { "C_FIELDBUS_TYPE" })]
		public BooleanDataObject FieldbusTypeIsPA;

		/// <summary>
		/// Allowed entries of SnapshotQualityEnum come from SnapshotOverallQualityEnumListProvider,
		/// and the default is entry 0.
		/// </summary>
		[NoConstraints(), ConstantEnumerationListProvider(typeof(SnapshotOverallQualityEnumListProvider)), ConstantEnumerationDefault(0), VirtualDeviceParameter(), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.MonitoringCurrentQuality.Label", "f0a69b50-51bd-4125-a87e-406321a6ef75", "Current Quality", "Device Model Parameter"), ConstantHelpAttribute("Briririx.Adm.DeviceModel", "Snapshot.MonitoringCurrentQuality.Help", "f76a3033-ac6f-42dd-b8f1-41d42a466323", "Current Quality", "Device Model Parameter")]
		public GenericNonExtendableEnumerationDataObject<DataTypes.Snapshot.SnapshotQualityEnum> MonitoringCurrentQuality;

        /// <summary>
        /// These flags and the date below have no rule attached, so nothing in these declarations
        /// derives their values.
        /// </summary>
        [NoConstraints()]
		public BooleanDataObject SupportsTrunkAlarms;

		[NoConstraints()]
		public BooleanDataObject SupportsNodeCouplerAlarms;

		[NoConstraints()]
		public BooleanDataObject SupportsAdmRevision5;

		[NoConstraints()]
		public BooleanDataObject IsMobile;

		[NoConstraints()]
		public DateTimeDataObject CommissioningDate;
	}
}

namespace Briririx.Adm.DeviceModel.Container.Snapshot
{
	/// <summary>
	/// Primary supply voltage in volts with its recorded maximum and minimum, each defaulting to
	/// NaN and formatted with one decimal, so 23.96 shows as 24.0.
	/// </summary>
	[SessionOnlyContainer()]
	public class D_U_PWR_PRI_Container : DataObjectContainerBase, IDoubleQualityContainer, IQualityContainer
	{
		/// <summary>
		/// Only Actual carries VirtualDeviceParameter. While a value is still NaN, every comparison
		/// against it is false.
		/// </summary>
		[ConstantDoubleDefault(double.NaN), NoConstraints(), ConstantUnit(UnitEnum.Volt), VirtualDeviceParameter(), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.PrimaryPowerSupplyVoltage.Label", "d67dbc02-8b7a-444e-9475-caccb9a65f4f", "Primary Power Supply Voltage", "Snapshot Parameter"), ConstantFormatString("{0:0.0}")]
		public DoubleDataObject Actual;

		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.PrimaryPowerSupplyVoltageMaximum.Label", "0dd28d90-b221-4a27-82b2-611c435b188a", "Max. Primary Power Supply Voltage", "Snapshot Parameter"), ConstantDoubleDefault(double.NaN), NoConstraints(), ConstantFormatString("{0:0.0}"), ConstantUnit(UnitEnum.Volt)]
		public DoubleDataObject ActualMaximum;

		[ConstantFormatString("{0:0.0}"), ConstantDoubleDefault(double.NaN), NoConstraints(), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.PrimaryPowerSupplyVoltageMinimum.Label", "83a82662-65e4-46df-b951-34dc42305621", "Min. Primary Power Supply Voltage", "Snapshot Parameter"), ConstantUnit(UnitEnum.Volt)]
		public DoubleDataObject ActualMinimum;

		public SnapshotDoubleQuality Quality;

		/// <summary>
		/// Explicit interface members return the public fields themselves, so code going through
		/// IDoubleQualityContainer sees the same objects as direct field access.
		/// </summary>
		DoubleDataObject IDoubleQualityContainer.Actual => Actual;

		DoubleDataObject IDoubleQualityContainer.ActualMaximum => ActualMaximum;

		DoubleDataObject IDoubleQualityContainer.ActualMinimum => ActualMinimum;

		SnapshotDoubleQuality IDoubleQualityContainer.Quality => Quality;

		/// <summary>
		/// The container label is the label of Actual, so Actual must be set before this is read,
		/// or the access throws.
		/// </summary>
		LocalizedString IQualityContainer.Label => Actual.Label.Value;
		/// <summary>
		/// Returns the SnapshotDoubleQuality field as SnapshotQuality, which compiles only because
		/// that type converts to SnapshotQuality.
		/// </summary>
		SnapshotQuality IQualityContainer.Quality => Quality;
	}

	[SessionOnlyContainer()]
	public class D_U_PWR_SEC_Container : DataObjectContainerBase, IDoubleQualityContainer, IQualityContainer
	{
		/// <summary>
		/// All three secondary values depend on "^.D_BOARD_TYPE" through
		/// DataObjectNotApplicableOnStandaloneBoard. D_BOARD_TYPE is not a field of this class but
		/// of SnapshotSystemContainer, which holds this container as D_U_PWR_SEC.
		/// </summary>
		[VirtualDeviceParameter(), DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard), new[] { "^.D_BOARD_TYPE" }), ConstantDoubleDefault(double.NaN), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SecondaryPowerSupplyVoltage.Label", "30c0aa9a-bf03-4fa8-99c4-8b129da75489", "Secondary Power Supply Voltage", "Snapshot Parameter"), ConstantFormatString("{0:0.0}"), ConstantUnit(UnitEnum.Volt), NoConstraints()]
		public DoubleDataObject Actual;

		[NoConstraints(), DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard), new[] { "^.D_BOARD_TYPE" }), ConstantFormatString("{0:0.0}"), ConstantDoubleDefault(double.NaN), ConstantUnit(UnitEnum.Volt), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SecondaryPowerSupplyVoltageMaximum.Label", "0af78f1a-0cab-4fc4-bc01-a966db8c1afa", "Max. Secondary Power Supply Voltage", "Snapshot Parameter")]
		public DoubleDataObject ActualMaximum;
		
        [ConstantDoubleDefault(double.NaN), ConstantFormatString("{0:0.0}"), ConstantUnit(UnitEnum.Volt), NoConstraints(), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.SecondaryPowerSupplyVoltageMinimum.Label", "200bc501-142e-4659-9363-353c8b5e24de", "Min. Secondary Power Supply Voltage", "Snapshot Parameter"), DependencyAttribute(typeof(DataObjectNotApplicableOnStandaloneBoard), new[] { "^.D_BOARD_TYPE" })]
		public DoubleDataObject ActualMinimum;

		public SnapshotDoubleQuality Quality;

		DoubleDataObject IDoubleQualityContainer.Actual => Actual;

		DoubleDataObject IDoubleQualityContainer.ActualMaximum => ActualMaximum;

		DoubleDataObject IDoubleQualityContainer.ActualMinimum => ActualMinimum;

		SnapshotDoubleQuality IDoubleQualityContainer.Quality => Quality;

		LocalizedString IQualityContainer.Label => Actual.Label.Value;
		SnapshotQuality IQualityContainer.Quality => Quality;
	}
}

namespace Briririx.Adm.DeviceModel.Snapshot
{
	/// <summary>
	/// Same shape as the supply containers but in millivolts, with all three values starting marked
	/// IsNotApplicable.
	/// </summary>
	public class SnapshotNodeSignalLevelContainer : DataObjectContainerBase, IDoubleQualityContainer, IQualityContainer
	{
		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Snapshot.NodeSignalLevel.Label", "f3189406-d19a-46aa-9e28-b5bf7a1d4189", "Node Signal Level", "Snapshot Parameter"), NoConstraints(), IsNotApplicable(), ConstantUnit(UnitEnum.Millivolt), ConstantFormatString("{0:0.0}"), VirtualDeviceParameter()]
		public DoubleDataObject Actual;

		[NoConstraints(), ConstantFormatString("{0:0.0}"), IsNotApplicable(), ConstantUnit(UnitEnum.Millivolt), ConstantDoubleDefault(double.NaN)]
		public DoubleDataObject ActualMaximum;

		[IsNotApplicable(), ConstantFormatString("{0:0.0}"), NoConstraints(), ConstantUnit(UnitEnum.Millivolt), ConstantDoubleDefault(double.NaN)]
		public DoubleDataObject ActualMinimum;
		
        public SnapshotDoubleQuality Quality;

		DoubleDataObject IDoubleQualityContainer.Actual => Actual;
		DoubleDataObject IDoubleQualityContainer.ActualMaximum => ActualMaximum;
		DoubleDataObject IDoubleQualityContainer.ActualMinimum => ActualMinimum;
		SnapshotDoubleQuality IDoubleQualityContainer.Quality => Quality;

		/// <summary>
		/// As in the supply containers, the label is taken from Actual.
		/// </summary>
		LocalizedString IQualityContainer.Label => Actual.Label.Value;
		SnapshotQuality IQualityContainer.Quality => Quality;
	}
}

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	/// <summary>
	/// Groups segment alarm data: the missing and unknown node records, a trunk alarm record and
	/// two flags derived from the alarm status.
	/// </summary>
	public class AlarmsOnlineContainer : DataObjectContainerBase
	{
		public DmaSegmentOnline_H1_LL_NODE_MISSING H1_LL_NODE_MISSING;
		
        public DmaSegmentOnline_H1_LL_NODE_UNKNOWN H1_LL_NODE_UNKNOWN;

		/// <summary>
		/// AlarmActive and WarningActive read the same "^.^.Alarm.D_ALARM_STATUS" path, one step
		/// further up than the "^." paths above. Separate rules derive each flag, so one status
		/// value drives both.
		/// </summary>
		[NoConstraints(), DependencyAttribute(typeof(SegmentAlarmPropagationRule), new[] { "^.^.Alarm.D_ALARM_STATUS" }), ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SegmentAlarmActive.Help", "c6aa6c9b-5b65-40f7-b047-473e41224e6d", "Segment Alarm Active", "Device Model Parameter"), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SegmentAlarmActive.Label", "c6aa6c9b-5b65-40f7-b047-473e4ba24e6d", "Alarm Active", "Device Model Parameter")]
		public BooleanDataObject AlarmActive;

		[NoConstraints(), ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SegmentWarningActive.Help", "c6aa6c9b-5b65-40f7-b047-477841224e6d", "Segment Warning Active", "Device Model Parameter"), DependencyAttribute(typeof(SegmentWarningPropagationRule), new[] { "^.^.Alarm.D_ALARM_STATUS" }), ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SegmentWarningActive.Label", "c6aa6c9b-5b65-40f7-b047-473e4ba2346d", "Warning Active", "Device Model Parameter")]
		public BooleanDataObject WarningActive;
		
        public DmaSegmentOnline_A_H1_TRUNKALARM A_H1_TRUNKALARM;
	}
}

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Online variant of DmaSegment_SIGNAL_LEVEL_Low that binds its template fields to device
    /// parameters.
    /// </summary>
    public class DmaSegmentOnline_SIGNAL_LEVEL_Low : DmaSegment_SIGNAL_LEVEL_Low
    {
        /// <summary>
        /// Actual reads D_H1_SIGNAL_LEVEL_MIN through the U16ToDouble filter.
        /// </summary>
        [ConstantDeviceFilter(typeof(U16ToDouble)), ProcessClassAttributes(), DeviceParameter("D_H1_SIGNAL_LEVEL_MIN")]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.Actual Actual;

        [DeviceParameter("AD_H1_LEVEL_LOW"), ProcessClassAttributes()]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.AlarmLow AlarmLow;

        /// <summary>
        /// Unlike AD_H1_LEVEL_LOW above, which is bound with DeviceParameter only, this field is
        /// writable to AC_H1_LEVEL_LOW. It sets ImplicitReadAfterWrite and adds a RefreshType
        /// context entry of AfterSend.
        /// </summary>
        [DeviceParameterWritable("AC_H1_LEVEL_LOW", ImplicitReadAfterWrite = true), ProcessClassAttributes(), ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.AfterSend)]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.AlarmLowConfigOnline AlarmLowConfig;

        /// <summary>
        /// ActualMinimum and ActualMaximum are not bound to device parameters;
        /// DoubleOnlineMinCalcRule and DoubleOnlineMaxCalcRule derive them from Actual.
        /// </summary>
        [DependencyAttribute(typeof(DoubleOnlineMinCalcRule), new[] { "Actual" }), ProcessClassAttributes()]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.ActualMinimum ActualMinimum;

        [DependencyAttribute(typeof(DoubleOnlineMaxCalcRule), new[] { "Actual" }), ProcessClassAttributes()]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN.ActualMaximum ActualMaximum;
    }

    /// <summary>
    /// Mirror of the low class for the high level. D_H1_SIGNAL_LEVEL_MAX, AD_H1_LEVEL_HIGH and
    /// AC_H1_LEVEL_HIGH replace the MIN and LOW names, with the same filter, write settings and
    /// min/max rules.
    /// </summary>
    public class DmaSegmentOnline_SIGNAL_LEVEL_High : DmaSegment_SIGNAL_LEVEL_High
    {
        [ConstantDeviceFilter(typeof(U16ToDouble)), DeviceParameter("D_H1_SIGNAL_LEVEL_MAX"), ProcessClassAttributes()]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX.Actual Actual;

        /// <summary>
        /// The verbatim string holds no escapes, so it equals "AD_H1_LEVEL_HIGH".
        /// </summary>
        [DeviceParameter(@"AD_H1_LEVEL_HIGH"), ProcessClassAttributes()]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX.AlarmHigh AlarmHigh;

        [DeviceParameterWritable("AC_H1_LEVEL_HIGH", ImplicitReadAfterWrite = true), ProcessClassAttributes(), ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.AfterSend)]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX.AlarmHighConfigOnline AlarmHighConfig;

        [DependencyAttribute(typeof(DoubleOnlineMinCalcRule), new[] { "Actual" }), ProcessClassAttributes()]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX.ActualMinimum ActualMinimum;

        [DependencyAttribute(typeof(DoubleOnlineMaxCalcRule), new[] { "Actual" }), ProcessClassAttributes()]
        public ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX.ActualMaximum ActualMaximum;
    }
}
