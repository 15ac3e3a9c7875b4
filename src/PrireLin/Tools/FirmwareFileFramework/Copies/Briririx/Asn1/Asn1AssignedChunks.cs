/*
 * A sequence of unsigned integer chunk identifiers, written to XML under the tag AssignedChunks.
 */
using System;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1AssignedChunks : Asn1SequenceOf<Asn1UnsignedInteger>
    {
        #region Construction

        /// <summary>
        /// Default registration: private class, constructed content, data type 0.
        /// </summary>
        public Asn1AssignedChunks() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1AssignedChunks(Asn1RegistrationData regData) : base(regData) { }

        #endregion Construction

        #region Constants

        public static readonly Asn1AssignedChunks Empty = new Asn1AssignedChunks();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "AssignedChunks"; } }

        #endregion Properties

        #region Implementation of Asn1SequenceOf

        /// <summary>
        /// Every item's XmlTag is set to ChunkId on the items themselves before the base class
        /// writes them.
        /// </summary>
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // rename child node
            foreach (var item in Items) item.XmlTag = "ChunkId";

            // now serialize via base
            base.SerializeData(contentNode, version);
        }

        #endregion Implementation of Asn1SequenceOf
    }
}
