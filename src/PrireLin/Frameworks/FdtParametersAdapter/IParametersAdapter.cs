using System.Xml;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// Converts between the FDT parameters of a DTM (the DtmDevice node of the frame's parameter
    /// document, with the DTM's tag) and the dataset of the adapter module.
    /// </summary>
    public interface IParametersAdapter
    {
        /// <summary>
        /// Writes the dataset's parameters into the DtmDevice node; tag is the DTM's tag.
        /// </summary>
        void GetParameters(XmlDocument doc, XmlElement dtmDeviceNode, out string tag);

        /// <summary>
        /// Takes the parameters the frame sets (the document and the DTM's tag) into the dataset.
        /// </summary>
        CoDIAException SetParameters(XmlDocument doc, string tag);
    }
}
