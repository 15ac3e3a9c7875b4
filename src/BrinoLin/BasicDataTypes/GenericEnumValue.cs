/*
 * Stores an enum value of type T and round-trips it through XML as the enum's underlying integer
 * rather than its member name. The base class does the conversion both ways, and the sealed
 * subclass adds Clone and Deserialize, which each build a new instance from a value. Deserialize
 * reads only the text that Serialize writes.
 */
using System;
using System.ComponentModel;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using System.Globalization;

namespace BrinoLin.BasicDataTypes
{
    [Serializable]
    public abstract class GenericEnumValueBase<T> : GenericNumericTypeBase<T> where T : struct
    {
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected GenericEnumValueBase()
            : base() { }

        protected GenericEnumValueBase(T value)
            : base(value) { }

        /// <summary>
        /// Writes the enum as its underlying integer in invariant culture, e.g. a value of 3
        /// becomes "3", never the member name.
        /// </summary>
        public override void Serialize(XmlElement e)
        {
            // The enum is first converted to its underlying integer type; converting it straight
            // to String would give the member name.
            Object o = Convert.ChangeType(Value, Enum.GetUnderlyingType(typeof(T)), CultureInfo.InvariantCulture);
            e.InnerText = (String)Convert.ChangeType(o, typeof(String), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses the text as the enum's underlying integer type; the inverse of Serialize.
        /// </summary>
        protected T DeserializeInternal(XmlElement e)
        {
            // For an int-based enum, "3" becomes a boxed Int32 and is then unboxed to T; text that
            // is not a number, such as a member name, makes Convert throw.
            return (T)Convert.ChangeType(e.InnerText, Enum.GetUnderlyingType(typeof(T)), CultureInfo.InvariantCulture);
        }
    }

    [Serializable]
    public sealed class GenericEnumValue<T> : GenericEnumValueBase<T> where T : struct
    {
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GenericEnumValue()
            : base() { }

        public GenericEnumValue(T value)
            : base(value) { }

        #region ICoDIABCDT Members

        public override object Clone()
        {
            return new GenericEnumValue<T>(this.Value);
        }
        #endregion
        #region ISerializeExtension Members
        public override Object Deserialize(XmlElement e)
        {
            // The result depends only on the element, not on this instance's Value, so any
            // instance, such as DefaultInstance, can act as the factory.
            return new GenericEnumValue<T>(this.DeserializeInternal(e));
        }
        #endregion

        public static GenericEnumValue<T> DefaultInstance = new GenericEnumValue<T>();
    }
}
