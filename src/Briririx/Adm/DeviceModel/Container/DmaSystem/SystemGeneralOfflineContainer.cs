/*
 * Declares the offline data of the whole system as attribute-configured data objects. The raw
 * system record is refreshed per record and written through device parameter C_RAW. Commissioning
 * status and info are derived from its COMMISSIONING_DATE by the same rules the segment container
 * uses. IsMobile decides which of IsDmam and IsAdm applies.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
	#region Container definition
	public class SystemGeneralOfflineContainer: DataObjectContainerBase
	{
		[ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.IndividualRecords)]
		[DeviceParameterWritable("C_RAW")]
		public SystemRawRecordDataObject RAW_DATA;

		/// <summary>
		/// Same character and length rule as the segment tag: 1 to 32 letters, digits, parentheses,
		/// underscores, hyphens or dollars. It is persisted, but unlike the segment tag it carries
		/// no writability attributes.
		/// </summary>
		[NoConstraints()]
		[ConstantStringValidationRegex("[A-Za-z0-9()_\\-$]*", 1, 32)]
		[ConstantLabel("Briririx.Adm.DeviceModel", "SystemTag.Label", "9bdb98a9-2ddf-4825-9401-590a1168ac00", "Device Tag", "Device Model Parameter")]
		[Persistent()]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SystemTag.Help", "9839adaa-bfa6-4820-9d27-866403bea5c9", "Device Tag", "Device Model Parameter")]
		public StringDataObject Tag;

		/// <summary>
		/// Defaults to false, so unless it is changed, IsAdm is the applicable flag and IsDmam is
		/// not.
		/// </summary>
		[NoConstraints()]
		[ConstantBooleanDefault(false)]
		public BooleanDataObject IsMobile;

		/// <summary>
		/// Applicable only when IsMobile is true. IsAdm below covers the false case, so exactly one
		/// of the two applies for a given IsMobile value.
		/// </summary>
		[NoConstraints()]
		[ApplicableIfArgumentsAndParametersEqual("IsMobile",true)]
		public BooleanDataObject IsDmam;

		[NoConstraints()]
		[ApplicableIfArgumentsAndParametersEqual("IsMobile",false)]
		public BooleanDataObject IsAdm;

		/// <summary>
		/// Signed 8-bit value with a default of -1 from ConstantI8Default.
		/// </summary>
		[NoConstraints()]
		[ConstantI8Default(-1)]
		public I8DataObject FixedSegment;

		/// <summary>
		/// Recomputed by CommissioningStatusRule from RAW_DATA.COMMISSIONING_DATE, as
		/// CommissioningInfo is by CommissioningInfoRule.
		/// </summary>
		[NoConstraints()]
		[Dependency(typeof(CommissioningStatusRule), "RAW_DATA.COMMISSIONING_DATE")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "SystemIsCommissioned.Label", "6d65c0c2-b234-4780-b974-ad3b0b87fe04", "System Commissioning Status", "Indicates whether the System is already commissioned")]
		[ConstantTrueImage("DataTypes.Images", "General.Result.Success.16px", "b9e7d27c-92bf-4d73-bd13-f3821e3ef4ea")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SystemIsCommissioned.Help", "b4b4e166-9f69-499b-97cf-69303ff5c087", "System Commissioning Status", "Indicates whether the System is already commissioned")]
		public BooleanDataObject IsCommissioned;

		[NoConstraints()]
		[Dependency(typeof(CommissioningInfoRule), "RAW_DATA.COMMISSIONING_DATE")]
		public LocalizedStringDataObject CommissioningInfo;
	}
	#endregion
}
