using System;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// A record the FDH-1 keeps in its FRAM directory, as the upload and management GUIs list it:
	/// the segment it belongs to, its section type and its entry id (the record id).
	/// </summary>
	[Serializable]
	public class Fdh1UploadDirectoryItem : ICloneable
	{
		public Guid SegmentUuid { get; set; }

		public Fdh1NvDirectoryEnums.ESectionType SectionType { get; set; }

		public ushort EntryId { get; set; }

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
