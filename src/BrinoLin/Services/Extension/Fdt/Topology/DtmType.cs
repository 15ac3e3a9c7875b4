using System;

namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// A DTM type the frame's catalogue holds (what CreateChildDtmRequest creates): its device
    /// type's name, vendor and version.
    /// </summary>
    [Serializable]
    public class DtmType
    {
        public readonly string Name;
        public readonly string Vendor;
        public readonly string Version;

        public DtmType(string name, string vendor, string version)
        {
            Name = name;
            Vendor = vendor;
            Version = version;
        }
    }
}
