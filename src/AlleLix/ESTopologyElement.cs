using System;

namespace AlleLix
{
    /// <summary>
    /// This class currently encapsulates nothing. It's due to evolve to hold instance topology
    /// information in the future.
    /// </summary>
    [Serializable]
    public class ESTopologyElement : ICloneable
    {
        public override string ToString()
        {
            return "AlleLix.ESTopologyElement()";
        }


        /// <summary>
        /// The type has no fields, so any two instances of exactly this type are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                return true;
            }
        }

        public override int GetHashCode()
        {
            // A constant hash keeps all equal instances on the same hash, as Equals requires.
            return 0;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            return new ESTopologyElement();
        }
        #endregion
    }
}
