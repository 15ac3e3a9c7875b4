using System;

namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// A DTM type the frame's catalogue holds (what CreateChildDtmRequest creates).
    /// </summary>
    [Serializable]
    public class DtmType
    {
    }
}
