/*
 * Shared base for ASN.1 elements whose content is a list of nested elements. Decoding walks the
 * children in the binary content or the XML node, builds each with CreateFromBinary or
 * CreateFromXml and the ContextTypeMapping, and hands it to the derived AddChild with a running
 * index from 0. GetChildren feeds StringValue. Derived SerializeData methods use
 * SerializeChildData to write optional children with a fallback object and tag. ValidateAddedChild
 * gives derived classes one check for a child's type, position and the children that must come
 * before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public abstract class Asn1ConstructedElementBase : Asn1Element
    {
        protected Asn1ConstructedElementBase(Asn1RegistrationData regData)
            : base(regData.Class, regData.ContentType, regData.DataType)
        {
            // Primitive tags are rejected because this class reads its content as nested elements.
            if (regData.ContentType != Asn1ContentType.Constructed)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// A map from registration data to element types that is passed to CreateFromBinary and
        /// CreateFromXml for every child; the default is null.
        /// </summary>
        protected virtual Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                return null;
            }
        }

        public override string StringValue
        {
            get
            {
                // Renders the children as bracketed values in order, such as [x][y], with [{null}]
                // in place of a missing child.
                var b = new StringBuilder();
                foreach (var child in GetChildren())
                {
                    if (child != null)
                    {
                        b.AppendFormat("[{0}]", child.StringValue);
                    }
                    else
                    {
                        b.Append("[{null}]");
                    }
                }
                return b.ToString();
            }
        }

        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // dataLength counts the content bytes still to read, and a negative value marks the
            // indefinite length form, where the loop ends only at an end-of-content element.
            // Example: with 10 bytes of content, children of 4 and 6 bytes leave 6 and then 0, and
            // the loop stops.
            var childNo = 0;
            var typeMapping = ContextTypeMapping;
            while (dataLength != 0)
            {
                var startPosition = firmwareReader.StreamPosition;
                var child = CreateFromBinary(firmwareReader, typeMapping);
                var readLength = firmwareReader.StreamPosition - startPosition;
                if (dataLength > 0)
                {
                    // A child that runs past the remaining length makes the encoding inconsistent,
                    // so decoding fails here rather than carrying on into the bytes that follow.
                    if (readLength > dataLength)
                    {
                        throw new FirmwareReaderException(
                            firmwareReader,
                            GetType(),
                            string.Format("Size of parsed ASN1 sub element ({0}, {1}) exceeds content size of this element ({2})!", readLength, child == null ? "unknown" : child.GetType().ToString(), dataLength));
                    }
                    dataLength -= Convert.ToInt32(readLength);
                }
                // End-of-content is legal only in the indefinite form, where it ends the list and
                // is never passed to AddChild; with a defined length it is an error even as the
                // last bytes.
                if (child is Asn1EndOfContent)
                {
                    if (dataLength < 0)
                    {
                        // Indefinite length form
                        break;
                    }
                    throw new FirmwareReaderException(
                        firmwareReader,
                        typeof(Asn1ConstructedElementBase),
                        "Found Asn1EndOfContent element although length is defined! Asn1EndOfContent may only be used for indefinite length form!");
                }
                // Errors from the derived AddChild are rethrown with the reader attached, keeping
                // the original exception as the inner one.
                try
                {
                    AddChild(childNo, child);
                }
                catch (Exception ex)
                {
                    throw new FirmwareReaderException(
                        firmwareReader,
                        typeof(Asn1ConstructedElementBase),
                        "Exception encountered while adding child node!",
                        ex);
                }
                childNo++;
            }
        }

        protected override void DeserializeData(XmlNode asn1Node, Version version)
        {
            // Selects the child elements that carry all three of the class, content type and data
            // type attributes, or else the ASN.1 attribute. Any other child node except a comment
            // makes the node invalid.
            var filter = "*[(@{0} and @{1} and @{2}) or @{3}]";
            var xpath = string.Format(filter, XmlClassAttribute, XmlContentTypeAttribute, XmlDataTypeAttribute, XmlAsn1Attribute);
            var list = asn1Node.SelectNodes(xpath);
            if (asn1Node.ChildNodes.Count != list.Count)
            {
                foreach (XmlNode node in asn1Node.ChildNodes)
                {
                    var found = false;
                    foreach (XmlNode childNode in list)
                    {
                        if (node == childNode)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found && !(node is XmlComment))
                    {
                        throw XmlDeserializationException.Create(
                            typeof(Asn1ConstructedElementBase),
                            node,
                            "ASN1 XML node may only contain other ASN1 XML nodes as child but there are others!");
                    }
                }
            }
            var childNo = 0;
            var typeMapping = ContextTypeMapping;
            // Children are numbered in the order the selection returns them, and AddChild checks
            // that index.
            foreach (XmlNode childNode in list)
            {
                var child = CreateFromXml(childNode, version, typeMapping);
                try
                {
                    AddChild(childNo, child);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(
                        typeof(Asn1ConstructedElementBase),
                        childNode,
                        "Exception encountered while adding child node!",
                        ex);
                }
                childNo++;
            }
        }

        protected abstract void AddChild(int childNo, Asn1Element child);

        protected abstract IList<Asn1Element> GetChildren();

        /// <summary>
        /// Writes an optional child: a null child is replaced by nullObj, and if that is null too,
        /// nothing is written. A given regData overrides the child's own tag, which is how parents
        /// place the shared list types under their context tags.
        /// </summary>
        protected void SerializeChildData(Asn1Element child, Asn1Element nullObj, Asn1RegistrationData? regData, FirmwareWriter firmwareWriter)
        {
            if (child == null)
            {
                child = nullObj;
            }
            if (child != null)
            {
                if (regData.HasValue)
                {
                    child.SerializeBinary(firmwareWriter, regData.Value);
                }
                else
                {
                    child.SerializeBinary(firmwareWriter);
                }
            }
        }

        protected void SerializeChildData(Asn1Element child, Asn1Element nullObj, Asn1RegistrationData? regData, XmlNode contentNode, Version version)
        {
            if (child == null)
            {
                child = nullObj;
            }
            if (child != null)
            {
                if (regData.HasValue)
                {
                    child.SerializeXml(contentNode, version, regData.Value);
                }
                else
                {
                    child.SerializeXml(contentNode, version);
                }
            }
        }

        /// <summary>
        /// Checks, in order, that child has type T, that childIndex lies within minIndex..maxIndex
        /// inclusive, and that the count of non-null precedingChildren equals childIndex, so a
        /// present optional earlier child shifts later ones by one. Returns the child cast to T;
        /// each failure throws a plain Exception, which the decoding loops wrap.
        /// </summary>
        protected T ValidateAddedChild<T>(Asn1Element child, int childIndex, int minIndex, int maxIndex, params object[] precedingChildren)
            where T : Asn1Element
        {
            var tMappedChild = child as T;
            if (tMappedChild == null)
            {
                throw new Exception(string.Format(
                    "{0}: Invalid child element encountered as child no.{1}! Expected: {2}; Passed: {3}",
                    GetType(),
                    childIndex,
                    typeof(T),
                    child == null ? "null" : child.GetType().ToString()));
            }
            if (childIndex < minIndex
                || childIndex > maxIndex)
            {
                throw new Exception(string.Format(
                    "{0}: Child element found at invalid sequence location! Expected: {1}-{2}; Passed: {3}",
                    GetType(),
                    minIndex,
                    maxIndex,
                    childIndex));
            }
            var countOfPrecedingChildren = 0;
            if (precedingChildren != null)
            {
                foreach (var precedingChild in precedingChildren)
                {
                    if (precedingChild != null)
                    {
                        countOfPrecedingChildren++;
                    }
                }
            }
            if (countOfPrecedingChildren != childIndex)
            {
                throw new Exception(string.Format(
                    "{0}: Wrong child element order detected! Child element: {1}",
                    GetType(),
                    child == null ? "null" : child.GetType().ToString()));
            }
            return tMappedChild;
        }
    }
}
