using System;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// A record uploaded from the FDH-1, as the upload hands it to the GUI: its entry id (the record
	/// id), the change counter of the segment it was taken on, when it was recorded, its info text
	/// (the document's tag) and its content.
	/// </summary>
	[Serializable]
	public class Fdh1UploadContentItem
	{
		public Fdh1UploadContentItem(ushort entryId, uint changeCounter, DateTime recordingDate, string tag, string data)
		{
			EntryId = entryId;
			ChangeCounter = changeCounter;
			RecordingDate = recordingDate;
			Tag = tag;
			Data = data;
		}

		public ushort EntryId { get; private set; }

		public uint ChangeCounter { get; private set; }

		public DateTime RecordingDate { get; private set; }

		public string Tag { get; private set; }

		public string Data { get; set; }
	}
}
