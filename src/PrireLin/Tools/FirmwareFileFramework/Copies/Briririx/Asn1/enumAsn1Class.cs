namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class of ASN.1 identifier octet.
    /// </summary>
    public enum Asn1Class : byte
    {
        /// <summary>
        /// Universal class for built-in ASN.1 types.
        /// </summary>
        Universal = 0x00,

        /// <summary>
        /// Application class for types defined in individual ASN.1 standards.
        /// </summary>
        Application = 0x40,

        ///<summary>
        /// Default class determined by position (e.g., within a structure).
        /// </summary>
        ContextSpecific = 0x80,

        /// <summary>
        /// Private class for user-defined types.
        /// </summary>
        Private = 0xC0,
    }

    /// <summary>
    /// Type of content used in ASN.1 identifier octet.
    /// </summary>
    public enum Asn1ContentType : byte
    {
        /// <summary>
        /// Primitive type, content consists of a single block.
        /// </summary>
        Primitive = 0x00,

        /// <summary>
        /// Constructed type, content consists of multiple data elements.
        /// </summary>
        Constructed = 0x20,
    }

    /// <summary>
    /// These numbers are the tag bits of a universal-class identifier octet; OR them with an
    /// Asn1Class and Asn1ContentType value.
    /// </summary>
    public enum Asn1UniversalTypes : byte
    {
        /// <summary>
        /// Used to terminate constructed indefinite length data.
        /// </summary>
        /// <see cref="Asn1TagLengthDecoder.IndefiniteLengthData"/>
        EndOfContent = 0x00,

        /// <summary>
        /// Represents a boolean value
        /// </summary>
        Boolean = 0x01,

        /// <summary>
        /// Represents an integer value.
        /// </summary>
        Integer = 0x02,

        /// <summary>
        /// Represents an octet string value.
        /// </summary>
        OctetString = 0x04,

        /// <summary>
        /// Represents a UTF-8 encoded ISO 10646:1993 string value.
        /// </summary>
        Utf8String = 0x0c,

        /// <summary>
        /// Represents a constructed collection of elements of a single type.
        /// </summary>
        SequenceOf = 0x10,

        /// <summary>
        /// Represents a constructed collection of elements of multiple types.
        /// </summary>
        SetOf = 0x11,

        /// <summary>
        /// Represents a string of decimal digits, spaces and fixed decimal point "." with a possible leading "-".
        /// </summary>
        NumericString = 0x12,

        /// <summary>
        /// Represents a string of ASCII characters (8-bit).
        /// </summary>
        IA5String = 0x16,
    }
}
