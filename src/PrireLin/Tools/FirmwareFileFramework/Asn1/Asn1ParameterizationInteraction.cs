/*
 * Models one parameterization question as a constructed element (application class, tag 21): a
 * sequence number, an option name, the question text and a nested list of
 * Asn1ParameterizationChoice answers. AddChild places decoded children by context-specific tag 0
 * to 3, and each check is given the fields of the lower tags. Both SerializeData overloads write
 * the children back in the same tag order. The question always passes through the Question setter,
 * which marks it as allowing indirected strings. Validate reports the first null child, then
 * rejects an empty option name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1ParameterizationInteraction : Asn1ConstructedElementBase
    {
        #region constants

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 21);

        private static readonly Asn1RegistrationData SeqNumberRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);
        private static readonly Asn1RegistrationData OptionNameRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1);
        private static readonly Asn1RegistrationData QuestionRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 2);

        /// <summary>
        /// Only the choices child is constructed; tags 0 to 2 are primitive values.
        /// </summary>
        private static readonly Asn1RegistrationData ParameterizationChoicesRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 3);
        #endregion // constants

        #region fields
        private Asn1UnsignedInteger seqNumber;
        private Asn1Utf8String optionName;
        private Asn1Utf8String question;
        /// <summary>
        /// Created by the default constructor and replaced by AddChild; the Choices property reads
        /// its Items without creating it.
        /// </summary>
        private Asn1ParameterizationChoices parameterizationChoices;
        #endregion // fields


        #region properties

        public Asn1UnsignedInteger SequenceNumber
        {
            get
            {
                return seqNumber;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("SeqNumber", "Mandatory fields must not be null!");
                seqNumber = value;
            }
        }

        public Asn1Utf8String OptionName
        {
            get
            {
                return optionName;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("PptionName", "Mandatory fields must not be null!");
                optionName = value;
            }
        }

        public Asn1Utf8String Question
        {
            get
            {
                return question;
            }
            set
            {
                // After the null check, the question is flagged to allow indirected strings, so
                // the flag follows every assigned question.
                if (value == null) throw new ArgumentNullException("Question", "Mandatory fields must not be null!");
                question = value;
                question.IndirectedStringsAllowed = true;
            }
        }

        /// <summary>
        /// Returns the live Items list, so choices added to it are serialized with this
        /// interaction.
        /// </summary>
        public List<Asn1ParameterizationChoice> Choices
        {
            get
            {
                return parameterizationChoices.Items;
            }
        }

        #endregion // properties

        #region construction

        #region default constructor

        public Asn1ParameterizationInteraction()
            : base(DefaultRegistrationData)
        {
            seqNumber = new Asn1UnsignedInteger();
            optionName = new Asn1Utf8String();
            // The setter is used so the new question gets the IndirectedStringsAllowed flag; the
            // other fields are assigned directly.
            Question = new Asn1Utf8String();
            parameterizationChoices = new Asn1ParameterizationChoices();
        }

        #endregion // default constructor

        #region registration data constructor

        public Asn1ParameterizationInteraction(Asn1RegistrationData regData)
            : base(regData)
        {

            // This constructor leaves every field null, including parameterizationChoices, until
            // AddChild fills them.
            if (!DefaultRegistrationData.Equals(regData))
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");

        }

        #endregion // registration data constructor

        #endregion // construction

        #region overrides

        #region ContextTypeMapping

        /// <summary>
        /// Pairs each of the four context tags with its element type; a new dictionary is built on
        /// every read.
        /// </summary>
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
                result.Add(SeqNumberRegData, typeof(Asn1UnsignedInteger));
                result.Add(OptionNameRegData, typeof(Asn1Utf8String));
                result.Add(QuestionRegData, typeof(Asn1Utf8String));
                result.Add(ParameterizationChoicesRegData, typeof(Asn1ParameterizationChoices));
                return result;
            }
        }

        #endregion // ContextTypeMapping

        #region AddChild

        protected override void AddChild(int childNo, Asn1Element child)
        {
            if (child.RegistrationData.Equals(SeqNumberRegData))
            {
                seqNumber = ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 0, 0); // mandatory
            }
            else if (child.RegistrationData.Equals(OptionNameRegData))
            {
                optionName = ValidateAddedChild<Asn1Utf8String>(child, childNo, 1, 1, seqNumber);
            }
            else if (child.RegistrationData.Equals(QuestionRegData))
            {
                // Routed through the Question setter so a decoded question also carries the
                // indirected-strings flag.
                Question = ValidateAddedChild<Asn1Utf8String>(child, childNo, 2, 2, seqNumber, optionName);
            }
            else if (child.RegistrationData.Equals(ParameterizationChoicesRegData))
            {
                // Each later child is checked together with the fields of all lower tags, here
                // seqNumber, optionName and question.
                parameterizationChoices = ValidateAddedChild<Asn1ParameterizationChoices>(child, childNo, 3, 3, seqNumber, optionName, question);
            }
            else
            {
                throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", this.GetType(), child == null ? "null" : child.GetType().ToString()));
            }
        }

        #endregion // AddChild

        #region GetChildren

        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[] { seqNumber, optionName, question, parameterizationChoices };
        }

        #endregion // GetChildren

        #region SerializeData

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            SerializeChildData(seqNumber, Asn1UnsignedInteger.Empty, SeqNumberRegData, firmwareWriter);
            SerializeChildData(optionName, Asn1Utf8String.Empty, OptionNameRegData, firmwareWriter);
            SerializeChildData(question, Asn1Utf8String.Empty, QuestionRegData, firmwareWriter);
            // All four children are written in tag order, with Asn1ParameterizationChoices.Empty
            // passed alongside the choices list.
            SerializeChildData(parameterizationChoices, Asn1ParameterizationChoices.Empty, ParameterizationChoicesRegData, firmwareWriter);
        }

        #endregion // SerializeData

        #region SerializeData (xml representation)

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // Only the three scalar children get their XML element names here; the choices list
            // keeps its own.
            seqNumber.XmlTag = "SequenceNumber";
            optionName.XmlTag = "OptionName";
            question.XmlTag = "Question";

            SerializeChildData(seqNumber, Asn1UnsignedInteger.Empty, SeqNumberRegData, contentNode, version);
            SerializeChildData(optionName, Asn1Utf8String.Empty, OptionNameRegData, contentNode, version);
            SerializeChildData(question, Asn1Utf8String.Empty, QuestionRegData, contentNode, version);
            SerializeChildData(parameterizationChoices, Asn1ParameterizationChoices.Empty, ParameterizationChoicesRegData, contentNode, version);
        }

        #endregion // SerializeData

        /// <summary>
        /// The null checks come first, in field order, so the empty-name check never sees a null
        /// optionName; an empty question or an empty choices list passes.
        /// </summary>
        protected override Exception Validate()
        {
            if (seqNumber == null)
            {
                return new Asn1ValidationException(this, "Manadatory seqNumber parameter is null!");
            }
            if (optionName == null)
            {
                return new Asn1ValidationException(this, "Manadatory optionName parameter is null!");
            }
            if (question == null)
            {
                return new Asn1ValidationException(this, "Manadatory question parameter is null!");
            }
            if (parameterizationChoices == null)
            {
                return new Asn1ValidationException(this, "Manadatory parameterizationChoices parameter is null!");
            }
            if (string.IsNullOrEmpty(optionName.Value))
            {
                return new Asn1ValidationException(this, "optionName must not be null and empty!");
            }
            return null;
        }

        #region XmlAsn1Tag

        /// <summary>
        /// Written to XML as Interaction.
        /// </summary>
        protected override string XmlAsn1Tag
        {
            get
            {
                return "Interaction";
            }
        }

        #endregion // XmlAsn1Tag

        #endregion // overrides
    }
}
