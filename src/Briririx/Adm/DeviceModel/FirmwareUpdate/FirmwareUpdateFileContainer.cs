/*
 * Describes one selected firmware file: a writable path, metadata fields for file type, device
 * type, firmware version, protocol revision and languages, and a validity flag with its message.
 * Two separate constraints can reject a file. The first is attached to the path and refers to
 * FileDataValid and FileDataInvalidMessage. The second compares FileDeviceType with the parent's
 * ExpectedDeviceType. Only FileName and FileSupportedLanguages carry DAWritable.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin;
using Briririx.Adm.DeviceModel.DmaStructure.FirmwareUpdate;

namespace Briririx.Adm.DeviceModel.FirmwareUpdate
{
	public class FirmwareUpdateFileContainer : DataObjectContainerBase
	{
		/// <summary>
		/// FileExistsConstraint is given the names of the sibling members FileDataValid and
		/// FileDataInvalidMessage, so the path's validity and its error text are linked to those
		/// two objects rather than held on FileName itself.
		/// </summary>
		[ConstraintAttribute(typeof(FileExistsConstraint), "FileDataValid", "FileDataInvalidMessage")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileName.Label", "3e20808e-6ee4-4721-97c3-44a69ad7d172", "File Name", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileName.Help", "c9c71c2a-8d0f-46a2-a60c-5b4e1be5c4dd", "Full path to firmware file", "Device Model Parameter")]
		[DynamicAttribute("ErrorHelp")]
		[DAWritable]
		public StringDataObject FileName;


		[ConstantLabel("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileType.Label", "2af45535-704c-45fb-9d73-2ebf6678eea3", "File Type", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileType.Help", "e87849f1-f93c-4d96-95c5-6d76e6498114", "Type of the firmware file", "Device Model Parameter")]
		[NoConstraints]
		public StringDataObject FileType;

		/// <summary>
		/// The value to compare against is taken from ExpectedDeviceType one level up, so this
		/// check depends on the parent container having a member of that name.
		/// </summary>
		[Constraint(typeof(FirmwareDeviceTypeMatchesConstraint), "^.ExpectedDeviceType")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileDeviceType.Label", "e9b8b24f-c5fc-42bc-a6c0-313bebe3b791", "Device Type", "Device Model Parameter")]
		[ConstantErrorHelp("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileDeviceType.ErrorHelp", "00000000-0003-0000-0003-000000000012", "The selected firmware file cannot be downloaded into the current device.", "Error help that is shown if the firmware file is for another device type than the current DTM (e.g. DTM=HD2-DM-A, file=DM-AM)")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileDeviceType.Help", "742ad652-74fb-4645-9942-4b05b928a8fd", "Device Type this firmware file is for", "Device Model Parameter")]
		public StringDataObject FileDeviceType;


		[ConstantHelp("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileFirmwareVersion.Help", "e0eabb35-0b31-4f66-be80-5ea5640c821f", "Version of the firmware in the file", "Device Model Parameter")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileFirmwareVersion.Label", "7ad0e909-dd58-47e9-9a39-47da376fa64c", "Firmware Version", "Device Model Parameter")]
		[NoConstraints]
		public StringDataObject FileFirmwareVersion;



		[NoConstraints]
		[ConstantHelp("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileProtocolRevision.Help", "aa00b913-166a-439c-a222-10008b29a9c8", "Protocol Revision of the firmware in the file", "Device Model Parameter")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileProtocolRevision.Label", "7f0c81e7-5bc5-4377-a036-1e85bd738778", "Protocol Revision", "Device Model Parameter")]
		public StringDataObject FileProtocolRevision;


		/// <summary>
		/// The member is writable but marked not applicable, and its choices come from a dynamic
		/// enumeration instead of a fixed list.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileSupportedLanguages.Label", "62e7eb3e-7a27-4479-814f-1891caff40ef", "Firmware language", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "FirmwareUpdate_UpdateFile_FileSupportedLanguages.Help", "da9c8d20-cdcb-46a7-8e6c-4c13bb9c7ea1", "Firmware language", "Device Model Parameter")]
		[DynamicEnumerationEnum]
		[DAWritable, NoConstraints, IsNotApplicable]
		public EnumerationDataObject FileSupportedLanguages;

		/// <summary>
		/// The flag starts false, so a file counts as invalid until something sets it.
		/// </summary>
		[NoConstraints, ConstantBooleanDefault(false)]
		public BooleanDataObject FileDataValid;

		[NoConstraints]
		public LocalizedStringDataObject FileDataInvalidMessage;
	}

}//namespace FirmwareUpdate
