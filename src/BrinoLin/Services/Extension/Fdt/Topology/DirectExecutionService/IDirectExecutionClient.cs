using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService
{
    /// <summary>
    /// The frame side of the direct execution service (it gets no answers of its own: each direct
    /// server answers the client it was reached for).
    /// </summary>
    public interface IDirectExecutionClient : IAbstractClient
    {
    }
}
