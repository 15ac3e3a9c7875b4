/*
 * Wraps a 16-bit unsigned integer in the shared numeric base type, adding a shared default
 * instance and an XML deserializer that builds a new wrapper from the value the base class parses.
 */
using System;
using System.Xml;
using System.ComponentModel;

namespace BrinoLin.BasicDataTypes
{
	[Serializable]
	public class U16Value : GenericNumericTypeBase<System.UInt16>
	{
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
		public U16Value()
		{
		}

        public static readonly U16Value DefaultInstance = new U16Value();

		public U16Value(System.UInt16 value) : base(value)
		{
		}

		#region IPersistenceSerializer Members

        /// <summary>
        /// Returns a new instance rather than changing this one.
        /// </summary>
        public override object Deserialize(XmlElement e)
        {
            return new U16Value(DeserializeInternal(e));
        }
        #endregion
	}
}
