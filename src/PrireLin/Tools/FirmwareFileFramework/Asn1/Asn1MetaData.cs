/*
 * Holds a list of metadata key and value entries under application tag 10 and lets callers look
 * entries up by numeric key. Keys lists the predefined key numbers; numbers from UserOffset upward
 * are left free, and Asn1KeyValue validation enforces that split.
 */
using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1MetaData : Asn1SequenceOf<Asn1KeyValue>
    {
        public enum Keys : ulong
        {
            Reserved = 0,
            Version = 1,
            EdmNumber = 2,
            SvnRevision = 3,
            StorageAddress = 4,
            StartAddress = 5,
            UserOffset = 0x10000,
        }

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Application,
            Asn1ContentType.Constructed,
            10);

        public Asn1MetaData()
            : base(DefaultRegistrationData)
        {
        }

        public Asn1MetaData(Asn1RegistrationData regData)
            : base(regData)
        {
            var expectedRegData = DefaultRegistrationData;
            if (!expectedRegData.Equals(regData))
            {
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
            }
        }

        /// <summary>
        /// A linear scan that returns the value of the first entry with a matching key, or null
        /// when none matches or the list is empty; a later duplicate key is never reached.
        /// </summary>
        public Asn1Element GetItemValueByKey(UInt64 key)
        {
            if (Items != null && Items.Count > 0)
            {
                foreach (var item in Items)
                {
                    if (item.Key.Value == key)
                    {
                        return item.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The same search as GetItemValueByKey, but it returns the whole entry, so callers can
        /// replace its value.
        /// </summary>
        public Asn1KeyValue GetItemByKey(UInt64 key)
        {
            if (Items != null && Items.Count > 0)
            {
                foreach (var item in Items)
                {
                    if (item.Key.Value == key)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "MetaData"; }
        }
    }
}
