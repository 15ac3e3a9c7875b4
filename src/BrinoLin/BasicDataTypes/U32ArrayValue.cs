using System;
using System.ComponentModel;
using System.Xml;

namespace BrinoLin.BasicDataTypes
{
    /// <summary>
    /// This data type is used to hold data arrays of uint.
    /// </summary>
    [Serializable]
    public class U32ArrayValue : GenericPrimitiveArrayTypeBase<UInt32>, IPersistenceSerializer
    {
        /// <summary>
        /// Returns an singleton instance of an empty U32ArrayValue.
        /// This property must be used instead of simple parameterless constructor.
        /// This restriction exists because PropertyGrid (used in CoDTM) uses a 
        /// local static-based cache for instantiatable derived property types!
        /// </summary>
        public static readonly U32ArrayValue DefaultInstance = new U32ArrayValue(DefaultValue);

        /// <summary>
        /// Nested constructor class (needed to be able to provide static DefaultInstance)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
        public U32ArrayValue() { }

        /// <summary>
        /// values.Length is read before the base checks run, so a null argument throws a
        /// NullReferenceException, not the contract failure.
        /// </summary>
        public U32ArrayValue(UInt32[] values)
            : base(values, 0, values.Length)
        { }

        /////////////////////////////////////////////////////////////////////
        public void Serialize(XmlElement e)
        {
            SerializeInternal(e);
        }

        public object Deserialize(XmlElement e)
        {
            // Returns a new instance and leaves this one unchanged, so the caller has to replace
            // it with the result.
            return new U32ArrayValue(DeserializeInternal(e));
        }


		public override object Clone()
		{
			// The constructor copies again through GetRange, so the clone never shares its array
			// with this instance.
			return new U32ArrayValue(this.Value.Clone() as UInt32[]);
		}

    }
}
