/*
 * Pairs a numeric result code with an optional HessianObject returned by a call, for comparison,
 * hashing, printing and cloning. Neither field is checked, so ResponseObject may be null, and each
 * member copes with that case.
 */
using System;

namespace AlleLix
{
	/// <summary>
	/// Data coming from a callXML function call (thread safe, public properties are read only).
	/// </summary>
    [Serializable]
    public sealed class HessianCallResponseData : ICloneable
    {
        #region Fields
        public readonly uint Result;
        public readonly HessianObject ResponseObject;
        #endregion

        #region Constructors
        public HessianCallResponseData(uint result, HessianObject responseObject)
        {
            this.Result = result;
            // Stored without copying, so the response object is shared with whoever built it.
            this.ResponseObject = responseObject;
        }
        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.HessianCallResponseData(Result: " + this.Result +
                ", ResponseObject: " + this.ResponseObject +
                ")";
        }

        public override bool Equals(object obj)
        {
            // Returns false when obj is null.
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            HessianCallResponseData other = obj as HessianCallResponseData;
            if(other != null)
            {
                // The static Object.Equals treats two null response objects as equal and otherwise
                // calls HessianObject.Equals, which compares DataType and Data.
                if(this.Result == other.Result &&
                    Object.Equals(this.ResponseObject, other.ResponseObject))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            int hashCode = this.Result.GetHashCode();

            // A null response adds nothing, so a result of 3 with no response hashes to 3, since a
            // uint's hash code is its own value.
            if(this.ResponseObject != null)
                hashCode = hashCode ^ this.ResponseObject.GetHashCode();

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
            return new HessianCallResponseData(
                this.Result,
                this.ResponseObject);
        }
        #endregion
    }
}
