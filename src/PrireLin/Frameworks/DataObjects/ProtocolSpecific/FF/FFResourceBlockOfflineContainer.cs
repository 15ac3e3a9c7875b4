/*
 * Declares one field for each resource-block parameter, each bound by name through
 * DeviceParameter. The attributes sort the fields into groups: identification, state and the
 * FD_*_ACTIVE fields carry no DAWritable, while most configuration fields carry both DAWritable
 * and Persistent. The FFBitEnumerationDataObject fields show all 32 bits until SetVisibleMask
 * narrows their VisibleMask.
 */
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// The parameters of an FF resource block that a device model reads and configures (FF-891
	/// names): identification (manufacturer, device type and revision, serial number), resource
	/// state, features, shedding and fault state, alarm handling, write lock and the field
	/// diagnostics (FD_*: active conditions, their maps to the four NAMUR categories, masks,
	/// priorities, simulation and recommended action). A device model's block derives from it to
	/// give the enumerations and defaults of its device (ApplyTo).
	/// </summary>
	public class FFResourceBlockOfflineContainer : DataObjectContainerBase
	{
		/// <summary>
		/// RS_STATE through DD_REV, like FAULT_STATE and ITK_VER below, have no DAWritable.
		/// </summary>
		[DeviceParameter("RS_STATE")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<EResourceState> RS_STATE;

		[DeviceParameter("MANUFAC_ID")]
		[NoConstraints]
		public U32DataObject MANUFAC_ID;

		[DeviceParameter("DEV_TYPE")]
		[NoConstraints]
		public U16DataObject DEV_TYPE;

		[DeviceParameter("DEV_REV")]
		[NoConstraints]
		public U8DataObject DEV_REV;

		[DeviceParameter("DD_REV")]
		[NoConstraints]
		public U8DataObject DD_REV;

		/// <summary>
		/// FEATURES has no DAWritable, while FEATURES_SEL has DAWritable and Persistent; both are
		/// FFBitEnumerationDataObject, so each needs its own SetVisibleMask call to narrow
		/// VisibleValue.
		/// </summary>
		[DeviceParameter("FEATURES")]
		[NoConstraints]
		public FFBitEnumerationDataObject FEATURES;

		[DeviceParameter("FEATURES_SEL")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FEATURES_SEL;

		[DeviceParameter("SHRED_RCAS")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U32DataObject SHRED_RCAS;

		[DeviceParameter("SHRED_ROUT")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U32DataObject SHRED_ROUT;

		[DeviceParameter("FAULT_STATE")]
		[NoConstraints]
		public U8DataObject FAULT_STATE;

		/// <summary>
		/// SET_FSTATE, CLR_FSTATE, WRITE_LOCK and FD_SIMULATE are the four fields here with
		/// DAWritable but without Persistent.
		/// </summary>
		[DeviceParameter("SET_FSTATE")]
		[DAWritable]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ESetFState> SET_FSTATE;

		[DeviceParameter("CLR_FSTATE")]
		[DAWritable]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<EClrFState> CLR_FSTATE;

		[DeviceParameter("LIM_NOTIFY")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U8DataObject LIM_NOTIFY;

		[DeviceParameter("CONFIRM_TIME")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U32DataObject CONFIRM_TIME;

		[DeviceParameter("WRITE_LOCK")]
		[DAWritable]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<EResourceWriteLock> WRITE_LOCK;

		[DeviceParameter("ALARM_SUM")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFAlarmSummaryRecord ALARM_SUM;

		/// <summary>
		/// ACK_OPTION gets its bit labels from EAlarmSum through the generic type argument, not
		/// through SetVisibleMask.
		/// </summary>
		[DeviceParameter("ACK_OPTION")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public GenericNonExtendableBitEnumerationDataObject<EAlarmSum> ACK_OPTION;

		[DeviceParameter("WRITE_PRI")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U8DataObject WRITE_PRI;

		[DeviceParameter("ITK_VER")]
		[NoConstraints]
		public U16DataObject ITK_VER;

		/// <summary>
		/// Each of the four categories (FAIL, OFFSPEC, MAINT, CHECK) has an ACTIVE field with no
		/// DAWritable, plus MAP, MASK and PRI fields with DAWritable and Persistent.
		/// </summary>
		[DeviceParameter("FD_FAIL_ACTIVE")]
		[NoConstraints]
		public FFBitEnumerationDataObject FD_FAIL_ACTIVE;

		[DeviceParameter("FD_OFFSPEC_ACTIVE")]
		[NoConstraints]
		public FFBitEnumerationDataObject FD_OFFSPEC_ACTIVE;

		[DeviceParameter("FD_MAINT_ACTIVE")]
		[NoConstraints]
		public FFBitEnumerationDataObject FD_MAINT_ACTIVE;

		[DeviceParameter("FD_CHECK_ACTIVE")]
		[NoConstraints]
		public FFBitEnumerationDataObject FD_CHECK_ACTIVE;

		[DeviceParameter("FD_FAIL_MAP")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_FAIL_MAP;

		[DeviceParameter("FD_OFFSPEC_MAP")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_OFFSPEC_MAP;

		[DeviceParameter("FD_MAINT_MAP")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_MAINT_MAP;

		[DeviceParameter("FD_CHECK_MAP")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_CHECK_MAP;

		[DeviceParameter("FD_FAIL_MASK")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_FAIL_MASK;

		[DeviceParameter("FD_OFFSPEC_MASK")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_OFFSPEC_MASK;

		[DeviceParameter("FD_MAINT_MASK")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_MAINT_MASK;

		[DeviceParameter("FD_CHECK_MASK")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFBitEnumerationDataObject FD_CHECK_MASK;

		[DeviceParameter("FD_FAIL_PRI")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U8DataObject FD_FAIL_PRI;

		[DeviceParameter("FD_OFFSPEC_PRI")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U8DataObject FD_OFFSPEC_PRI;

		[DeviceParameter("FD_MAINT_PRI")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U8DataObject FD_MAINT_PRI;

		[DeviceParameter("FD_CHECK_PRI")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U8DataObject FD_CHECK_PRI;

		/// <summary>
		/// FD_SIMULATE is exchanged as one nine-byte record, and its getter also packs
		/// DIAGNOSTIC_VALUE, which itself has no DAWritable.
		/// </summary>
		[DeviceParameter("FD_SIMULATE")]
		[DAWritable]
		[NoConstraints]
		public FFDiagnosticSimulationRecord FD_SIMULATE;

		/// <summary>
		/// Unlike RS_STATE and the other enumerations here, FD_RECOMMEN_ACT is a plain
		/// EnumerationDataObject with no enum type argument.
		/// </summary>
		[DeviceParameter("FD_RECOMMEN_ACT")]
		[NoConstraints]
		public EnumerationDataObject FD_RECOMMEN_ACT;

		/// <summary>
		/// SERIAL_NUMBER and SW_REV use the same filter at index 0 as BLOCK_TAG and TAG_DESC in
		/// FFOfflineBlock, but unlike those they have no DAWritable or Persistent.
		/// </summary>
		[DeviceParameter("SERIAL_NUMBER")]
		[ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
		[NoConstraints]
		public StringDataObject SERIAL_NUMBER;

		[DeviceParameter("SW_REV")]
		[ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
		[NoConstraints]
		public StringDataObject SW_REV;
	}
}
