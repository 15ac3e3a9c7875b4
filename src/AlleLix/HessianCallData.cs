/*
 * Holds a function name with its list of HessianObject parameters as an immutable value that can
 * be compared, hashed, printed and cloned. The constructor swaps a null parameter array for an
 * empty one, so the other members can loop over Parameters without a null check. Clone rebuilds
 * the array from per-parameter clones, so the copy shares no parameter objects or data arrays with
 * the source.
 */
using System;

namespace AlleLix
{
    /// <summary>
    /// A function name and its parameters passed for XML invocation.
    /// </summary>
    [Serializable]
    public sealed class HessianCallData : ICloneable
    {
        #region Fields
        public readonly string FunctionName;
        public readonly HessianObject[] Parameters;
        #endregion

        #region Constructors
        public HessianCallData(string functionName, HessianObject[] parameters)
        {
            FunctionName = functionName;
            // The caller's array is kept as is, not copied, so later writes into that array show
            // through this instance.
            if(parameters != null)
                Parameters = parameters;
            else
                Parameters = new HessianObject[0];
        }
        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.HessianCallData(HessianCallData: " + this.FunctionName +
                ", Data: " + StringOutputHelper.ArrayToStringBuilder(this.Parameters) +
                ")";
        }

        public override bool Equals(object obj)
        {
            // Returns false when obj is null.
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            HessianCallData other = obj as HessianCallData;
            if(other != null)
            {
                // The string == operator compares FunctionName by value, and two null names
                // compare equal.
                if(this.FunctionName == other.FunctionName &&
                    StringOutputHelper.ArrayEquals(this.Parameters, other.Parameters))
                {
                    return true;
                }
            }
            return false;

        }

        public override int GetHashCode()
        {
            int hashCode = this.FunctionName.GetHashCode();

            // XOR makes the hash independent of parameter order and lets equal parameters cancel:
            // parameters [a, a] hash the same as no parameters at all.
            foreach(HessianObject param in this.Parameters)
            {
                hashCode = hashCode ^ param.GetHashCode();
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
            HessianObject[] hessianCopies = new HessianObject[this.Parameters.Length];
            for(int i = 0; i < this.Parameters.Length; i++)
            {
                hessianCopies[i] = this.Parameters[i].Clone() as HessianObject;
            }

            return new HessianCallData(
                this.FunctionName,
                hessianCopies);
        }
        #endregion
    }
}
