using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// How an FDH-1 segment is commissioned: the offline GUI's commissioning type, and (through
	/// DatabaseHelper) a segment's status in the project database. TypicalSegment is the name the
	/// database management gives the commissioned state (its label names the commissioning report).
	/// </summary>
	public enum CommissioningTypeEnum
	{
		[EnumEntryLabel("Briririx.DataTypes.Strings", "CommissioningTypeEnum.Baseline", "97b5d8a9-96d7-43c7-9192-042d7297493e", "Baseline", "The segment is rated against its baseline (no commissioning).")]
		Baseline,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "CommissioningTypeEnum.Commissioned", "47176097-9a08-4623-9d2a-a202569d6204", "Commissioned ({0})", "The segment is rated against its latest commissioning; the value is that commissioning's label.")]
		Commissioned,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "CommissioningTypeEnum.BaselineReport", "59ac948f-41e3-480e-bb1e-4d2776c79343", "Baseline from report", "The baseline of the segment is taken from a snapshot report.")]
		BaselineReport,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "CommissioningTypeEnum.Customized", "f5e6a4cb-9a40-4482-b198-b72b8c3ec638", "Customized", "The customized segment: limits set by the user.")]
		Customized,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "CommissioningTypeEnum.CNI", "143896b1-384b-487d-aadd-bfd52feab18e", "CNI", "Commissioning in CNI mode.")]
		CNI,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "CommissioningTypeEnum.FDT_GSX", "7c20fc22-e065-4ec6-b98c-0f39fd3e1087", "FDT/GSX", "Commissioning through an FDT/GSX configuration; its limits are editable.")]
		FDT_GSX,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "CommissioningTypeEnum.FDH1FIXTURE", "3eedd089-0b7c-4664-9419-cc5e389cc964", "FDH-1 fixture", "Commissioning in FDH-1 fixture mode.")]
		FDH1FIXTURE,

		TypicalSegment = Commissioned
	}
}
