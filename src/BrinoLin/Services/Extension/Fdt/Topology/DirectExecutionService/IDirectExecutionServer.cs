using System;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService
{
    /// <summary>
    /// The servers a DTM offers the other DTMs of the frame directly (they run in one process):
    /// the frame's topology management reaches a DTM instance's server of a service type through
    /// it, for the client of the calling DTM.
    /// </summary>
    public interface IDirectExecutionServer : IAbstractServer
    {
        /// <summary>
        /// The server of the service type answering the client, null where the DTM offers none;
        /// nestedCallHandle is the handle of the call chain the request belongs to (null: none).
        /// </summary>
        IAbstractServer GetDirectServer(Type serverType, IAbstractClient client, NestedCallHandle nestedCallHandle);
    }
}
