namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// The handle under which a chain of nested topology calls (a DTM calling into the frame on
    /// behalf of a call it is serving) runs.
    /// </summary>
    public class NestedCallHandle
    {
    }
}
