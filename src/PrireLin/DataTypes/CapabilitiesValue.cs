using System;
using System.ComponentModel;
using System.Xml;
using BrinoLin.BasicDataTypes;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// This class is used to represent a DTM Capabilities attribute (64 bit unsigned integer).
    ///
    /// For further information see the DTM Specification.
    /// </summary>
    [Serializable]
    public class CapabilitiesValue : GenericNumericTypeBase<UInt64>
    {
        /// <summary>
        /// Returns an singleton instance of an empty CapabilitiesValue.
        /// This property must be used instead of simple parameterless constructor.
        /// This restriction exists because PropertyGrid (used in CoDTM) uses a
        /// local static-based cache for instantiatable derived property types!
        /// </summary>
        public static readonly CapabilitiesValue DefaultInstance = new CapabilitiesValue();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Value of this instance.</param>
        public CapabilitiesValue(ulong value) : base(value) {}

        /// <summary>
        /// Nested constructor class (needed to be able to provide static DefaultInstance)
        /// </summary>
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CapabilitiesValue() { }

        #region IPersistenceSerializer Member

        /// <summary>
        /// Deserializes the data (in XML format) from e and create a CoDIAValue.
        /// </summary>
        /// <param name="e">serialized data (XML).</param>
        /// <returns>Deserialized value.</returns>
        public override object Deserialize(XmlElement e)
        {
            // Returns a new instance built from the parsed value; this instance, including the
            // shared DefaultInstance, is not modified.
            return new CapabilitiesValue(DeserializeInternal(e));
        }

        #endregion

    }
}
