/*
 * Groups ALVATEC information and system information into one object. Clone goes through a private
 * copy constructor that clones each part. Equality, the hash and the text form are each built from
 * the two parts.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;

namespace ALVATEC.NorleRix
{
    /// <summary>
    /// Informations about ALVATEC and the system it runs on.
    /// </summary>
    public class Information
    {
        public readonly AlvatecInformation Alvatec = new AlvatecInformation();
        public readonly SystemInformation System = new SystemInformation();

        public Information()
        {
        }

        /// <summary>
        /// The field initializers run first, then these readonly fields are overwritten with the
        /// clones. A constructor is the only place after the initializers where readonly fields can
        /// be reassigned.
        /// </summary>
        private Information(Information other)
        {
            this.Alvatec = other.Alvatec.Clone();
            this.System = other.System.Clone();
        }

        public Information Clone()
        {
            return new Information(this);
        }

        public override bool Equals(object obj)
        {
            // A null argument returns false before obj.GetType() is called.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            Information other = obj as Information;
            if (other == null)
            {
                return false;
            }

            // Equality is delegated to each part, so it is only as deep as their own Equals.
            bool result =
                this.Alvatec.Equals(other.Alvatec) &&
                this.System.Equals(other.System);

            return result;
        }

        public override int GetHashCode()
        {
            // XOR of the parts' hashes. Swapping equal-hashed parts gives the same value, which is
            // allowed because equal objects still hash equal.
            int hashCode =
                this.Alvatec.GetHashCode() ^
                this.System.GetHashCode();

            return hashCode;
        }

        public override string ToString()
        {
            // The null checks here let ToString run even if a part were null, while Equals and
            // GetHashCode need both parts non-null.
            return GetType().FullName + "(" + (this.Alvatec != null ? this.Alvatec.ToString() : "null") + ", " + (this.System != null ? this.System.ToString() : "null") + ")";
        }
    }

}
