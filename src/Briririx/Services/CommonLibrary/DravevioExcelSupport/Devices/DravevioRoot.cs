using System.Xml;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices
{
    /// <summary>
    /// The root node of all items of a <see cref="DravevioItemCollection"/>.
    /// </summary>
    public class DravevioRoot : DravevioItem
    {
        /// <summary>
        /// Instantiates a new top level node.
        /// </summary>
        public DravevioRoot() : 
            base(new string[] { "Root" }, "Root")
        {
        }

        /// <summary>
        /// Instantiates a new top level node from serialized XML data.
        /// </summary>
        public DravevioRoot(XmlNode serializedXmlData) : 
            base(serializedXmlData)
        {
        }
    }
}
