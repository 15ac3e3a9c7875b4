using System;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
	/// <summary>
	/// A value that carries an array of stored snapshots (SnapshotItem); the empty value holds none.
	/// </summary>
	[Serializable]
	public class SnapshotArrayValue : GenericArrayTypeBase<SnapshotItem>
	{
		public SnapshotArrayValue()
			: base(new SnapshotItem[0])
		{
		}

		public SnapshotArrayValue(SnapshotItem[] value)
			: base(value ?? new SnapshotItem[0])
		{
		}
	}
}
