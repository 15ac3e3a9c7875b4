/*
 * Wraps a UInt16 array as a serializable value on GenericPrimitiveArrayTypeBase. It persists to
 * and from XML through IPersistenceSerializer, and Clone copies the array so the copy never shares
 * storage with the original.
 */
using System;
using System.ComponentModel;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;


namespace PrireLin.DataTypes
{
    [Serializable]
    public class U16ArrayValue : GenericPrimitiveArrayTypeBase<UInt16>,
                                 IPersistenceSerializer
    {
        #region Singletons
        public static readonly U16ArrayValue DefaultInstance = new U16ArrayValue(DefaultValue);
        #endregion

        
        /// <summary>
        /// Obsolete with error set to true makes any direct call a compile error, so callers get an
        /// empty value from DefaultInstance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never),
         Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
        public U16ArrayValue()
        { }
        
        public U16ArrayValue(UInt16[] values) : base(values, false)
        {}


        #region IPersistenceSerializer implementation
        
        public void Serialize(System.Xml.XmlElement e)
        {
            SerializeInternal(e);
        }


        /// <summary>
        /// Returns a new instance built from the parsed array rather than filling this one, so the
        /// object it is called on stays unchanged.
        /// </summary>
        public object Deserialize(System.Xml.XmlElement e)
        {
            return new U16ArrayValue(DeserializeInternal(e));
        }
    
        #endregion
        

        public override object Clone()
        {
            // UInt16 elements are value types, so Array.Clone gives a fully independent copy.
            return new U16ArrayValue((UInt16[])this.Value.Clone());
        }
    }

}
