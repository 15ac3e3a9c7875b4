using System;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Root type of the elements of an ALVATEC topology tree (see TopologyElement).
	/// </summary>
	[Serializable]
	public abstract class TopologyElementBase
	{
	}
}
