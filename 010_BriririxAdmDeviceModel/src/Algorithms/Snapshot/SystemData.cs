using System;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// The system values a snapshot entry holds.
	/// </summary>
	[Serializable]
	public class SystemData
	{
	}
}
