/*
 * Holds a list of unsigned chunk identifiers as a sequence whose default tag is private,
 * constructed, number 0. When written to XML, it names every entry ChunkId before the shared
 * sequence writer runs.
 */
using System;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1AssignedChunks : Asn1SequenceOf<Asn1UnsignedInteger>
    {
        public static readonly Asn1AssignedChunks Empty = new Asn1AssignedChunks();

        public Asn1AssignedChunks()
            : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0))
        {
        }

        public Asn1AssignedChunks(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        protected override string XmlAsn1Tag
        {
            get { return "AssignedChunks"; }
        }

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            foreach (var item in Items)
            {
                // Entries are renamed on each write, so ids added by callers after decoding get
                // the same element name.
                item.XmlTag = "ChunkId";
            }
            base.SerializeData(contentNode, version);
        }
    }
}
