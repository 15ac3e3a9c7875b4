/*
 * Models one answer choice of a parameterization interaction as a constructed element (application
 * class, tag 22) with three mandatory children: display text, option value and the sequence number
 * to go to next. Decoding places each child through AddChild by context-specific tag 0, 1 or 2,
 * and both SerializeData overloads write the three children with those tags in that order. The
 * text child always passes through the Text setter, so it is marked as allowing indirected strings
 * whether it is created by default or decoded. Validate reports the first null child and accepts
 * empty values.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1ParameterizationChoice : Asn1ConstructedElementBase
    {
        #region constants

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 22);

        /// <summary>
        /// Context tags 0 to 2 identify the three children; AddChild, ContextTypeMapping and both
        /// serializers use these same values.
        /// </summary>
        private static readonly Asn1RegistrationData TextRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);
        private static readonly Asn1RegistrationData OptionValueRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1);
        private static readonly Asn1RegistrationData NextSeqNumberRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 2);

        #endregion // constants

        #region fields
        private Asn1Utf8String text;
        private Asn1Utf8String optionValue;
        /// <summary>
        /// Unlike text, optionValue and nextSeqNumber are assigned directly by the constructor and
        /// AddChild, so their setters are bypassed there.
        /// </summary>
        private Asn1UnsignedInteger nextSeqNumber;
        #endregion // fields


        #region properties
        public Asn1Utf8String Text
        {
            get
            {
                return text;
            }
            set
            {
                // After the null check, the new value is flagged to allow indirected strings, so
                // any string assigned as Text carries that flag.
                if (value == null) throw new ArgumentNullException("Text", "Mandatory fields must not be null!");
                text = value;
                text.IndirectedStringsAllowed = true;
            }
        }

        public Asn1Utf8String OptionValue
        {
            get
            {
                return optionValue;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("OptionValue", "Mandatory fields must not be null!");
                optionValue = value;
            }
        }

        public Asn1UnsignedInteger NextSequenceNumber
        {
            get
            {
                return nextSeqNumber;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("NextSequenceNumber", "Mandatory fields must not be null!");
                nextSeqNumber = value;
            }
        }
        #endregion // properties

        #region construction

        #region default constructor

        public Asn1ParameterizationChoice()
            : base(DefaultRegistrationData)
        {
            // Goes through the Text setter so the IndirectedStringsAllowed flag is set; the other
            // two fields are plain empty values.
            Text = new Asn1Utf8String();
            optionValue = new Asn1Utf8String();
            nextSeqNumber = new Asn1UnsignedInteger();
        }

        #endregion // default constructor

        #region registration data constructor

        public Asn1ParameterizationChoice(Asn1RegistrationData regData)
            : base(regData)
        {

            // This path leaves all three fields null; they are filled by AddChild.
            if (!DefaultRegistrationData.Equals(regData))
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");

        }

        #endregion // registration data constructor

        #endregion // construction

        #region overrides

        #region ContextTypeMapping

        /// <summary>
        /// A fresh dictionary on each read pairs each context tag with its element type: two UTF-8
        /// strings and one unsigned integer.
        /// </summary>
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
                result.Add(TextRegData, typeof(Asn1Utf8String));
                result.Add(OptionValueRegData, typeof(Asn1Utf8String));
                result.Add(NextSeqNumberRegData, typeof(Asn1UnsignedInteger));
                return result;
            }
        }

        #endregion // ContextTypeMapping

        #region AddChild

        protected override void AddChild(int childNo, Asn1Element child)
        {
            if (child.RegistrationData.Equals(TextRegData))
            {
                // Assigned through the Text setter so a decoded text also gets
                // IndirectedStringsAllowed set.
                Text = ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0); // mandatory
            }
            else if (child.RegistrationData.Equals(OptionValueRegData))
            {
                // Later children pass the fields of the lower tags to ValidateAddedChild, here the
                // text.
                optionValue = ValidateAddedChild<Asn1Utf8String>(child, childNo, 1, 1, text);
            }
            else if (child.RegistrationData.Equals(NextSeqNumberRegData))
            {
                nextSeqNumber = ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 2, 2, text, optionValue);
            }
            else
            {
                // Unknown tags raise a plain Exception naming this type and the child type.
                throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", this.GetType(), child == null ? "null" : child.GetType().ToString()));
            }
        }

        #endregion // AddChild

        #region GetChildren

        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[] { text, optionValue, nextSeqNumber};
        }

        #endregion // GetChildren

        #region SerializeData

        /// <summary>
        /// All three children are written in tag order 0, 1, 2, each paired with the Empty instance
        /// of its type.
        /// </summary>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            SerializeChildData(text, Asn1Utf8String.Empty, TextRegData, firmwareWriter);
            SerializeChildData(optionValue, Asn1Utf8String.Empty, OptionValueRegData, firmwareWriter);
            SerializeChildData(nextSeqNumber, Asn1UnsignedInteger.Empty, NextSeqNumberRegData, firmwareWriter);
        }

        #endregion // SerializeData

        #region SerializeData (xml representation)

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // XML element names are set on the child objects right before writing, replacing any
            // earlier name.
            text.XmlTag = "Text";
            optionValue.XmlTag = "OptionValue";
            nextSeqNumber.XmlTag = "NextSequenceNumber";

            SerializeChildData(text, Asn1Utf8String.Empty, TextRegData, contentNode, version);
            SerializeChildData(optionValue, Asn1Utf8String.Empty, OptionValueRegData, contentNode, version);
            SerializeChildData(nextSeqNumber, Asn1UnsignedInteger.Empty, NextSeqNumberRegData, contentNode, version);
        }

        #endregion // SerializeData

        /// <summary>
        /// Returns the first null child found in field order, or null when all three exist; empty
        /// strings and any number are accepted.
        /// </summary>
        protected override Exception Validate()
        {
            if (text == null)
            {
                return new Asn1ValidationException(this, "Manadatory text parameter is null!");
            }
            if (optionValue == null)
            {
                return new Asn1ValidationException(this, "Manadatory optionValue parameter is null!");
            }
            if (nextSeqNumber == null)
            {
                return new Asn1ValidationException(this, "Manadatory nextSeqNumber parameter is null!");
            }
            return null;
        }

        #region XmlAsn1Tag

        /// <summary>
        /// The XML name for this element is Choice, not the class name.
        /// </summary>
        protected override string XmlAsn1Tag
        {
            get
            {
                return "Choice";
            }
        }

        #endregion // XmlAsn1Tag

        #endregion // overrides
    }
}
