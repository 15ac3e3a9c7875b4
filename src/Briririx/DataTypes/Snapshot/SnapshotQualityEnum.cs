/*
 * Lists the overall qualities of a snapshot or commissioning report. Each member carries an
 * EnumEntryLabel that names the Briririx.DataTypes.Strings resources, a key, an identifier, its
 * English text and a shared note.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The quality a snapshot rates a segment (or a field device) with, from not set through the good
	/// states to out of specification and failure. The overall quality of the ADM and FDH-1 device
	/// models; its name is the tag of a snapshot or commissioning report in the FDH-1 database.
	/// </summary>
	public enum SnapshotQualityEnum
	{
		/// <summary>
		/// Members are numbered implicitly from 0 in declaration order. NotSet is 0, which is also
		/// the default value of an unset field of this type. Inserting or reordering members
		/// changes every stored number that follows.
		/// </summary>
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.NotSet", "6d75be54-a6f6-47d6-b946-dcafd95d80e5", "Not set", "Quality of a snapshot or commissioning report.")]
		NotSet,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.Excellent", "3b9b6791-90c0-4d23-975e-8acc3dee2e86", "Excellent", "Quality of a snapshot or commissioning report.")]
		Excellent,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.NoErrorBaseline", "6075089b-7c6a-4496-8a93-c22f2ce04619", "No error (baseline)", "Quality of a snapshot or commissioning report.")]
		NoErrorBaseline,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.Good", "e1f1157f-d4e7-49cf-9650-a149faabe1af", "Good", "Quality of a snapshot or commissioning report.")]
		Good,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.GoodWithWarning", "ac996e1f-bd2f-4864-b742-806ff2c1de61", "Good with warning", "Quality of a snapshot or commissioning report.")]
		GoodWithWarning,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.GoodIgnoredWarnings", "d66beded-528e-482e-8c46-712e389b5771", "Good (warnings ignored)", "Quality of a snapshot or commissioning report.")]
		GoodIgnoredWarnings,
		/// <summary>
		/// The key ends in Baseline, but the English text is plain "Maintenance required".
		/// </summary>
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.MaintenanceRequiredBaseline", "36d07bfe-8f41-429f-8b7f-4658f6d76d91", "Maintenance required", "Quality of a snapshot or commissioning report.")]
		MaintenanceRequiredBaseline,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.OutOfSpec", "b2e21a5e-ccd4-4c5d-9553-c64848ebb5ef", "Out of specification", "Quality of a snapshot or commissioning report.")]
		OutOfSpec,
		/// <summary>
		/// Together with GoodIgnoredWarnings, this is one of the two members that record that
		/// warnings were ignored.
		/// </summary>
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.OutOfSpecIgnoredWarnings", "8328321e-7599-47cf-be78-046f1e891e14", "Out of specification (warnings ignored)", "Quality of a snapshot or commissioning report.")]
		OutOfSpecIgnoredWarnings,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.Invalid", "d57788f8-6d96-4967-9a5e-2b754a576908", "Invalid", "Quality of a snapshot or commissioning report.")]
		Invalid,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.Disabled", "8c02be85-490e-4582-ab7f-2c6f14050a45", "Disabled", "Quality of a snapshot or commissioning report.")]
		Disabled,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.Fail", "a932a8c3-1113-42a9-9dce-3e15e358140a", "Failed", "Quality of a snapshot or commissioning report.")]
		Fail,
		/// <summary>
		/// Some names match STEQuality but the numbers differ, so convert by name and not by cast.
		/// Here Good is 3, OutOfSpec is 7 and NotBaselined is 12, while in STEQuality they are 2, 4
		/// and 14. Casting NotBaselined (12) would therefore yield STEQuality.Reported.
		/// </summary>
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotQualityEnum.NotBaselined", "3d8c43a5-7cb3-4c3d-a58a-c9b2eb0cdbb6", "Not baselined", "Quality of a snapshot or commissioning report.")]
		NotBaselined
	}
}
