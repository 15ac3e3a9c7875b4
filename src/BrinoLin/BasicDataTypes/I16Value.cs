using System;
using System.ComponentModel;
using System.Xml;

namespace BrinoLin.BasicDataTypes
{
    /// <summary>
    /// This class is used to represent 16 bit signed integer value (short).
    /// </summary>
    [Serializable]
    public class I16Value : GenericNumericTypeBase<Int16>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Value of this instance.</param>
        public I16Value(short value) : base(value) {}

        /// <summary>
        /// Returns an singleton instance of an empty I16Value.
        /// This property must be used instead of simple parameterless constructor.
        /// This restriction exists because PropertyGrid (used in CoDTM) uses a 
        /// local static-based cache for instantiatable derived property types!
        /// </summary>
        public static readonly I16Value DefaultInstance = new I16Value();

        /// <summary>
        /// Nested constructor class (needed to be able to provide static DefaultInstance)
        /// </summary>
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public I16Value() { }

        /// <summary>
        /// Deserializes the data (in XML format) from e and create a CoDIAValue.
        /// The CoDIAValue is meant to replace this instance.
        /// </summary>
        /// <param name="e">serialized data (XML).</param>
        /// <returns>Deserialized value.</returns>
        public override object Deserialize(XmlElement e)
        {
            // Returns a new instance built from the parsed value; this instance, including the
            // shared DefaultInstance, is not modified.
            return new I16Value(DeserializeInternal(e));
        }
    }
}
