/*
 * Base for ASN.1 elements whose content is a series of child elements, read from and written to
 * both binary firmware data and XML. Subclasses store children through AddChild and GetChildren,
 * and may supply ContextTypeMapping, which both readers pass on when they create each child.
 * Binary reading supports a definite length, where child sizes are subtracted until zero, and an
 * indefinite form, marked by a negative length and ended by Asn1EndOfContent. ValidateAddedChild
 * and SerializeChildData help subclasses check and write their children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public abstract class Asn1ConstructedElementBase : Asn1Element
    {
        #region Construction

        protected Asn1ConstructedElementBase(Asn1RegistrationData regData)
            : base(regData.Class, regData.ContentType, regData.DataType)
        {
            // This check throws only after the base constructor has already run.
            if (Asn1ContentType.Constructed != regData.ContentType) throw new ArgumentException();
        }

        #endregion Construction

        #region Properties

        public override string StringValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Each child is bracketed and a null child shows as [{null}]; for example,
                // children holding byte 01 and no bytes give "[01][]".
                foreach (var child in GetChildren())
                {
                    if (child != null) sb.AppendFormat("[{0}]", child.StringValue);
                    else sb.Append("[{null}]");
                }
                return sb.ToString();
            }
        }

        #endregion Properties

        #region Implementation for Asn1Element

        protected override void DeserializeData(FirmwareReader firmwareReader, Int32 dataLength)
        {
            int childIndex = 0;
            Dictionary<Asn1RegistrationData, Type> contextTypes = ContextTypeMapping;

            // A definite length of 10 with children of 4 and 6 bytes ends at 0. A negative length
            // is never reduced, so only Asn1EndOfContent stops the loop.
            while (dataLength != 0)
            {
                // read child
                long posBefore = firmwareReader.StreamPosition;
                Asn1Element child = Asn1Element.CreateFromBinary(firmwareReader, contextTypes);
                long consumedBytes = firmwareReader.StreamPosition - posBefore;

                // ensure data length is respected
                if (dataLength > 0)
                {
                    // A child that reads past the remaining length throws; for example, 3 bytes
                    // left and a 5-byte child.
                    if (consumedBytes > dataLength)
                        throw new FirmwareReaderException(firmwareReader, GetType(), String.Format("Size of parsed ASN1 sub element ({0}, {1}) exceeds content size of this element ({2})!", consumedBytes, child == null ? "unknown" : child.GetType().ToString(), dataLength));
                    dataLength -= Convert.ToInt32(consumedBytes);
                }

                // End element reached? Finish!
                if (child is Asn1EndOfContent)
                {
                    // Asn1EndOfContent is not added as a child, and with a definite length it is
                    // an error.
                    if (dataLength < 0) return;
                    else throw new FirmwareReaderException(firmwareReader, typeof(Asn1ConstructedElementBase), "Found Asn1EndOfContent element although length is defined! Asn1EndOfContent may only be used for indefinite length form!");
                }

                // add child
                try
                {
                    // Any exception from the subclass's AddChild is wrapped in
                    // FirmwareReaderException together with the reader.
                    AddChild(childIndex, child);
                }
                catch (Exception ex)
                {
                    throw new FirmwareReaderException(firmwareReader, typeof(Asn1ConstructedElementBase), "Exception encountered while adding child node!", ex);
                }

                // prepare end
                ++childIndex;
            }
        }

        protected override void DeserializeData(XmlNode asn1Node, Version version)
        {
            // select child nodes
            string query = string.Format(
                "*[(@{0} and @{1} and @{2}) or @{3}]",
                XmlClassAttribute,
                XmlContentTypeAttribute,
                XmlDataTypeAttribute,
                XmlAsn1Attribute);
            // Selects child nodes that carry all three of the class, content type and data type
            // attributes, or else the XmlAsn1Attribute.
            XmlNodeList childNodes = asn1Node.SelectNodes(query);

            // ensure only ASN1 child nodes are present
            if (asn1Node.ChildNodes.Count != childNodes.Count)
            {
                // Runs only when some child nodes were not selected. XML comments are tolerated,
                // and any other unselected node throws.
                foreach (XmlNode node in asn1Node.ChildNodes)
                {
                    bool childNode = false;
                    foreach (XmlNode child in childNodes)
                        if (node == child)
                        {
                            childNode = true;
                            break;
                        }
                    if (!childNode && !(node is XmlComment))
                        throw XmlDeserializationException.Create(typeof(Asn1ConstructedElementBase), node, "ASN1 XML node may only contain other ASN1 XML nodes as child but there are others!");
                }
            }

            // read child nodes
            int childIndex = 0;
            Dictionary<Asn1RegistrationData, Type> contextTypes = ContextTypeMapping;
            // Children are added in document order with indices counted from 0; there is no end
            // marker here.
            foreach (XmlNode childNode in childNodes)
            {
                Asn1Element child = CreateFromXml(childNode, version, contextTypes);
                try
                {
                    AddChild(childIndex, child);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(typeof(Asn1ConstructedElementBase), childNode, "Exception encountered while adding child node!", ex);
                }
                ++childIndex;
            }
        }

        #endregion Implementation for Asn1Element

        #region Helpers for sub classes

        /// <summary>
        /// Null unless overridden, and the same value is used for every child creation.
        /// </summary>
        protected virtual Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get { return null; }
        }

        protected abstract void AddChild(int childNo, Asn1Element child);

        protected abstract IList<Asn1Element> GetChildren();

        /// <summary>
        /// A null child is replaced by nullObj, and nothing is written if both are null; regData,
        /// when it has a value, is passed to SerializeBinary.
        /// </summary>
        protected void SerializeChildData(Asn1Element child, Asn1Element nullObj, Asn1RegistrationData? regData, FirmwareWriter firmwareWriter)
        {
            if (child == null) child = nullObj;
            if (child != null)
            {
                if (regData.HasValue) child.SerializeBinary(firmwareWriter, regData.Value);
                else child.SerializeBinary(firmwareWriter);
            }
        }

        /// <summary>
        /// The XML counterpart, with the same null and regData handling.
        /// </summary>
        protected void SerializeChildData(Asn1Element child, Asn1Element nullObj, Asn1RegistrationData? regData, XmlNode contentNode, Version version)
        {
            if (child == null) child = nullObj;
            if (child != null)
            {
                if (regData.HasValue) child.SerializeXml(contentNode, version, regData.Value);
                else child.SerializeXml(contentNode, version);
            }
        }

        /// <summary>
        /// Casts child to T, then checks that childIndex lies within minIndex..maxIndex inclusive
        /// and equals the number of non-null precedingChildren. For example, childIndex 2 with
        /// preceding (a, null) counts 1 and throws. A null child fails at the cast.
        /// </summary>
        protected T ValidateAddedChild<T>(Asn1Element child, int childIndex, int minIndex, int maxIndex, params object[] precedingChildren) where T : Asn1Element
        {
            // check correct type
            T typedChild = child as T;
            if (typedChild == null) throw new Exception(String.Format("{0}: Invalid child element encountered as child no.{1}! Expected: {2}; Passed: {3}", GetType(), childIndex, typeof(T), child == null ? "null" : child.GetType().ToString()));

            // check correct sequence position
            if (childIndex < minIndex || childIndex > maxIndex)
                throw new Exception(string.Format("{0}: Child element found at invalid sequence location! Expected: {1}-{2}; Passed: {3}", GetType(), minIndex, maxIndex, childIndex));

            // check correct order
            int count = 0;
            if(precedingChildren != null)
            {
                foreach(var pred in precedingChildren) if(pred != null) ++count;
            }
            if(count != childIndex) throw new Exception(string.Format("{0}: Wrong child element order detected! Child element: {1}", GetType(), child == null ? "null" : child.GetType().ToString()));

            // all valid. return typed element
            return typedChild;
        }

        #endregion Helpers for sub classes
    }
}
