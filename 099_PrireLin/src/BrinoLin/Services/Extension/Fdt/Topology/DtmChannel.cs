namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// A communication channel of a DTM in the FDT frame's topology (the parent a device DTM
    /// communicates through).
    /// </summary>
    public class DtmChannel
    {
    }
}
