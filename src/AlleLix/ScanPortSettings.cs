/*
 * Holds the port and the start and end addresses for a port scan, as an immutable value with
 * equality, hashing, printing and cloning. Port may be null, and both equality and hashing allow
 * for that.
 */
using System;

namespace AlleLix
{
    /// <summary>
    /// Parameters for scanning a port.
    /// </summary>
    [Serializable]
    public sealed class ScanPortSettings : ICloneable
    {
        #region Fields
        public readonly PortHandle Port;
        public readonly uint StartAddress;
        public readonly uint EndAddress;
        #endregion

        #region Constructors

        /// <summary>
        /// Stores the values as given, with no check that StartAddress is at most EndAddress and no
        /// copy of the port.
        /// </summary>
        public ScanPortSettings(PortHandle port, uint startAddress, uint endAddress)
        {
            this.Port = port;
            this.StartAddress = startAddress;
            this.EndAddress = endAddress;
        }
        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.ScanPortSettings(Port: " + this.Port +
                ", StartAddress: " + this.StartAddress +
                ", EndAddress: " + this.EndAddress +
                ")";
        }

        public override bool Equals(object obj)
        {
            // Returns false when obj is null.
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            ScanPortSettings other = obj as ScanPortSettings;
            if(other != null)
            {
                // All three fields must match, and Object.Equals treats two null ports as equal.
                if(this.StartAddress == other.StartAddress &&
                    this.EndAddress == other.EndAddress &&
                    Object.Equals(this.Port, other.Port))
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A uint hashes to its own value, so start 1 and end 2 give 1 ^ 2 = 3, the same as
            // start 2 and end 1. Any range whose start equals its end gives 0 before the port is
            // mixed in.
            int hashCode = this.StartAddress.GetHashCode()
                ^ this.EndAddress.GetHashCode();

            if(this.Port != null)
                hashCode = hashCode ^ this.Port.GetHashCode();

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
            return new ScanPortSettings(
                this.Port,
                this.StartAddress,
                this.EndAddress);
        }
        #endregion
    }
}
