/*
 * Models a constructed element with application tag 14 that holds an optional list of chunk IDs
 * (context tag 1) and a list of configuration target IDs (context tag 2). During parsing, the base
 * class uses ContextTypeMapping to choose a type for each child tag, then passes each child to
 * AddChild, which stores it in one of two fields. Binary and XML output both write the chunk list
 * first, and only when it is non-empty, followed by the target IDs.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1 {

    using System.Collections.Generic;
    using System.Xml;
    using PrireLin.Tools.FirmwareFileFramework;


    public class Asn1ConfigurationRoot : Asn1ConstructedElementBase {

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 14u);
        private static readonly Asn1RegistrationData AssignedChunksRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 1u);
        private static readonly Asn1RegistrationData ConfigurationTargetIdsRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 2u);


        private Asn1AssignedChunks assignedChunks;
        private Asn1ConfigurationTargetIds targetIds;


        public List<Asn1UnsignedInteger> ChunkIds {
            get {
                // The getter creates an empty chunk list on first access, so callers can add IDs
                // directly to the returned list.
                if (this.assignedChunks == null) this.assignedChunks = new Asn1AssignedChunks();
                return this.assignedChunks.Items;
            }
        }

        public List<Asn1ConfigurationTargetId> TargetIds {
            get { return this.targetIds.Items; }
        }

        public Asn1ConfigurationTargetId this[string targetId] {
            get {
                // This is a linear scan by exact string match that returns the first hit, or null
                // when no target matches.
                foreach (Asn1ConfigurationTargetId t in this.targetIds.Items) if (t.TargetId.Value == targetId) return t;
                return null;
            }
        }

        public Asn1ConfigurationTargetId this[int index] {
            get {
                // Out-of-range indexes fail here with the parameter name rather than inside the
                // list wrapper.
                if (index < 0 || index >= this.targetIds.Items.Count) throw new System.ArgumentOutOfRangeException("index");
                return this.targetIds[index];
            }
        }


        public Asn1ConfigurationRoot() : base(DefaultRegistrationData) {
            this.targetIds = new Asn1ConfigurationTargetIds();
        }

        private Asn1ConfigurationRoot(Asn1RegistrationData regData) : base(regData) {
            Asn1RegistrationData tmp = DefaultRegistrationData;
            // Only the default registration data is accepted, and the message shows both the
            // expected and passed values.
            if (!tmp.Equals(regData)) throw new System.ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
            this.targetIds = new Asn1ConfigurationTargetIds();
        }


        protected override Dictionary<Asn1RegistrationData, System.Type> ContextTypeMapping {
            get {
                // A new dictionary is built on every access, so callers cannot alter the mapping.
                Dictionary<Asn1RegistrationData, System.Type> res = new Dictionary<Asn1RegistrationData, System.Type>();
                res.Add(AssignedChunksRegData, typeof(Asn1AssignedChunks));
                res.Add(ConfigurationTargetIdsRegData, typeof(Asn1ConfigurationTargetIds));
                return res;
            }
        }

        protected override void AddChild(int childNo, Asn1Element child) {
            Asn1RegistrationData regData = child.RegistrationData;
            if (regData.Equals(AssignedChunksRegData)) this.assignedChunks = this.ValidateAddedChild<Asn1AssignedChunks>(child, childNo);
            else if (regData.Equals(ConfigurationTargetIdsRegData)) this.targetIds = this.ValidateAddedChild<Asn1ConfigurationTargetIds>(child, childNo, 0, 1, this.assignedChunks);
            else throw new System.Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", this.GetType(), (child == null ? "null" : child.GetType().ToString())));
        }

        protected override IList<Asn1Element> GetChildren() {
            // The first entry is null when no chunk list was ever read or requested.
            return new Asn1Element[] { this.assignedChunks, this.targetIds };
        }


        protected override void SerializeData(FirmwareWriter firmwareWriter) {
            // An empty chunk list is omitted, so touching ChunkIds alone adds nothing to the
            // output.
            if (this.assignedChunks != null && this.assignedChunks.Items.Count > 0)
                this.assignedChunks.SerializeBinary(firmwareWriter, AssignedChunksRegData);
            base.SerializeChildData(this.targetIds, Asn1ConfigurationTargetIds.Empty, ConfigurationTargetIdsRegData, firmwareWriter);
        }

        protected override void SerializeData(System.Xml.XmlNode contentNode, System.Version version) {
            if (this.assignedChunks != null && this.assignedChunks.Items.Count > 0) this.assignedChunks.SerializeXml(contentNode, version, AssignedChunksRegData);
            base.SerializeChildData(this.targetIds, Asn1ConfigurationTargetIds.Empty, ConfigurationTargetIdsRegData, contentNode, version);
        }


        protected override string XmlAsn1Tag {
            // This is the XML element name used for this node.
            get { return "Root"; }
        }
    }
}
