/*
 * Declares a pair of operations, Store and Restore, each taking a topology element.
 */
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    public interface IAlvatecTopologyProperties
    {
        void Store(TopologyElement te);
        void Restore(TopologyElement te);
    }
}
