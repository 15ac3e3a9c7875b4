namespace BrinoLin.BasicDataTypes
{
    using System;
    using System.ComponentModel;
    using System.Xml;
    

    /// <summary>
    /// Represents a Service Parameter which transports an unsigned 32-bit integer value.
    /// </summary>
    [Serializable]
    public class U32Value : GenericNumericTypeBase<uint>
    {
        /// <summary>
        /// The only instance of the class representing an "empty" value.
        /// </summary>
        public static readonly U32Value DefaultInstance = new U32Value();

        /// <summary>
        /// Creates an instance of U32Value with default value.
        /// </summary>
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public U32Value()
        {            
        }

        /// <summary>
        /// Creates an instance of U32Value with the given 32-bit unsigned integer value.
        /// </summary>
        /// <param name="value">The value.</param>
        public U32Value(uint value) : base(value)
        {
        }

        /// <summary>
        /// Creates a new U32Value and deserializes the value from 
        /// the given XmlElement.
        /// </summary>
        /// <param name="e">The XmlElement to be deserialized.</param>
        /// <returns>A new U32Value.</returns>
        public override object Deserialize( XmlElement e )
        {
            // DeserializeInternal comes from the base class; this override only wraps its uint
            // result into the concrete type.
            return new U32Value( DeserializeInternal( e ) );
        }
    }
}
