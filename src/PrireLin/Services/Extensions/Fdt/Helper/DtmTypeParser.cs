using System.Collections.Generic;
using System.Xml;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// Reads the DTM types of the frame's catalogue document: each fdt:DtmDeviceType's
    /// fdt:VersionInformation (name, vendor, version), as a DTM's parameter document names its own
    /// type.
    /// </summary>
    public static class DtmTypeParser
    {
        /// <summary>
        /// The types of the given name and vendor (and version, where one is given), in document
        /// order.
        /// </summary>
        public static IList<DtmType> GetDtmTypes(string dtmTypesDocument, string name, string vendor, string version)
        {
            List<DtmType> types = new List<DtmType>();
            FdtXmlDocument document = new FdtXmlDocument(dtmTypesDocument, "x-schema:DTMInformationSchema.xml");
            foreach (XmlElement information in document.SelectNodes("//fdt:DtmDeviceType/fdt:VersionInformation"))
            {
                DtmType type = new DtmType(information.GetAttribute("name"), information.GetAttribute("vendor"), information.GetAttribute("version"));
                if (type.Name == name && type.Vendor == vendor && (version == null || type.Version == version))
                    types.Add(type);
            }
            return types;
        }
    }
}
