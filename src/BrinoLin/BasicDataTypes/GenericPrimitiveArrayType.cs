using System;
using System.Xml;

using System.ComponentModel;
namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// Generic array type for primitive types <see cref="System.Boolean"/>, <see cref="System.Byte"/> and other 
	/// simple types except <see cref="System.String"/>: <see cref="System.Char"/> is used instead. Array length can't be changed.
	/// </summary>
	/// <typeparam name="T">type of the data type
	/// </typeparam>
	[Serializable]
	public sealed class GenericPrimitiveArrayType<T> : GenericPrimitiveArrayTypeBase<T>, IPersistenceSerializer 
        where T : struct
	{
        /// <summary>
        /// Marked as an error, so callers cannot compile a call to this constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
        public GenericPrimitiveArrayType()
		{
		}

        /// <summary>
        /// Shared empty instance built from the base default array.
        /// </summary>
        public static readonly GenericPrimitiveArrayType<T> DefaultInstance = new GenericPrimitiveArrayType<T>(GenericPrimitiveArrayTypeBase<T>.DefaultValue);
		
		/// <summary>
		/// The array is kept without copying, so later changes to the caller's array show in this
		/// value.
		/// </summary>
		public GenericPrimitiveArrayType(T[] value) : base(value, false) // copying no needed
		{
		}

	#region IPersistenceSerializer Members
        
        public void Serialize(XmlElement e)
        {
            SerializeInternal(e);
        }

        public object Deserialize(XmlElement e)
        {
            return new GenericPrimitiveArrayType<T>(DeserializeInternal(e)); 
        }
        #endregion

        /// <summary>
        /// Copies the array so the clone is independent of this value.
        /// </summary>
        public override object Clone()
        {
            // Array.Clone is shallow, which suffices because T is a value type.
            return new GenericPrimitiveArrayType<T>((T[])Value.Clone()); 
        }
	}
}
