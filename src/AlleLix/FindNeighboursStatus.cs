using System;

namespace AlleLix
{
    /// <summary>
    /// Result of a search for neighbouring subnets and gateways (public properties are read only).
    /// </summary>
    [Serializable]
    public sealed class FindNeighboursStatus : ICloneable
    {
        #region Fields
        public readonly uint Result;
        public readonly NeighboursNet[] Subnets;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FindNeighboursStatus"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="subnets">The subnets.</param>
        public FindNeighboursStatus(uint result, NeighboursNet[] subnets)
        {
            this.Result = result;
            // A null list becomes empty, so the hash and clone loops never see null.
            if(subnets != null)
                this.Subnets = subnets;
            else
                this.Subnets = new NeighboursNet[0];
        }
        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.FindNeighboursStatus(Result: " + this.Result +
                ", Subnets[" + StringOutputHelper.ArrayToStringBuilder(this.Subnets) +
                ")";
        }

        public override bool Equals(object obj)
        {
            // Returns false when obj is null.
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            FindNeighboursStatus other = obj as FindNeighboursStatus;
            if(other != null)
            {
                if(this.Result == other.Result &&
                    StringOutputHelper.ArrayEquals(this.Subnets, other.Subnets))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            int hashCode = this.Result.GetHashCode();
            foreach(NeighboursNet nn in this.Subnets)
            {
                // XOR makes the hash ignore order, and two equal subnets cancel each other out.
                hashCode = hashCode ^ nn.GetHashCode();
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
            NeighboursNet[] netCopies = new NeighboursNet[this.Subnets.Length];
            for(int i = 0; i < this.Subnets.Length; i++)
            {
                // Each subnet is cloned in turn, so the copy shares no NeighboursNet with this
                // one.
                netCopies[i] = this.Subnets[i].Clone() as NeighboursNet;
            }

            return new FindNeighboursStatus(
                this.Result,
                netCopies);
        }
        #endregion
    }
}
