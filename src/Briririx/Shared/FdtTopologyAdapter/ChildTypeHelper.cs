/*
 * Maps a DTM parameter document to a child description by the name attribute of its DtmDeviceType
 * version information, and maps three of those descriptions back to the same name strings.
 */
using PrireLin.Services.Extensions.Fdt.Helper;
using System.Xml;
using Briririx.Services.Application.Topology;

namespace Briririx.Shared.FdtTopologyAdapter
{
    public class ChildTypeHelper
    {
        /// <summary>
        /// The constructor is private, so the class is reached only through its static methods.
        /// </summary>
        ChildTypeHelper()
        {

        }

        public static EnumFcdChildDescription GetChildType(string fdtDtmParametersDocument)
        {
            FdtXmlDocument parametersDocument = new FdtXmlDocument(fdtDtmParametersDocument, "x-schema:DTMParameterSchema.xml");
            // A missing VersionInformation element or a missing name attribute skips the switch
            // and ends in Unknown.
            XmlNode node = parametersDocument.SelectSingleNode("/default:FDT/fdt:DtmDeviceType/fdt:VersionInformation");

            if (node != null)
            {
                XmlNode attribute = node.SelectSingleNode("@name");

                if (attribute != null)
                {
                    string attributeValue = attribute.InnerText;

                    // Matching is exact and case-sensitive: "DM-AM" gives DmAm, while "dm-am" or
                    // an extra space gives Unknown.
                    switch (attributeValue)
                    {
                        case "ALVATEC Port":
                            return (EnumFcdChildDescription.AlvatecPort);

                        case "HD2-DM-A":
                            return (EnumFcdChildDescription.Hd2DmA);

                        case "DM-AM":
                            return (EnumFcdChildDescription.DmAm);

                        case "QuameRen Diagnostic Server":
                            return (EnumFcdChildDescription.FcdDiagServerDescr);
                    }
                }
            }

            return (EnumFcdChildDescription.Unknown);
        }

        /// <summary>
        /// Inverse of GetChildType for three values only; FcdDiagServerDescr, Unknown and any other
        /// value give null.
        /// </summary>
        public static string GetDtmName(EnumFcdChildDescription childType)
        {
            switch (childType)
            {
                case EnumFcdChildDescription.Hd2DmA:
                    return ("HD2-DM-A");

                case EnumFcdChildDescription.DmAm:
                    return ("DM-AM");

                case EnumFcdChildDescription.AlvatecPort:
                    return ("ALVATEC Port");
            }
            return (null);
        }
    }
}
