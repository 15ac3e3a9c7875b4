/*
 * Holds what a network search reports about one diagnostic gateway: its identity strings, IPv4
 * settings, MAC bytes and product names. Every field is public and readonly, so an instance is
 * filled once through the full constructor, which both the shorter overload and Clone call. Equals
 * and GetHashCode cover the same thirteen fields, so two gateways built from the same values are
 * equal and hash alike.
 */
using System;

namespace AlleLix
{
    /// <summary>
    /// Diagnostic info about discovered gateway (public properties are read only).
    /// </summary>
    [Serializable]
    public sealed class DiagGateway : ICloneable
    {
        #region Fields
        /// <summary>
        /// No setters exist, so to change a value, build a new instance with the constructor.
        /// </summary>
        public readonly string Tag;
        public readonly string Serial;
        public readonly string SwRevision;
        /// <summary>
        /// The three IPv4 values are kept as raw uint numbers, with no conversion or check in this
        /// class.
        /// </summary>
        public readonly uint Ipv4address;
        public readonly uint Ipv4netmask;
        public readonly uint Ipv4gw;
        public readonly bool Dhcpv4Enabled;
        public readonly uint Ipv4LockedBy;
        /// <summary>
        /// The field is readonly but the array is not, so callers can still change its bytes.
        /// </summary>
        public readonly byte[] MacAddr;
        public readonly byte Ipv4AdrSource;
        public readonly bool UnicastOK;
        public readonly string ProductGroup;
        public readonly string ProductType;
        #endregion

        #region Constructors
        /// <summary>
        /// This overload leaves ProductGroup and ProductType empty, because the chained constructor
        /// turns their nulls into String.Empty.
        /// </summary>
        public DiagGateway(
            string tag,
            string serial,
            string swRevision,
            uint ipv4address,
            uint ipv4netmask,
            uint ipv4gw,
            bool dhcpv4Enabled,
            uint ipv4LockedBy,
            byte[] macAddr,
            byte ipv4AdrSource,
            bool unicastOK)
            : this(tag, serial, swRevision, ipv4address, ipv4netmask, ipv4gw,
            dhcpv4Enabled, ipv4LockedBy, macAddr, ipv4AdrSource, unicastOK,
            null, null)
        {
        }

        /// <summary>
        /// All null handling lives here, because every other way of building an instance passes
        /// through this constructor.
        /// </summary>
        public DiagGateway(
            string tag,
            string serial,
            string swRevision,
            uint ipv4address,
            uint ipv4netmask,
            uint ipv4gw,
            bool dhcpv4Enabled,
            uint ipv4LockedBy,
            byte[] macAddr,
            byte ipv4AdrSource,
            bool unicastOK,
            string productGroup,
            string productType
            )
        {
            // Tag, Serial, ProductGroup and ProductType are never null. SwRevision is the only
            // string that may stay null.
            this.Tag = tag ?? String.Empty;
            this.Serial = serial ?? String.Empty;
            this.SwRevision = swRevision;
            this.Ipv4address = ipv4address;
            this.Ipv4netmask = ipv4netmask;
            this.Ipv4gw = ipv4gw;
            this.Dhcpv4Enabled = dhcpv4Enabled;
            // Ipv4LockedBy and Ipv4AdrSource are stored as given, and nothing here checks their
            // range.
            this.Ipv4LockedBy = ipv4LockedBy;
            // A null MAC address becomes an empty array, so Equals and ToString need no null check
            // for it.
            this.MacAddr = macAddr ?? new byte[0];
            this.Ipv4AdrSource = ipv4AdrSource;
            this.UnicastOK = unicastOK;
            this.ProductGroup = productGroup ?? String.Empty;
            this.ProductType = productType ?? String.Empty;
        }
        #endregion

        #region Method overrides

        /// <summary>
        /// MacAddr is left out of the text.
        /// </summary>
        public override string ToString()
        {
            // A null SwRevision adds nothing after its label, because string concatenation treats
            // null as empty. The uint addresses print as plain decimal numbers.
            return "AlleLix.DiagGateway(Tag: " + this.Tag +
                ", Serial: " + this.Serial +
                ", SwRevision: " + this.SwRevision +
                ", Ipv4address: " + this.Ipv4address +
                ", Ipv4netmask: " + this.Ipv4netmask +
                ", Ipv4gw: " + this.Ipv4gw +
                ", Dhcpv4Enabled: " + this.Dhcpv4Enabled +
                ", Ipv4LockedBy: " + this.Ipv4LockedBy +
                ", Ipv4AdrSource: " + this.Ipv4AdrSource +
                ", UnicastOK: " + this.UnicastOK +
                ", ProductGroup: " + this.ProductGroup +
                ", ProductType: " + this.ProductType +
                ")";
        }

        /// <summary>
        /// Strings compare ordinally and case-sensitively through String.Equals, so tags that
        /// differ only in case are unequal. The MAC bytes are compared through
        /// StringOutputHelper.ArrayEquals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Returns false when obj is null.
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            DiagGateway other = obj as DiagGateway;
            if(other != null)
            {
                // The value fields are compared first, so the string and array comparisons run
                // only when all of them agree.
                if(this.Ipv4address == other.Ipv4address &&
                    this.Ipv4netmask == other.Ipv4netmask &&
                    this.Ipv4gw == other.Ipv4gw &&
                    this.Dhcpv4Enabled == other.Dhcpv4Enabled &&
                    this.Ipv4LockedBy == other.Ipv4LockedBy &&
                    this.Ipv4AdrSource == other.Ipv4AdrSource &&
                    this.UnicastOK == other.UnicastOK &&
                    String.Equals(this.Tag, other.Tag) &&
                    String.Equals(this.Serial, other.Serial) &&
                    String.Equals(this.SwRevision, other.SwRevision) &&
                    String.Equals(this.ProductGroup, other.ProductGroup) &&
                    String.Equals(this.ProductType, other.ProductType) &&
                    StringOutputHelper.ArrayEquals(this.MacAddr, other.MacAddr))
                {
                    return true;
                }
            }
            // This is reached when any single field differs.
            return false;
        }

        public override int GetHashCode()
        {
            // A uint or byte hashes to its own value and a bool to 1 or 0, and XOR ignores order.
            // For example, swapping the values of Ipv4address and Ipv4gw gives the same starting
            // value.
            int hashCode = this.Ipv4address.GetHashCode()
                ^ this.Ipv4netmask.GetHashCode()
                ^ this.Ipv4gw.GetHashCode()
                ^ this.Dhcpv4Enabled.GetHashCode()
                ^ this.Ipv4LockedBy.GetHashCode()
                ^ this.Ipv4AdrSource.GetHashCode()
                ^ this.UnicastOK.GetHashCode();

            // After construction only SwRevision can be null, so this is the only test here that
            // can skip a field.
            if(this.Tag != null)
                hashCode = hashCode ^ this.Tag.GetHashCode();
            if(this.Serial != null)
                hashCode = hashCode ^ this.Serial.GetHashCode();
            if(this.SwRevision != null)
                hashCode = hashCode ^ this.SwRevision.GetHashCode();
            // The MAC bytes are mixed by multiply-then-XOR rather than plain XOR, so their order
            // changes the hash, and unchecked lets the multiplication wrap on overflow. Example:
            // starting from h, the bytes {1, 2} give (h*31 ^ 1)*31 ^ 2.
            if(this.MacAddr != null)
                foreach(byte b in this.MacAddr)
                    hashCode = unchecked(hashCode * 31) ^ b;
            // The product names are XORed after the MAC mixing, so they are not multiplied by 31.
            if(this.ProductGroup != null)
                hashCode = hashCode ^ this.ProductGroup.GetHashCode();
            if(this.ProductType != null)
                hashCode = hashCode ^ this.ProductType.GetHashCode();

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
            // MacAddr is passed as the same array, so the clone shares it with this object.
            return new DiagGateway(
                this.Tag,
                this.Serial,
                this.SwRevision,
                this.Ipv4address,
                this.Ipv4netmask,
                this.Ipv4gw,
                this.Dhcpv4Enabled,
                this.Ipv4LockedBy,
                this.MacAddr,
                this.Ipv4AdrSource,
                this.UnicastOK,
                this.ProductGroup,
                this.ProductType);
        }
        #endregion
    }
}
