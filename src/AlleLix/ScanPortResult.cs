/*
 * Pairs a numeric scan result with the ConfigPort that was scanned, as an immutable value that can
 * be compared, hashed, printed and cloned. ScannedPort is not checked and may be null, and both
 * equality and hashing allow for that.
 */
using System;

namespace AlleLix
{
    /// <summary>
    /// Result of scanning a port.
    /// </summary>
    [Serializable]
    public sealed class ScanPortResult : ICloneable
    {
        #region Fields
        public readonly uint Result;
        public readonly ConfigPort ScannedPort;
        #endregion

        #region Constructors
        public ScanPortResult(uint result, ConfigPort scannedPort)
        {
            this.Result = result;
            // The port object is stored as given, not copied.
            this.ScannedPort = scannedPort;
        }
        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.ScanPortResult(Result: " + this.Result +
                ", ScannedPort: " + this.ScannedPort +
                ")";
        }

        public override bool Equals(object obj)
        {
            // Returns false when obj is null.
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            ScanPortResult other = obj as ScanPortResult;
            if(other != null)
            {
                // Object.Equals treats two null ports as equal and otherwise defers to
                // ConfigPort's own Equals.
                if(this.Result == other.Result &&
                    Object.Equals(this.ScannedPort, other.ScannedPort))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            int hashCode = this.Result.GetHashCode();

            // A null port leaves the hash as the result's alone, so result 7 with no port hashes
            // to 7.
            if(this.ScannedPort != null)
                hashCode = hashCode ^ this.ScannedPort.GetHashCode();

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
            return new ScanPortResult(
                this.Result,
                this.ScannedPort);
        }
        #endregion
    }
}
