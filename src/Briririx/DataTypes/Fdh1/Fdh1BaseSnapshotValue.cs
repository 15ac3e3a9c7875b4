using System;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// A segment's base snapshot as the FDH-1 device models carry it: the snapshot store's XML and
	/// the revision it has in the project database.
	/// </summary>
	[Serializable]
	public class Fdh1BaseSnapshotValue : ICloneable
	{
		public Fdh1BaseSnapshotValue()
			: this(string.Empty, 0)
		{
		}

		public Fdh1BaseSnapshotValue(string data, uint revision)
		{
			this.Data = data;
			this.Revision = revision;
		}

		/// <summary>The snapshot store, serialized (Fdh1SnapshotHelper.SerializeSnapshotStore).</summary>
		public string Data { get; private set; }

		public uint Revision { get; private set; }

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
