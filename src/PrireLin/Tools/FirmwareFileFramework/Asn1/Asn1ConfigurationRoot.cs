/*
 * Models the root of a configuration block under application tag 14, with two ordered children: an
 * optional list of chunk ids under context tag 1, then a list of configuration targets under
 * context tag 2. While decoding, the base class builds each child, with ContextTypeMapping passed
 * along, and hands it to AddChild, which checks its type and position. Callers reach the data
 * through ChunkIds, TargetIds and the two indexers. Writing emits the chunk list only when it has
 * entries, then the target list, each under its context tag.
 */
using System;
using System.Collections.Generic;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1ConfigurationRoot : Asn1ConstructedElementBase
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Application,
            Asn1ContentType.Constructed,
            14);

        /// <summary>
        /// Context-specific tags that identify the two child lists inside the root; they key the
        /// decoding type map and re-tag the lists when they are written.
        /// </summary>
        private static readonly Asn1RegistrationData AssignedChunksRegData = new Asn1RegistrationData(
            Asn1Class.ContextSpecific,
            Asn1ContentType.Constructed,
            1);

        private static readonly Asn1RegistrationData ConfigurationTargetIdsRegData = new Asn1RegistrationData(
            Asn1Class.ContextSpecific,
            Asn1ContentType.Constructed,
            2);

        private Asn1AssignedChunks assignedChunks;

        private Asn1ConfigurationTargetIds targetIds;

        public Asn1ConfigurationRoot()
            : base(DefaultRegistrationData)
        {
            // The target list starts empty rather than null, so TargetIds and the indexers work on
            // a new root straight away.
            targetIds = new Asn1ConfigurationTargetIds();
        }

        /// <summary>
        /// Decoding constructor. targetIds starts empty and is replaced when a target list child is read.
        /// </summary>
        private Asn1ConfigurationRoot(Asn1RegistrationData regData)
            : base(regData)
        {
            var expectedRegData = DefaultRegistrationData;
            if (!expectedRegData.Equals(regData))
            {
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
            }
            targetIds = new Asn1ConfigurationTargetIds();
        }

        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                // A new dictionary is built on every get; the base reads it once per decode call.
                var result = new Dictionary<Asn1RegistrationData, Type>();
                result.Add(AssignedChunksRegData, typeof(Asn1AssignedChunks));
                result.Add(ConfigurationTargetIdsRegData, typeof(Asn1ConfigurationTargetIds));
                return result;
            }
        }

        public List<Asn1UnsignedInteger> ChunkIds
        {
            get
            {
                // Created on demand so callers can add ids to a root that had none; a list created
                // here and left empty is still omitted when writing.
                if (assignedChunks == null)
                {
                    assignedChunks = new Asn1AssignedChunks();
                }
                return assignedChunks.Items;
            }
        }

        public List<Asn1ConfigurationTargetId> TargetIds
        {
            get { return targetIds.Items; }
        }

        public Asn1ConfigurationTargetId this[string targetId]
        {
            get
            {
                // Linear search that returns the first target whose id string equals the argument,
                // or null when none matches.
                foreach (var asn1ConfigurationTargetId in targetIds.Items)
                {
                    if (asn1ConfigurationTargetId.TargetId.Value == targetId)
                    {
                        return asn1ConfigurationTargetId;
                    }
                }
                return null;
            }
        }

        public Asn1ConfigurationTargetId this[int index]
        {
            get
            {
                if (index < 0 || index >= targetIds.Items.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return targetIds[index];
            }
        }

        protected override void AddChild(int childNo, Asn1Element child)
        {
            var regData = child.RegistrationData;
            // Chunk ids are accepted only as child 0. The target list may be child 0 or 1, but its
            // index must equal the count of non-null earlier children: with no chunk list it must
            // be child 0, and after a chunk list it must be child 1.
            if (regData.Equals(AssignedChunksRegData))
            {
                assignedChunks = ValidateAddedChild<Asn1AssignedChunks>(child, childNo, 0, 0);
            }
            else if (regData.Equals(ConfigurationTargetIdsRegData))
            {
                targetIds = ValidateAddedChild<Asn1ConfigurationTargetIds>(child, childNo, 0, 1, assignedChunks);
            }
            else
            {
                // Any other tag is rejected; the base decoding loops wrap this exception.
                throw new Exception(string.Format(
                    "{0}: Invalid child element encountered! Passed: {1}",
                    GetType(),
                    child == null ? "null" : child.GetType().ToString()));
            }
        }

        protected override IList<Asn1Element> GetChildren()
        {
            // assignedChunks may be null here; the base StringValue prints such an entry as
            // [{null}].
            return new Asn1Element[] { assignedChunks, targetIds };
        }

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // Only a chunk list with entries is written, so a root without chunk ids encodes just
            // the target list.
            if (assignedChunks != null && assignedChunks.Items.Count > 0)
            {
                assignedChunks.SerializeBinary(firmwareWriter, AssignedChunksRegData);
            }
            // The target list is written even when it has no entries, under context tag 2; a null
            // list would fall back to the shared empty list.
            SerializeChildData(targetIds, Asn1ConfigurationTargetIds.Empty, ConfigurationTargetIdsRegData, firmwareWriter);
        }

        protected override void SerializeData(System.Xml.XmlNode contentNode, Version version)
        {
            if (assignedChunks != null && assignedChunks.Items.Count > 0)
            {
                assignedChunks.SerializeXml(contentNode, version, AssignedChunksRegData);
            }
            SerializeChildData(targetIds, Asn1ConfigurationTargetIds.Empty, ConfigurationTargetIdsRegData, contentNode, version);
        }

        protected override string XmlAsn1Tag
        {
            get { return "Root"; }
        }
    }
}
