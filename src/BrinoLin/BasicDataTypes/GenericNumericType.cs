/*
 * Wraps a single value of a value type T in a sealed, serializable numeric type. Cloning copies
 * the current value into a new instance, and XML deserialization builds a new instance from the
 * value parsed out of the element.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace BrinoLin.BasicDataTypes
{
    [Serializable]
    public sealed class GenericNumericType<T> : GenericNumericTypeBase<T> where T : struct
    {
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GenericNumericType()
            : base() { }

        public GenericNumericType(T value)
            : base(value) { }

        #region ICoDIABCDT Members

        public override object Clone()
        {
            return new GenericNumericType<T>(this.Value);
        }
        #endregion
        #region ISerializeExtension Members
        public override Object Deserialize(XmlElement e)
        {
            return new GenericNumericType<T>(this.DeserializeInternal(e));
        }
        #endregion

        /// <summary>
        /// Shared empty instance. It is built through the parameterless constructor, which is
        /// marked obsolete so that callers use this field instead.
        /// </summary>
        public static GenericNumericType<T> DefaultInstance = new GenericNumericType<T>();
    }
}
