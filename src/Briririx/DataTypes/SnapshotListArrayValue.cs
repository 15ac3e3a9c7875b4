using System;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
	/// <summary>
	/// A value that carries an array of snapshot list rows (SnapshotListItem); the empty value holds none.
	/// </summary>
	[Serializable]
	public class SnapshotListArrayValue : GenericArrayTypeBase<SnapshotListItem>
	{
		public SnapshotListArrayValue()
			: base(new SnapshotListItem[0])
		{
		}

		public SnapshotListArrayValue(SnapshotListItem[] value)
			: base(value ?? new SnapshotListItem[0])
		{
		}
	}
}
