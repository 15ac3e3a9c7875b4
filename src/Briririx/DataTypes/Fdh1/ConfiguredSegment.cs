using System;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// A segment as configured on the FDH-1 device: its section index, UUID, label and the
	/// revision (change counter) it was last written with. The device model lists them under
	/// SegmentManagement.ConfiguredSegments.
	/// </summary>
	[Serializable]
	public class ConfiguredSegment : ICloneable
	{
		public ConfiguredSegment(ushort sectionIndex, Guid uuid, string label, uint deviceRevision)
		{
			this.SectionIndex = sectionIndex;
			this.Uuid = uuid;
			this.Label = label;
			this.DeviceRevision = deviceRevision;
		}

		public ushort SectionIndex { get; private set; }

		public Guid Uuid { get; private set; }

		public string Label { get; private set; }

		public uint DeviceRevision { get; private set; }

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
