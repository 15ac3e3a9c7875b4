/*
 * Describes one discovered subnet with a name, a status code, its gateways and a local flag, as an
 * immutable value with equality, hashing, printing and cloning. FromHessian builds one from a
 * big-endian byte stream. The stream starts with an 8-byte header holding the status and the
 * gateway count. Each gateway then follows as a run of type-length-value records, ended by a
 * record of type 0. Any read failure makes FromHessian return null rather than a partial object,
 * and the objects it builds have an empty name and IsLocal false.
 */
using System;
using System.IO;

namespace AlleLix
{

    /// <summary>
    /// Data about discovered subnets (public properties are read only).
    /// </summary>
    [Serializable]
    public sealed class NeighboursNet : ICloneable
    {
        #region TLV types
        /// <summary>
        /// These codes are matched against the 16-bit type field of each record; TlvNull closes a
        /// gateway entry.
        /// </summary>
        private const ushort TlvNull = 0;
        private const ushort TlvMacAddr = 1;
        private const ushort TlvProductSerial = 2;
        private const ushort TlvIpv4Address = 3;
        private const ushort TlvTagName = 128;
        private const ushort TlvIpv4Netmask = 129;
        private const ushort TlvIpv4Gw = 130;
        private const ushort TlvIpv4LockedBy = 131;
        #endregion

        #region Fields
        /// <summary>
        /// The constructor turns a null name into an empty string and a null gateway array into an
        /// empty one, but keeps any null entries inside the array.
        /// </summary>
        public readonly string Name;
        public readonly uint Status;
        public readonly DiagGateway[] DiagGateways;
        public readonly bool IsLocal;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NeighboursNet"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="status">The status.</param>
        /// <param name="diagGateways">The diag gateways.</param>
        /// <param name="isLocal">if set to <c>true</c> [is local].</param>
        public NeighboursNet(string name, uint status, DiagGateway[] diagGateways, bool isLocal)
        {
            this.Name = name ?? String.Empty;
            this.Status = status;
            this.DiagGateways = diagGateways ?? new DiagGateway[0];
            this.IsLocal = isLocal;
        }
        #endregion

        #region Binary deserialization
        /// <summary>
        /// Deserializes a NeighboursNet object from gateway's "hessian" format.
        /// </summary>
        /// <param name="bytes">bytes to deserialize.</param>
        /// <returns>A deserialized NeighboursNet object or <code>null</code> if deserialization failed.</returns>
        public static NeighboursNet FromHessian(byte[] bytes)
        {
            // Fewer than 8 bytes cannot hold the status and count header, so null is returned at
            // once.
            if(bytes == null || bytes.Length < 8)
                return null;
            Stream memStream = new MemoryStream(bytes, false);
            EndianBinaryReader reader = new EndianBinaryReader(memStream, Endianness.BigEndian);

            uint status = reader.ReadUInt32();
            uint dgCount = reader.ReadUInt32();

            // Every gateway entry holds at least one 4 byte TLV header.
            uint maxCount = (uint)(bytes.Length - 8) / 4;
            // With 20 bytes, (20 - 8) / 4 = 3, so a header claiming 1000 gateways allocates and
            // reads only 3 entries. Any bytes after the last entry read are ignored.
            if(dgCount > maxCount)
                dgCount = maxCount;

            // With exactly 8 bytes the count is clamped to 0, and the result has an empty gateway
            // array.
            DiagGateway[] diagGateways = new DiagGateway[dgCount];
            for(uint i = 0; i < dgCount; i++)
            {
                // Fields that no record supplies keep these defaults. No record sets sw, so it
                // stays empty.
                string tag = String.Empty,
                    serial = String.Empty,
                    sw = String.Empty;
                uint ipv4address = 0,
                    ipv4netmask = 0,
                    ipv4gw = 0,
                    ipv4lockedBy = 0;
                byte[] macAddr = null;
                try
                {
                    ushort tlvtype;
                    do
                    {
                        // Each record is a 16-bit type, a 16-bit length and then the value. A
                        // type-0 record ends the loop after its length is read and consumes no
                        // value bytes.
                        tlvtype = reader.ReadUInt16();
                        ushort tlv_length = reader.ReadUInt16();
                        switch(tlvtype)
                        {
                            case TlvMacAddr:
                                macAddr = reader.ReadBytes(tlv_length);
                                break;
                            case TlvProductSerial:
                                byte[] serialBytes = reader.ReadBytes(tlv_length);
                                serial = StringOutputHelper.ByteArray2String(serialBytes);
                                break;
                            case TlvIpv4Address:
                                // The address, netmask, gateway and locked-by records are each
                                // read as one 4-byte big-endian value, whatever their length field
                                // says.
                                ipv4address = reader.ReadUInt32();
                                break;
                            case TlvIpv4Netmask:
                                ipv4netmask = reader.ReadUInt32();
                                break;
                            case TlvIpv4Gw:
                                ipv4gw = reader.ReadUInt32();
                                break;
                            case TlvIpv4LockedBy:
                                ipv4lockedBy = reader.ReadUInt32();
                                break;
                            case TlvTagName:
                                byte[] tag_nameBytes = reader.ReadBytes(tlv_length);
                                tag = StringOutputHelper.ByteArray2String(tag_nameBytes);
                                break;
                            case TlvNull:
                                break;
                            default:
                                // Records of other types are skipped by reading and discarding as
                                // many bytes as their length gives, so they do not stop parsing.
                                reader.ReadBytes(tlv_length);
                                break;
                        }
                    } while(tlvtype != TlvNull);
                    // The trailing constants fill DiagGateway parameters that no record in this
                    // format sets.
                    DiagGateway dg = new DiagGateway(tag, serial, sw, ipv4address,
                        ipv4netmask, ipv4gw, false, ipv4lockedBy, macAddr, 0, false);
                    // If reading fails partway, the catch below returns null instead.
                    diagGateways[(int)i] = dg;
                }
                catch
                {
                    // A truncated or malformed entry fails the whole deserialization.
                    return null;
                }
            }
            // Name and IsLocal are not part of the stream, so they are set to empty and false.
            return new NeighboursNet(String.Empty,  status, diagGateways, false);
        }
        #endregion

        #region Method overrides

        public override string ToString()
        {
            return "AlleLix.NeighboursNet(Name: " + this.Name +
                ", Status: " + this.Status +
                ", DiagGateways[" + StringOutputHelper.ArrayToStringBuilder(this.DiagGateways) +
                ", IsLocal: " + this.IsLocal +
                ")";
        }

        public override bool Equals(object obj)
        {
            if(obj == null || this.GetType() != obj.GetType())
                return false;
            NeighboursNet other = obj as NeighboursNet;
            if(other != null)
            {
                // Compares Name with the static String.Equals, which accepts nulls, and compares
                // the gateway arrays with StringOutputHelper.ArrayEquals.
                if(this.Status == other.Status &&
                    this.IsLocal == other.IsLocal &&
                    String.Equals(this.Name, other.Name) &&
                    StringOutputHelper.ArrayEquals(this.DiagGateways, other.DiagGateways))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // XOR combining is order-independent, so the same gateways listed in a different order
            // give the same hash.
            int hashCode = this.Status.GetHashCode()
                ^ this.IsLocal.GetHashCode();

            if(this.Name != null)
                hashCode = hashCode ^ this.Name.GetHashCode();
            // Skips null entries, which a caller of the constructor can pass.
            foreach (DiagGateway diagGw in this.DiagGateways)
            {
                if(diagGw != null)
                    hashCode = hashCode ^ diagGw.GetHashCode();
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
            // The copy gets its own array, filled with each gateway's Clone result.
            DiagGateway[] diagGwCopies = new DiagGateway[this.DiagGateways.Length];
            for(int i = 0; i < this.DiagGateways.Length; i++)
            {
                // Keeps null entries, which a caller of the constructor can pass.
                diagGwCopies[i] = this.DiagGateways[i] == null ? null : this.DiagGateways[i].Clone() as DiagGateway;
            }

            return new NeighboursNet(
                this.Name,
                this.Status,
                diagGwCopies,
                this.IsLocal);
        }
        #endregion
    }
}
