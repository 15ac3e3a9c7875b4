using System;

namespace AlleLix
{
	/// <summary>
	/// A parameter of a callXML function call (thread safe, public properties are read only).
	/// </summary>
    [Serializable]
    public sealed class HessianObject : ICloneable
    {
        #region Fields
        public readonly UInt32 DataType;
        public readonly byte[] Data;
        #endregion

        #region Constructors

        public HessianObject(UInt32 dataType, byte[] data)
        {
            this.DataType = dataType;
            // The array is stored as given, not copied. A null becomes an empty array.
            if(data != null)
                this.Data = data;
            else
                this.Data = new byte[0];
        }
        #endregion

        /// <summary>
        /// Gets the .NET representation of this Hessian data.
        /// </summary>
        /// <returns>A corresponding .NET object.</returns>
        public object GetObject()
        {
            // Throws ArgumentException for data types the converter does not handle.
            return HessianDataTypeConverter.Hessian2Object(this);
        }


        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.HessianObject(DataType: " + this.DataType +
                ", Data: " + StringOutputHelper.ArrayToStringBuilder(this.Data) +
                ")";
        }

        public override bool Equals(object obj)
        {
            // Returns false when obj is null.
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            HessianObject other = obj as HessianObject;
            if(other != null)
            {
                if(this.DataType == other.DataType &&
                    StringOutputHelper.ArrayEquals(this.Data, other.Data))
                {
                    return true;
                }
            }
            return false;

        }

        public override int GetHashCode()
        {
            int hashCode = this.DataType.GetHashCode();

            // XOR of the bytes ignores their order, so {1,2} and {2,1} hash the same.
            foreach(byte b in this.Data)
            {
                hashCode = hashCode ^ b.GetHashCode();
            }
            return hashCode;

        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>a copy of this object.</returns>
        public object Clone()
        {
            // The data is copied, so changes to the clone's bytes don't affect this object.
            byte[] dataCopy = new byte[this.Data.Length];
            this.Data.CopyTo(dataCopy, 0);
            return new HessianObject(
                this.DataType,
                dataCopy);
        }
        #endregion
    }
}
