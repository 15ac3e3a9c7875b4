using System;
using System.Collections.Generic;
using System.Xml;

using PrireLin.Tools.FirmwareFileFramework.Crc;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Simple <see cref="Asn1ConstructedElement"/> which implements the ASN1 constructed type. Its content
    /// is a list of child elements.
    /// </summary>
    public class Asn1ConstructedElement : Asn1ConstructedElementBase
    {
        /// <summary>
        /// Stores all associated child elements of this <see cref="Asn1ConstructedElement"/>.
        /// </summary>
        private readonly List<Asn1Element> children = new List<Asn1Element>();

        /// <summary>
        /// Creates a new instance of the <see cref="Asn1ConstructedElement"/> class and registers it using the passed registration data.
        /// </summary>
        /// <param name="regData">Registration data of the element</param>
        public Asn1ConstructedElement(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        /// <summary>
        /// Gets a list of child elements of this one.
        /// </summary>
        public List<Asn1Element> Children
        {
            // The live list is returned, so callers can add or remove children directly.
            get { return children; }
        }

        #region Asn1Element implementation

        /// <summary>
        /// Used internally to add a new child element.
        /// </summary>
        /// <param name="childNo">Number of the child element to add</param>
        /// <param name="child">Element to add</param>
        protected override void AddChild(int childNo, Asn1Element child)
        {
            // childNo is ignored; children are kept in the order they are added.
            children.Add(child);
        }

        /// <summary>
        /// Used to get the list of child element.
        /// </summary>
        protected override IList<Asn1Element> GetChildren()
        {
            return children;
        }

        #region Asn1Element Binary Serialization

        /// <summary>
        /// Overriden to serialize the element to a binary stream.
        /// </summary>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // Children are written in list order, and that order is reproduced when reading.
            foreach (Asn1Element element in children)
            {
                element.SerializeBinary(firmwareWriter);
            }
        }
        #endregion

        #region Asn1Element XML Serialization

        /// <summary>
        /// Overriden to serialize the element to an XML.
        /// </summary>
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // Each child appends its own node under contentNode, which keeps the list order in the
            // XML.
            foreach (Asn1Element element in children)
            {
                element.SerializeXml(contentNode, version);
            }
        }
        #endregion

        #endregion
    }
}
