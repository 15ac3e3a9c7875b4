/*
 * Gives each snapshot state the device reports a name and a localized label. Every label uses the
 * Briririx.DataTypes.Strings table, a key made of the enum name and the member name, and an
 * English text. Casting a reported number to the enum yields a named member only for 1 to 12; 0,
 * and any number from 13 up, gives an unnamed value that has no label here.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
	/// <summary>
	/// The state of a segment snapshot the device takes (its D_H1_SNAPSHOT_STATE); 0 before any
	/// state is reported, states above 17 are failures. The device's numbers are not in the
	/// repository: the names the device model uses are numbered in its order, the active states
	/// first, then those that end a snapshot or a step.
	/// </summary>
	public enum SnapshotStateEnum
	{
		/// <summary>
		/// Only InProgress has an explicit number, and each later member is one more than the one
		/// before it. So HoldInProgress is 2, IdleAfterSuccess is 8 and IdleAfterFinalStepSuccess
		/// is 12. Inserting, removing or moving a member renumbers every state after it, and the
		/// members then no longer match the numbers the device sends.
		/// </summary>
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.InProgress", "4df981ef-0e0b-47af-a973-75059853bd70", "In progress", "State of the segment snapshot the device takes.")]
		InProgress = 1,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.HoldInProgress", "7c5ca786-5e9e-4435-8fe7-3666f1a3fa69", "Hold in progress", "State of the segment snapshot the device takes.")]
		HoldInProgress,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.HoldRequestReceived", "9eef20e0-bcb4-42d7-be01-5db3288f884a", "Hold request received", "State of the segment snapshot the device takes.")]
		HoldRequestReceived,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.WaitingForStep", "78f90d96-32d5-49d5-9443-31e6ba223d59", "Waiting for step", "State of the segment snapshot the device takes.")]
		WaitingForStep,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.WaitingForAllOutputsReady", "15da8df7-2657-4f65-a637-3a3a77d68d23", "Waiting for all outputs ready", "State of the segment snapshot the device takes.")]
		WaitingForAllOutputsReady,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.ReadFinalOutputs", "fcc62724-1ff6-4946-85d5-261f2f7d1cb6", "Reading final outputs", "State of the segment snapshot the device takes.")]
		ReadFinalOutputs,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.SnapshotFinalCycle", "5b7faa9e-6ce9-4ccd-bd98-c35a2d294bc9", "Final cycle", "State of the segment snapshot the device takes.")]
		SnapshotFinalCycle,
		/// <summary>
		/// IdleAfterSuccess (8) through IdleAfterFinalStepSuccess (12) are the five ending states.
		/// Of these, SnapshotCanceled (10) and HoldRequestCanceled (11) end by cancelling rather
		/// than by success.
		/// </summary>
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.IdleAfterSuccess", "5c03d728-9e8a-42ec-8bcb-11631c2eac7e", "Idle after success", "State of the segment snapshot the device takes.")]
		IdleAfterSuccess,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.IdleAfterStepSuccess", "2f552de7-4c4f-4804-b723-52cbe4237288", "Idle after step success", "State of the segment snapshot the device takes.")]
		IdleAfterStepSuccess,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.SnapshotCanceled", "273c4ab6-6911-4015-876f-69599f54fb29", "Snapshot canceled", "State of the segment snapshot the device takes.")]
		SnapshotCanceled,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.HoldRequestCanceled", "6f16264c-2980-4df9-b793-fedbe65c131d", "Hold request canceled", "State of the segment snapshot the device takes.")]
		HoldRequestCanceled,
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotStateEnum.IdleAfterFinalStepSuccess", "58650130-dd99-4f34-bca0-74a5cbda7a7f", "Idle after final step success", "State of the segment snapshot the device takes.")]
		IdleAfterFinalStepSuccess
	}
}
