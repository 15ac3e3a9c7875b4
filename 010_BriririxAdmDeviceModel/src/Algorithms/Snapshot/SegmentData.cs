using System;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// The segment values a snapshot entry holds.
	/// </summary>
	[Serializable]
	public class SegmentData
	{
	}
}
