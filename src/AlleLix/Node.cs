using System;

namespace AlleLix
{
    /// <summary>
    /// This Class represents a node (field device) within a segment.
    /// </summary>
    [Serializable]
    public sealed class Node : ICloneable
    {
        /// <summary>
        /// Address of the Node.
        /// </summary>
        private Byte _address;

        /// <summary>
        /// The tag of the node ie. a name for it's PLC programming.
        /// </summary>
        private String _tag;

        /// <summary>
        /// Device Idendification of the the node (hard wired)
        /// </summary>
        private String _devId;

        /// <summary>
        /// General purpose flag fields. Denote certain properties, that can be
        /// added / removed from the plant at any time as masks relating to
        /// a dma. See status field of Alarm class for flags values.
        /// </summary>
        private UInt32 _flags;


        /// <summary>
        /// Get/Set the address of the node
        /// </summary>
        public Byte Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Get/Set the tag name of the field device.
        /// This usually denotes an assigned PLC-name.
        /// </summary>
        public String Tag
        {
            get { return _tag; }
            // Null becomes an empty string. Unlike in the handle classes, the tag here is a plain
            // string with no 32-character padding.
            set { _tag = value ?? string.Empty; }
        }

        /// <summary>
        /// Get/Set the device id of the device.
        /// This id denotes the hardware device id (usually hard wired).
        /// </summary>
        public String DevId
        {
            get { return _devId; }
            // Null becomes an empty string, so Equals and the hash see "" for a missing device id.
            set { _devId = value ?? string.Empty; }
        }

        /// <summary>
        /// Get/Set the flags of the node.
        /// </summary>
        public UInt32 Flags
        {
            get { return _flags; }
            set { _flags = value; }
        }


        /// <summary>
        /// Constructor: creates a Node instance with default ctor values.
        /// </summary>
        public Node() : this(0x00) { }

        /// <summary>
        /// Constructor: creates a Node instance with a specified address.
        /// </summary>
        /// <param name="address">Address this instance is to be for.</param>
        public Node(Byte address): this(address, null, null, 0){}

        /// <summary>
        /// Constructor: creates a Node instance with a:
        /// </summary>
        /// <param name="address">Address this instance is to be for.</param>
        /// <param name="tag">Tag of the device this instance is denoted for.</param>
        /// <param name="devId">Device id of the device this instance is to be created for.</param>
        /// <param name="flags">General purpose flags of the device this instance is to be created for.</param>
        public Node(Byte address, String tag, String devId, UInt32 flags)
        {
            _address = address;
            // Going through the properties applies the null-to-empty rule, so new Node(5) has an
            // empty Tag and DevId.
            Tag = tag;
            DevId = devId;
            _flags = flags;
        }

        /// <summary>
        /// This implementation is responsible for creating a human-readable string
        /// representation of the current object.
        /// </summary>
        /// <returns>a human readable sting from.</returns>
        public override string ToString()
        {
             // Flags print as a decimal number inside quotes. For example, a flags value of 0x10
             // prints as "16".
             return "AlleLix.Node(Address: " + _address + ", Tag: \"" + _tag +
                "\", DevId: \"" + _devId + "\", Flags: \"" + _flags + "\")";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                Node o = obj as Node;
                // Both strings go through the static Tag.Equals. Since they are not Tag objects,
                // it falls back to ordinal string equality, so "P1" and "P1 " differ here.
                if (o != null && this._address == o._address && this._flags == o._flags 
                    && AlleLix.Tag.Equals(this._tag, o._tag) && AlleLix.Tag.Equals(this._devId, o._devId))
                    return true;
                else
                    return false;
            }
        }

        public override int GetHashCode()
        {
            // Address, flags and both strings are folded together by XOR. For example, address 3
            // and flags 1 start the hash at 3 ^ 1 = 2.
            int hashcode = _address.GetHashCode() ^ _flags.GetHashCode();
            if (_tag != null)
                hashcode ^= _tag.GetHashCode();
            if (_devId != null)
                hashcode ^= _devId.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // Strings are immutable, so sharing them still gives an independent copy.
            return new Node(this._address, this._tag, this._devId, this._flags);
        }
        #endregion
    }
}
