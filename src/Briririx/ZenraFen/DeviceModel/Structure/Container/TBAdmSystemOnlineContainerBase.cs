/*
 * Declares the connected-device parameters of the ADM system block on top of the offline
 * container: an LED flash command, the board type, the protocol and software revisions, the serial
 * number, two supply-voltage thresholds, an alarm record, a transducer status record, a firmware
 * update command and a derived board flag. Each field is a data object. Its attributes choose the
 * device filter that converts raw values, whether and in which block mode it may be written, and
 * the localized label and help entries it shows. For example, the serial number and software
 * revision bytes pass through filter 0 (byte array to ASCII) and then filter 1 (right padding to
 * 16). The supply thresholds go from float to double and display with one decimal. Decorate runs
 * the base decoration and then adjusts the write behaviour of FLASH_LEDS.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;

using Briririx.Adm.DeviceModel.DataObjects;

using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;

using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	/// <summary>
	/// Abstract, so only derived containers are instantiated. The fields declared here are added to
	/// those inherited from the offline container.
	/// </summary>
	public abstract class TBAdmSystemOnlineContainerBase : TBAdmSystemOfflineContainer
	{
		/// <summary label="FLASH_LEDS" type="DataObject">
		/// </summary>
		[DeviceParameterWritable]
		[NoConstraints]
		[ConstantDeviceFilter(typeof(U8ToBoolean))]
		[DAWritableInBlockMode(EBlockMode.ManagerProg)]
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.FLASH_LEDS", "fcb3a551-7035-451f-8c76-f92a852cc521", "FLASH_LEDS", "Device Parameter")]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.FLASH_LEDS.Help", "77e6e0f4-333a-4182-80de-767aa633f7a3", "FLASH_LEDS", "Device Parameter Help")]
		public BooleanDataObject FLASH_LEDS;

		/// <summary label="BOARD_TYPE" type="DataObject">
		/// </summary>
		[DeviceParameter]
		[NoConstraints]
		[ConstantDeviceFilter(typeof(U16ToI32))]
		[DynamicEnumerationDefault(1023)]
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.BOARD_TYPE", "b1698732-6803-4895-93a2-8eb22bb9d6e8", "BOARD_TYPE", "Device Parameter")]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.BOARD_TYPE.Help", "84da635c-5532-4dfd-8675-4fe273e607cc", "BOARD_TYPE", "Device Parameter Help")]
		[DynamicEnumerationEnum(typeof(BoardCombinedTypeEnumList.BoardTypeEnum))]
		public BoardCombinedTypeDataObject BOARD_TYPE;

		/// <summary label="ADM_PROTOCOL_REVISION" type="DataObject">
		/// </summary>
		[DeviceParameter]
		[NoConstraints]
		public U16DataObject ADM_PROTOCOL_REVISION;

		/// <summary label="ADM_SERIAL_NUMBER" type="DataObject">
		/// </summary>
		[DeviceParameter]
		[NoConstraints]
		[ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
		[ConstantDeviceFilter(1, typeof(StringPadRight), 16)]
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.ADM_SERIAL_NUMBER", "7ef33279-10d5-4f6d-8908-788cbb26ed65", "ADM_SERIAL_NUMBER", "Device Parameter")]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.ADM_SERIAL_NUMBER.Help", "07355abc-692a-400d-9361-e7a8f0d1bfa9", "ADM_SERIAL_NUMBER", "Device Parameter Help")]
		public StringDataObject ADM_SERIAL_NUMBER;

		/// <summary label="ADM_SOFTWARE_REVISION" type="DataObject">
		/// </summary>
		[DeviceParameter]
		[NoConstraints]
		[ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
		[ConstantDeviceFilter(1, typeof(StringPadRight), 16)]
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.ADM_SOFTWARE_REVISION", "b5a71d95-e359-4f34-ae91-75ea18fadcca", "ADM_SOFTWARE_REVISION", "Device Parameter")]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.ADM_SOFTWARE_REVISION.Help", "68ae2797-369e-4924-9960-388c53bfa3ac", "ADM_SOFTWARE_REVISION", "Device Parameter Help")]
		public StringDataObject ADM_SOFTWARE_REVISION;

		/// <summary label="U_PWR_HI_HI_OOS" type="DataObject">
		/// </summary>
		[DeviceParameter]
		[NoConstraints]
		[ConstantDeviceFilter(typeof(FloatToDouble))]
		[ConstantFormatString("{0:0.0}")]
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_HI_HI_OOS", "00cee4c9-d9dd-4a18-b4db-c230c6f30a16", "U_PWR_HI_HI_OOS", "Device Parameter")]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_HI_HI_OOS.Help", "ac350238-a05a-4e34-9e77-7510a7bac9df", "U_PWR_HI_HI_OOS", "Device Parameter Help")]
		public DoubleDataObject U_PWR_HI_HI_OOS;

		/// <summary label="U_PWR_LO_LO_OOS" type="DataObject">
		/// </summary>
		[DeviceParameter]
		[NoConstraints]
		[ConstantDeviceFilter(typeof(FloatToDouble))]
		[ConstantFormatString("{0:0.0}")]
		[ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_LO_LO_OOS", "a1144831-62a0-4dfc-816b-0a2e3492d418", "U_PWR_LO_LO_OOS", "Device Parameter")]
		[ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.System.U_PWR_LO_LO_OOS.Help", "abdc8362-5987-422e-a87e-88ae549bae0e", "U_PWR_LO_LO_OOS", "Device Parameter Help")]
		public DoubleDataObject U_PWR_LO_LO_OOS;

		/// <summary label="SYSTEM_ALARMS" type="DataObject">
		/// </summary>
		[DeviceParameter]
		public SystemAlarmsRecord SYSTEM_ALARMS;

		/// <summary>
		/// Carries the VirtualDeviceParameter attribute instead of DeviceParameter and has no label
		/// or help attributes. Its five raw bytes are decoded, and its Overall entry computed, by
		/// XDStatusRecord.RecordDeviceValue.
		/// </summary>
		[VirtualDeviceParameter]
		public XDStatusRecord XD_STATUS;

		/// <summary label="COMMISSIONING_CMD" type="DataObject">
		/// </summary>
		[DeviceParameterWritable("COMMISSIONING_CMD")]
		[ConstantDeviceFilter(typeof(FirmwareUpdateCommandDeviceFilter))]
		[NoConstraints]
		[DAWritableInBlockMode(EBlockMode.ManagerProg)]
		[DAWritable]
		[ReadParametersAfterWrite("FirmwareUpdate")]
		[ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.AfterFirmwareUpdate)]
		public BooleanDeviceCommandDataObject FirmwareUpdate;

		/// <summary>
		/// Has no device attribute, so it is not read from the device. Its state comes from the
		/// NotApplicableOnDartAndStandaloneBoard dependency, which is keyed on BOARD_TYPE, so it
		/// changes whenever the board type changes.
		/// </summary>
		[ApplicablePropagationInhibited]
		[Dependency(typeof(NotApplicableOnDartAndStandaloneBoard), "BOARD_TYPE")]
		[NoConstraints]
		public BooleanDataObject IsNotDartOrStandaloneBoard;

		/// <summary>
		/// Extends the base decoration with per-field settings that attributes alone do not express
		/// here.
		/// </summary>
		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			// The base call must come first, because the three assignments below then have the
			// last word over anything base decoration sets on FLASH_LEDS.
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			// Flip the LEDS in WRITE mode
			FLASH_LEDS.FreezeBeforeWrite = false;
			// Writes of FLASH_LEDS are taken out of session management.
			FLASH_LEDS.BypassSessionManagement = true;
			// A written FLASH_LEDS value is not reverted, so the write acts as a one-off command
			// rather than a pending edit.
			FLASH_LEDS.NoRevert = true;
		}
	}
}
