/*
 * Generic base for ASN.1 lists whose children all share one element type. Decoding appends each
 * child to Items in arrival order, and writing emits each item in list order with its own tag.
 */
using System;
using System.Collections.Generic;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public abstract class Asn1SequenceOf<T> : Asn1ConstructedElementBase where T : Asn1Element
    {
        /// <summary>
        /// Exposed directly through Items, so callers add and remove entries on this same list.
        /// </summary>
        private readonly List<T> items = new List<T>();

        protected Asn1SequenceOf(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        public List<T> Items
        {
            get { return items; }
        }

        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= items.Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return items[index];
            }
        }

        /// <summary>
        /// childNo is ignored: any number of children of type T is accepted, and any other type is
        /// rejected.
        /// </summary>
        protected override void AddChild(int childNo, Asn1Element child)
        {
            var tChild = child as T;
            if (tChild == null)
            {
                throw new Exception(string.Format(
                    "{0}: Invalid child element encountered! Expected: {1}; Passed: {2}",
                    GetType(),
                    typeof(T),
                    child == null ? "null" : child.GetType().ToString()));
            }
            items.Add(tChild);
        }

        protected override IList<Asn1Element> GetChildren()
        {
            // Returns a copy, so changes to the returned array do not affect Items.
            return items.ToArray();
        }

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            foreach (var item in items)
            {
                item.SerializeBinary(firmwareWriter);
            }
        }

        protected override void SerializeData(System.Xml.XmlNode contentNode, Version version)
        {
            foreach (var item in items)
            {
                item.SerializeXml(contentNode, version);
            }
        }
    }
}
