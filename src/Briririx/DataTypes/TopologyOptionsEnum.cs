using System;

namespace Briririx.DataTypes
{
	/// <summary>
	/// Options of a segment's topology, as bits of the device's topology options parameter.
	/// </summary>
	[Flags]
	public enum TopologyOptionsEnum
	{
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("Surge protector attached")]
		SurgeProtectorAttached = 1
	}
}
