/*
 * Describes the offline data of one segment as data objects whose behavior comes from attributes,
 * not code. RAW_DATA holds the device record. IsCommissioned and CommissioningInfo are both
 * derived from that record's COMMISSIONING_DATE through rules, so they follow whatever record was
 * last read. Tag is a persisted name whose writability depends on an IsMobile value.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	#region Container definition
	[DeviceModelOnlyContainer()]
	public class SegmentGeneralOfflineContainer: DataObjectContainerBase
	{
		/// <summary>
		/// Refreshed as individual records, and written back through the device parameter C_H1_RAW.
		/// The commissioning fields below read COMMISSIONING_DATE from this record.
		/// </summary>
		[ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.IndividualRecords)]
		[DeviceParameterWritable("C_H1_RAW")]
		public SegmentRawRecordDataObject RAW_DATA;

		/// <summary>
		/// Starts non-writable (Initial = false), and DAWritableIfTrueRule ties its writability to
		/// the value at $.General.IsMobile. The regex admits only letters, digits, parentheses,
		/// underscore, hyphen and dollar, with a length of 1 to 32, matching the error help text.
		/// </summary>
		[DAWritable(Initial = false)]
		[Dependency(typeof(DAWritableIfTrueRule), "$.General.IsMobile")]
		[NoConstraints()]
		[ConstantStringValidationRegex("[A-Za-z0-9()_\\-$]*", 1, 32)]
		[ConstantLabel("Briririx.Adm.DeviceModel", "SegmentTag.Label", "bd73370a-433f-4dda-9c3d-659121b437a5", "Segment Tag", "Device Model Parameter")]
		[Persistent()]
		[ConstantErrorHelp("Briririx.Adm.DeviceModel", "SegmentTag.ErrorHelp", "3f35edfe-0fc0-4666-b8fd-dd8e3c4238c6", "The length of Segment Tag is limited to 32 characters. Valid characters are A-Z, a-z, 0-9, _, -, (, ), $.", "Segment Tag Error Help")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SegmentTag.Help", "053bf3e9-6b31-43b9-a25c-0e5e13323916", "Segment Tag", "Device Model Parameter")]
		public StringDataObject Tag;

		[ProcessClassAttributes()]
		public ParameterTemplates.System.C_H1_ENABLE C_H1_ENABLE;

		/// <summary>
		/// Derived by CommissioningStatusRule from RAW_DATA.COMMISSIONING_DATE rather than stored.
		/// The success image is attached to the true state.
		/// </summary>
		[NoConstraints()]
		[Dependency(typeof(CommissioningStatusRule), "RAW_DATA.COMMISSIONING_DATE")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "SegmentIsCommissioned.Label", "8058e198-103b-45bf-ad58-8d3af8257055", "Segment Commissioning Status", "Indicates whether the Segment is already commissioned")]
		[ConstantTrueImage("DataTypes.Images", "General.Result.Success.16px", "d60c6c43-5c66-4f67-912f-cd6a29415076")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SegmentIsCommissioned.Help", "a38d5be9-a182-47a8-8922-4efb9c6cb1e2", "Segment Commissioning Status", "Indicates whether the Segment is already commissioned")]
		public BooleanDataObject IsCommissioned;

		/// <summary>
		/// Derived from the same COMMISSIONING_DATE as IsCommissioned, through
		/// CommissioningInfoRule, so the two stay consistent with one record.
		/// </summary>
		[NoConstraints()]
		[Dependency(typeof(CommissioningInfoRule), "RAW_DATA.COMMISSIONING_DATE")]
		public LocalizedStringDataObject CommissioningInfo;
	}
	#endregion
}
