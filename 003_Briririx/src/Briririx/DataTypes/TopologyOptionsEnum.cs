using System;

namespace Briririx.DataTypes
{
	/// <summary>
	/// Options of a segment's topology, as bits of the device's topology options parameter.
	/// </summary>
	[Flags]
	public enum TopologyOptionsEnum
	{
		SurgeProtectorAttached = 1
	}
}
