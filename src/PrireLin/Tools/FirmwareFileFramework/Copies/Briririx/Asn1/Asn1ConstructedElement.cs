/*
 * Holds a constructed element's children in a list and serializes them in insertion order, both to
 * binary and into an XML content node. The base class adds each decoded child through AddChild and
 * reads the children back through GetChildren.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Constructed ASN1 elements are structured out of other ASN1 elements
    /// </summary>
    public class Asn1ConstructedElement : Asn1ConstructedElementBase
    {
        /// <summary>
        /// Backing list shared by Children, AddChild and GetChildren, so edits made through the
        /// public property change what gets serialized.
        /// </summary>
        readonly List<Asn1Element> children = new List<Asn1Element>();

        public Asn1ConstructedElement(Asn1RegistrationData regData) : base(regData)
        {
        }

        public List<Asn1Element> Children
        {
            get { return children; }
        }

        #region Asn1ConstructedElement overrides

        protected override void AddChild(int childNo, Asn1Element child)
        {
            children.Add(child);
        }

        protected override IList<Asn1Element> GetChildren()
        {
            return children;
        }

        #region Binary

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            foreach (Asn1Element child in children)
                child.SerializeBinary(firmwareWriter);
        }

        #endregion

        #region XML

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            foreach (Asn1Element child in children)
                child.SerializeXml(contentNode, version);
        }

        #endregion

        #endregion
    }
}
