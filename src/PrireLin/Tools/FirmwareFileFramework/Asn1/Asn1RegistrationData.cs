using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Enum containing the possible values for the Tag class of an ASN1 element.
    /// </summary>
    public enum Asn1Class : byte
    {
        /// <summary>
        /// Universal class (default)
        /// </summary>
        Universal = 0,
        /// <summary>
        /// Application class
        /// </summary>
        Application = 64,
        /// <summary>
        /// Context specific class
        /// </summary>
        ContextSpecific = 128,
        /// <summary>
        /// Private class
        /// </summary>
        Private = 192
    }

    /// <summary>
    /// Enum containing the possible values for the Tag type of an ASN1 element.
    /// </summary>
    public enum Asn1ContentType : byte
    {
        /// <summary>
        /// The element has a primitive content (only a value).
        /// </summary>
        Primitive = 0,
        /// <summary>
        /// The element has a constructed content (containing child elements).
        /// </summary>
        Constructed = 32
    }

    /// <summary>
    /// Enum containing the supported data types (tag numbers) of the Universal class.
    /// </summary>
    public enum Asn1UniversalTypes : byte
    {
        /// <summary>
        /// End of content marker
        /// </summary>
        EndOfContent = 0,
        /// <summary>
        /// Boolean value
        /// </summary>
        Boolean = 1,
        /// <summary>
        /// Integer value
        /// </summary>
        Integer = 2,
        /// <summary>
        /// Octet string value
        /// </summary>
        OctetString = 4,
        /// <summary>
        /// UTF8 string value
        /// </summary>
        Utf8String = 12,
        /// <summary>
        /// Sequence (of) constructed type
        /// </summary>
        SequenceOf = 16,
        /// <summary>
        /// Set (of) constructed type
        /// </summary>
        SetOf = 17,
        /// <summary>
        /// Numeric string value
        /// </summary>
        NumericString = 18,
        /// <summary>
        /// IA5 string value
        /// </summary>
        IA5String = 22
    }


    /// <summary>
    /// Structure containing the information, that is needed to register
    /// a specific <see cref="Asn1Element"/> class.
    /// </summary>
    public struct Asn1RegistrationData
    {
        /// <summary>
        /// Gets or sets the <see cref="Asn1Class"/> which the derived <see cref="Asn1Element"/> instance represents.
        /// </summary>
        public Asn1Class Class;

        /// <summary>
        /// Gets or sets the <see cref="Asn1ContentType"/> of the derived <see cref="Asn1Element"/> instance represents.
        /// </summary>
        public Asn1ContentType ContentType;

        /// <summary>
        /// Gets or sets the data type (tag number) which the derived <see cref="Asn1Element"/> instance represents.
        /// </summary>
        public uint DataType;

        /// <summary>
        /// Creates a new instance of the <see cref="Asn1RegistrationData"/> structure.
        /// </summary>
        /// <param name="asn1Class">Asn1 class of element</param>
        /// <param name="contentType">Content type of element</param>
        /// <param name="dataType">Tag number of element</param>
        public Asn1RegistrationData(Asn1Class asn1Class, Asn1ContentType contentType, uint dataType)
        {
            // All three fields together identify an element type; Equals and GetHashCode compare
            // exactly these.
            Class = asn1Class;
            ContentType = contentType;
            DataType = dataType;
        }

        /// <summary>
        /// Determines wether this instance is equal to another by comparing class, content type and data type
        /// </summary>
        /// <param name="obj">
        /// The other object to compare against (should be of <see cref="Asn1RegistrationData"/>, otherwise false is returned.
        /// </param>
        /// <returns>true, if the objects are equal; otherwise false</returns>
        public override bool Equals(object obj)
        {
            // A boxed value of any other type, or null, is never equal, so this check also guards
            // the unboxing cast below.
            if (!(obj is Asn1RegistrationData))
            {
                return false;
            }
            Asn1RegistrationData otherData = (Asn1RegistrationData)obj;
            // Two registrations are equal only when class, content type and tag number all match;
            // the element constructors depend on this to reject foreign data.
            return (Class == otherData.Class) && (ContentType == otherData.ContentType) && (DataType == otherData.DataType);
        }

        /// <summary>
        /// Used to calculate a hash value for <see cref="Asn1RegistrationData"/> structures.
        /// </summary>
        /// <returns>The calculated hash value as 32bit integer</returns>
        public override int GetHashCode()
        {
            // The hash uses the same three fields as Equals, so equal registrations always hash
            // alike. For example, Context-specific (128), Primitive (0) and tag 1 give 129.
            return ((Int32)Class) | ((Int32)ContentType) | (Int32)DataType;
        }

        /// <summary>
        /// Used to create a short string of the <see cref="Asn1RegistrationData"/>, which can
        /// later be re-created manually by calling <see cref="FromShortString"/>.
        /// </summary>
        public string ToShortString()
        {
            string shortString;
            // Each class maps to one letter that FromShortString reads back; a new class value
            // must be added in both places.
            switch (Class)
            {
                case Asn1Class.Application:
                    shortString = "A"; break;
                case Asn1Class.ContextSpecific:
                    shortString = "C"; break;
                case Asn1Class.Private:
                    shortString = "P"; break;
                case Asn1Class.Universal:
                    shortString = "U"; break;
                default:
                    // A value cast from an undefined byte lands here, because no letter exists for
                    // it.
                    throw new Exception("Unknown class value!");
            }
            // The pipe is the separator that FromShortString splits on, and the tag number part
            // never contains one.
            shortString += "|";
            switch (ContentType)
            {
                case Asn1ContentType.Primitive:
                    shortString += "P"; break;
                case Asn1ContentType.Constructed:
                    shortString += "C"; break;
                default:
                    throw new Exception("Unknown content type value!");
            }
            shortString += "|";
            // For example, Universal, Primitive and Integer produce "U|P|2".
            shortString += DataType.ToString();
            return shortString;
        }

        /// <summary>
        /// Recreates a <see cref="Asn1RegistrationData"/> structure using a string created by calling <see cref="ToShortString"/>.
        /// </summary>
        /// <param name="shortString">The short string to be interpreted</param>
        /// <returns>The recreated <see cref="Asn1RegistrationData"/></returns>
        public static Asn1RegistrationData FromShortString(string shortString)
        {
            Asn1RegistrationData regData = new Asn1RegistrationData();

            // Exactly three pipe-separated parts are required; extra or missing separators are
            // rejected before any part is read.
            string[] shortStringParts = shortString.Split('|');
            if (shortStringParts.Length != 3)
            {
                throw new Exception("Asn1RegistrationData.FromShortString: Invalid number of parts in short string!");
            }
            // Letters are matched case-insensitively, so "c|p|5" and "C|P|5" give the same result.
            shortStringParts[0] = shortStringParts[0].ToLowerInvariant();
            switch (shortStringParts[0])
            {
                case "a":
                    regData.Class = Asn1Class.Application; break;
                case "c":
                    regData.Class = Asn1Class.ContextSpecific; break;
                case "p":
                    regData.Class = Asn1Class.Private; break;
                case "u":
                    regData.Class = Asn1Class.Universal; break;
                default:
                    throw new Exception("Asn1RegistrationData.FromShortString: Unknown class symbol!");
            }
            shortStringParts[1] = shortStringParts[1].ToLowerInvariant();
            switch (shortStringParts[1])
            {
                case "p":
                    regData.ContentType = Asn1ContentType.Primitive; break;
                case "c":
                    regData.ContentType = Asn1ContentType.Constructed; break;
                default:
                    throw new Exception("Asn1RegistrationData.FromShortString: Unknown content type symbol!");
            }
            // The tag number must be an unsigned value between 0 and uint.MaxValue.
            regData.DataType = (uint)SerializationHelper.ParseUInt(shortStringParts[2], 0, uint.MaxValue, null);
            return regData;
        }

        /// <summary>
        /// Used to create the string representation of the <see cref="Asn1RegistrationData"/>.
        /// </summary>
        /// <returns>String representing the <see cref="Asn1RegistrationData"/></returns>
        public override string ToString()
        {
            return String.Format("ASN1 Registration Data > Class: {0} > Type: {1} > DataType: {2}", Class, ContentType, DataType);
        }
    }
}
