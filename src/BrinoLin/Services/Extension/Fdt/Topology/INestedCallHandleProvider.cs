namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// Gives the handles of the nested calls (the chain of DTM-to-DTM calls) that the requests of
    /// a server currently run in, the innermost last; a server starting requests of its own passes
    /// the innermost on, so the frame knows the DTMs involved are already allocated.
    /// </summary>
    public interface INestedCallHandleProvider
    {
        NestedCallHandle[] NestedCallHandles { get; }
    }
}
