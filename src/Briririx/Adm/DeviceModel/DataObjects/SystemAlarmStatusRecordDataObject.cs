using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	/// <summary>
	/// Class representing the content of FI565 register D_ALARM_STATUS and
	/// allows access to the contained information as well as it is used to
	/// convert the information into a value object and vice versa.
	/// </summary>
	public class SystemAlarmStatusRecordDataObject : SimpleRecordDataObjectBase
	{
		#region bitmaskconstants

		// constants used to extract relevant bits of device value for customer relevant items
		protected const ushort SYSTEM_RELATED_ALARM_CONST      = 1;
		/// <summary>
		/// Each constant is a single bit of the 16 bit register: 1 is bit 0, 2 is bit 1 and 128 is
		/// bit 7. Bits 2 to 6 have no constant, so they read back as 0 and are ignored when the
		/// register is decoded.
		/// </summary>
		protected const ushort SYSTEM_RELATED_WARNING_CONST    = 2;
		protected const ushort HARDWARE_FAILURE_CONST          = 128;
		/// <summary>
		/// Segment alarms use bits 8 to 11 (256, 512, 1024, 2048), one bit per segment, numbered in
		/// segment order.
		/// </summary>
		protected const ushort SEGMENT0_ALARM_ACTIVE_CONST     = 256;
		protected const ushort SEGMENT1_ALARM_ACTIVE_CONST     = 512;
		protected const ushort SEGMENT2_ALARM_ACTIVE_CONST     = 1024;
		protected const ushort SEGMENT3_ALARM_ACTIVE_CONST     = 2048;
		/// <summary>
		/// Segment warnings use bits 12 to 15 (4096 to 32768). Bit n of this group belongs to
		/// segment n, the same as in the alarm group.
		/// </summary>
		protected const ushort SEGMENT0_WARNING_ACTIVE_CONST   = 4096;
		protected const ushort SEGMENT1_WARNING_ACTIVE_CONST   = 8192;
		protected const ushort SEGMENT2_WARNING_ACTIVE_CONST   = 16384;
		protected const ushort SEGMENT3_WARNING_ACTIVE_CONST   = 32768;

		#endregion

		/// <summary>
		/// A flag that indicates whether a non segment related error or warning exists
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "SystemRelatedAlarmActive.Label", "740a319f-7f6b-483c-a9fd-0f04e6937e37", "System Related Alarm Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "SystemRelatedAlarmActive.Help", "8dfcfc2a-451c-4889-9b3f-4732ccfd33ef", "System Related Alarm Active",
			"Device Model Parameter")]
		public BooleanDataObject SystemAlarmActive;

		/// <summary>
		/// A flag that indicates whether a non segment related error or warning exists
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "SystemRelatedWarningActive.Label", "c2603a93-423a-4437-b4dc-ace53954054c", "System Related Warning Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "SystemRelatedWarningActive.Help", "c57e784b-069b-476d-ba73-5b4d5f33b1cf", "System Related Warning Active",
			"Device Model Parameter")]
		public BooleanDataObject SystemWarningActive;

		/// <summary>
		/// A flag that indicates whether the system is HW defective
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "HardwareFailure.Label", "43178798-a9ed-45d1-b97e-1a739070a2ea", "Hardware Failure",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "HardwareFailure.Help", "ebbca4bb-7038-43f2-9dc8-22b3f94e92e1", "Hardware Failure",
			"Device Model Parameter")]
		public BooleanDataObject HardwareFailure;

		// - new segment dependent parameters

		/// <summary>
		/// A flag that indicates whether an error exist in segment 0
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment0AlarmActive.Label", "24a8592b-9919-47c5-8e33-c772bc851938", "Alarm Segment 0 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment0AlarmActive.Help", "8ee76485-8904-4045-8636-c79549921669", "Alarm Segment 0 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment0AlarmActive;

		/// <summary>
		/// A flag that indicates whether an error exist in segment 1
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment1AlarmActive.Label", "2be3e42d-eee7-4d0b-9299-b5c0801d6449", "Alarm Segment 1 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment1AlarmActive.Help", "21f2379e-c720-4910-98a7-1a258472a4e1", "Alarm Segment 1 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment1AlarmActive;

		/// <summary>
		/// A flag that indicates whether an error exist in segment 2
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment2AlarmActive.Label", "d4719385-3989-4361-8747-5132350dab3a", "Alarm Segment 2 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment2AlarmActive.Help", "a73ba8e9-d3ec-4d8c-b949-a53871efd539", "Alarm Segment 2 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment2AlarmActive;

		/// <summary>
		/// A flag that indicates whether an error exist in segment 3
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment3AlarmActive.Label", "4ab57a9f-dd8e-46eb-ae2e-0efc70c41b49", "Alarm Segment 3 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment3AlarmActive.Help", "485260e1-cc3c-4de0-8ef4-5cc5e8acc6d3", "Alarm Segment 3 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment3AlarmActive;

		/// <summary>
		/// A flag that indicates whether a warning exist in segment 0
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment0WarningActive.Label", "4b7ba5f9-3bc0-46e8-9b97-f8a5c07c3701", "Warning Segment 0 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment0WarningActive.Help", "5ee7f1d2-e46e-49fc-a3f9-2cfbb8352bcd", "Warning Segment 0 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment0WarningActive;

		/// <summary>
		/// A flag that indicates whether a warning exist in segment 1
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment1WarningActive.Label", "1ca30921-57f2-49b7-bf71-adbb5f3e477d", "Warning Segment 1 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment1WarningActive.Help", "928ebafe-80df-4631-a4c9-49c9515cc981", "Warning Segment 1 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment1WarningActive;

		/// <summary>
		/// A flag that indicates whether a warning exist in segment 2
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment2WarningActive.Label", "4d26d32e-6dd7-4e2c-8f66-ffeadedfcbb2", "Warning Segment 2 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment2WarningActive.Help", "4d33d986-ac27-453e-9261-d92fabbc325d", "Warning Segment 2 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment2WarningActive;

		/// <summary>
		/// A flag that indicates whether a warning exist in segment 3
		/// </summary>
		[NoConstraints ()]
		[ConstantLabel(
			"Briririx.Adm.DeviceModel", "Segment3WarningActive.Label", "403e5481-a5c3-4c7b-b5c6-b02362622a7e", "Warning Segment 3 Active",
			"Device Model Parameter")]
		[ConstantHelp(
			"Briririx.Adm.DeviceModel", "Segment3WarningActive.Help", "37f0bad0-0c93-45e3-a724-ffb662314e44", "Warning Segment 3 Active",
			"Device Model Parameter")]
		public BooleanDataObject Segment3WarningActive;

		/// <summary>
		/// Returns the record content as a value object
		/// </summary>
		/// <returns>Value object containing the values of all fields</returns>
		public override CoDIAValue RecordDeviceValue
		{
			// The register value is rebuilt from the eleven flags by OR-ing their bits. For
			// example, a segment 0 alarm with a segment 0 warning gives 256 + 4096 = 4352. A set
			// flag always maps to exactly one bit, so the flags cannot overlap.
			get
			{
				// Starting from 0 means every unmapped bit, and every flag that is false, ends up
				// as 0 in the result.
				ushort deviceValue = 0;
				if(SystemAlarmActive.Value)
					deviceValue |= SYSTEM_RELATED_ALARM_CONST;
				if(SystemWarningActive.Value)
					deviceValue |= SYSTEM_RELATED_WARNING_CONST;
				if(HardwareFailure.Value)
					deviceValue |= HARDWARE_FAILURE_CONST;
				if(Segment0AlarmActive.Value)
					deviceValue |= SEGMENT0_ALARM_ACTIVE_CONST;
				if(Segment1AlarmActive.Value)
					deviceValue |= SEGMENT1_ALARM_ACTIVE_CONST;
				if(Segment2AlarmActive.Value)
					deviceValue |= SEGMENT2_ALARM_ACTIVE_CONST;
				if(Segment3AlarmActive.Value)
					deviceValue |= SEGMENT3_ALARM_ACTIVE_CONST;
				if(Segment0WarningActive.Value)
					deviceValue |= SEGMENT0_WARNING_ACTIVE_CONST;
				if(Segment1WarningActive.Value)
					deviceValue |= SEGMENT1_WARNING_ACTIVE_CONST;
				if(Segment2WarningActive.Value)
					deviceValue |= SEGMENT2_WARNING_ACTIVE_CONST;
				if(Segment3WarningActive.Value)
					deviceValue |= SEGMENT3_WARNING_ACTIVE_CONST;
				return(new U16Value(deviceValue));
			}
			set
			{
				// The value must be a U16Value, otherwise the cast throws. A wider register value
				// cannot be passed in here.
				ushort deviceValue = ((U16Value)value).Value;

				// extract and store bit information into attributes
				SystemAlarmActive.DeviceValue = new BooleanValue(((deviceValue & SYSTEM_RELATED_ALARM_CONST) != 0 ? true : false));
				SystemWarningActive.DeviceValue = new BooleanValue(((deviceValue & SYSTEM_RELATED_WARNING_CONST) != 0 ? true : false));
				HardwareFailure.DeviceValue = new BooleanValue(((deviceValue & HARDWARE_FAILURE_CONST) != 0 ? true : false));
				Segment0AlarmActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT0_ALARM_ACTIVE_CONST) != 0 ? true : false));
				Segment1AlarmActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT1_ALARM_ACTIVE_CONST) != 0 ? true : false));
				Segment2AlarmActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT2_ALARM_ACTIVE_CONST) != 0 ? true : false));
				Segment3AlarmActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT3_ALARM_ACTIVE_CONST) != 0 ? true : false));
				Segment0WarningActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT0_WARNING_ACTIVE_CONST) != 0 ? true : false));
				Segment1WarningActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT1_WARNING_ACTIVE_CONST) != 0 ? true : false));
				Segment2WarningActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT2_WARNING_ACTIVE_CONST) != 0 ? true : false));
				Segment3WarningActive.DeviceValue = new BooleanValue(((deviceValue & SEGMENT3_WARNING_ACTIVE_CONST) != 0 ? true : false));
			}
		}
	}
}
