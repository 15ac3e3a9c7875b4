/*
 * Declares the data objects behind a firmware update session on top of the progress and status
 * command base. These cover the expected device type, the update file, the user commands, the
 * firmware source choice, and the result messages and image. The fields are public data objects
 * whose attributes supply labels, help texts, defaults, writability and persistence. The class has
 * no code of its own beyond an empty constructor.
 */
namespace Briririx.Adm.DeviceModel.FirmwareUpdate
{
	#region Used namespaces

	using Briririx.Adm.DeviceModel.DataObjects;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.DefaultTrees;
	
	#endregion //used namespaces

	#region Class <FirmwareUpate>
	
	/// <summary>
	/// Device Model Parameters for the firmware update
	/// </summary>
	public class FirmwareUpdateContainer : ProgessStatusCommandContainer
	{
		#region Constructors

			/// <summary><para>
			/// Creates a new instance of FirmwareUpdateContainer. 
			/// </para></summary>
			public FirmwareUpdateContainer()
			{
			}

		#endregion //Constructors

		#region Fields

		/// <summary>
		/// Holds a constant string default given in the attribute, with no constraints.
		/// </summary>
		[ConstantStringDefaultAttribute("HD2-DM-A")]
		[NoConstraintsAttribute()]
		public StringDataObject ExpectedDeviceType;

		/// <summary>
		/// Nested container whose members are declared in FirmwareUpdateFileContainer rather than
		/// here.
		/// </summary>
		public FirmwareUpdateFileContainer UpdateFile;

		/// <summary>
		/// The label and help attributes each carry a resource namespace, a key, an identifier,
		/// English text and a category string.
		/// </summary>
		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_CheckDevice.Label", "a23dd1f6-4126-4088-9499-72ee5f96e1e0", "Check Device", "Device Model Parameter")]
		[ConstantHelpAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_CheckDevice.Help", "5b0b2966-159b-4541-911f-7ffa45a4f581", "Read Product Code and Software Revision from the device", "Device Model Parameter")]
		[DAWritableAttribute()]
		[NoConstraintsAttribute()]
		public CommandDataObject CheckDevice;

		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_Browse.Label", "246f4706-5e70-41ac-83b1-2fd278f4d578", "Browse...", "Device Model Parameter")]
		[ConstantHelpAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_Browse.Help", "70f019b0-24bb-4579-a8c1-54aac014173d", "Browse for firmware file", "Device Model Parameter")]
		[DAWritableAttribute()]
		[NoConstraintsAttribute()]
		public CommandDataObject Browse;

		/// <summary>
		/// Start alone sets Initial=false on DAWritableAttribute, while Cancel, Restart and the
		/// other commands use the attribute's default.
		/// </summary>
		[DAWritableAttribute(Initial=false)]
		[NoConstraintsAttribute()]
		public CommandDataObject Start;

		[DAWritableAttribute()]
		[NoConstraintsAttribute()]
		public CommandDataObject Cancel;

		[DAWritableAttribute()]
		[NoConstraintsAttribute()]
		public CommandDataObject Restart;

		/// <summary>
		/// This is the only field in the container marked persistent. Its enumeration values come
		/// from FirmwareSourceEnum, and its default is the entry at 0.
		/// </summary>
		[PersistentAttribute()]
		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "InternalOrFile.Label", "f4a0c905-4ce0-4a71-8dd1-bdc7cc33a809", "Select firmware source", "FirmwareUpdate Session-Only Parameter")]
		[ConstantHelpAttribute("Briririx.Adm.DeviceModel", "InternalOrFile.Help", "07147221-5ba1-462a-9f89-52fcba15fe43", "Download the firmware provided with this DTM or load an external firmware file", "FirmwareUpdate Session-Only Parameter")]
		[DynamicEnumerationEnumAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.FirmwareSourceEnumList.FirmwareSourceEnum))]
		[ConstantEnumerationDefaultAttribute(0)]
		[DAWritableAttribute()]
		[NoConstraintsAttribute()]
		public EnumerationDataObject InternalOrFile;
		
		/// <summary>
		/// The result message strings and the image have no DAWritable attribute, unlike the
		/// commands and the source selection.
		/// </summary>
		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_MessageFinishedSuccessOrError.Label", "504c92b2-a4a1-4244-a9d9-e086bf77f48a", "SuccessOrError", "Device Model Parameter")]
		[ConstantHelpAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_MessageFinishedSuccessOrError.Help", "57c5081b-e3a5-42bd-9e68-25de66a31f3e", "SuccessOrError", "Device Model Parameter")]
		[NoConstraintsAttribute()]
		public StringDataObject MessageFinishedSuccessOrError;

		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_MessageCommErrorDescription.Label", "4dd58e06-7fcf-4b34-9740-0cf4c13cee39", "Error description", "Device Model Parameter")]
		[ConstantHelpAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_MessageCommErrorDescription.Help", "d51bd0d4-7f29-4a97-9841-86fd560c59f4", "Error description", "Device Model Parameter")]
		[NoConstraintsAttribute()]
		public StringDataObject MessageCommErrorDescription;

		/// <summary>
		/// Image for the finished state, typed as a localized image; its label and help carry the
		/// same text.
		/// </summary>
		[ConstantLabelAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_PictureFinished.Label", "4bc90f82-52de-4b30-a2f8-a0800f51c20e", "Image error or success", "Device Model Parameter")]
		[ConstantHelpAttribute("Briririx.Adm.DeviceModel", "FirmwareUpdate_PictureFinished.Help", "36e9ad04-727a-4c98-8a0d-72bbd93a8491", "Image error or success", "Device Model Parameter")]
		[NoConstraintsAttribute()]
		public LocalizedImageDataObject PictureFinished;

		#endregion //Fields
	}

	#endregion //Class <FirmwareUpate>
}
