/*
 * Lets a data object expose the AlvatecTopologyObject that holds its topology tree.
 */
namespace Briririx.Shared.DataObjects
{
    using Briririx.DataTypes.ALVATECTopology;

	public interface IAlvatecTopology 
	{
		AlvatecTopologyObject TopologyTree { get; }
	}
}
