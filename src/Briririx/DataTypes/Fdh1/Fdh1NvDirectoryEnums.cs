namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// The codes of the FDH-1's non-volatile memory directory: the storage a directory is read from
	/// and the type of each section in it, each a byte on the wire. The device's own numbers are not
	/// in the repository: the members stand under the names the callers use, numbered in that order.
	/// </summary>
	public static class Fdh1NvDirectoryEnums
	{
		public enum EStorageType : byte
		{
			Normal,
			ESTORAGE_TYPE_SYSTEM,
			Flash1 = 3,
			FbfFlash,
			// the device mapping gives the FRAM's section size with storage type 0's section count (type 1's
			// is the flash's, 056's segment management): the FRAM is the storage whose directory entries
			// carry the record ids (056's directory parser: Normal), by which the upload picks its records
			STORAGE_TYPE_FRAM = Normal
		}

		public enum ESectionType : byte
		{
			Free,
			Erased,
			NotEmpty,
			OperationalSegment,
			HistoricSegment,
			// 0x0b is no section type: a directory change to it erases the section (056's Sequence_EraseSection)
			SECTION_TYPE_SNAPSHOT = 0x0c,
			SECTION_TYPE_OSCILLOSCOPE,
			SECTION_TYPE_OSCILLOSCOPE_TPR,
			SECTION_TYPE_OSCILLOSCOPE_PD,
			SECTION_TYPE_SCOPADDATA,
			SECTION_TYPE_HISTORY_BUFFER,
			SECTION_TYPE_FAILURE_MARGIN,
			SECTION_TYPE_FAILURE_PROTOCOL,
			SECTION_TYPE_EXCESS,
			// the section writer's names of the two segment records: a historic segment (baseline
			// report or commissioning run) keeps its detailed limits, an operational one its known data
			SnapshotPart2 = HistoricSegment,
			SnapshotInclusion = OperationalSegment,
			// the upload GUI's names of the records it lists (inferred from how 056's upload reads each:
			// the snapshot-read types are its snapshot/commissioning reports, PD being the analysed exception report)
			SnapshotReport = SECTION_TYPE_SNAPSHOT,
			SnapshotReport_Filled = SECTION_TYPE_OSCILLOSCOPE_PD,
			ScalingReport = SECTION_TYPE_OSCILLOSCOPE_TPR,
			FailureMarginReport = SECTION_TYPE_FAILURE_MARGIN,
			HistoryRecording = SECTION_TYPE_HISTORY_BUFFER,
			OscilloscopeRecording = SECTION_TYPE_OSCILLOSCOPE
		}
	}
}
