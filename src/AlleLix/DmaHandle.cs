using System;

namespace AlleLix
{
    /// <summary>
    /// This Class represents the unique 8-tupled value tuple of the dma an external specification
    /// needs to identify its configuration.
    /// To all dma config attributes applies (unless otherwise specified) that null or Empty
    /// are equally meaning failure.
    /// </summary>
    [Serializable]
    public sealed class DmaHandle : ICloneable
    {
        /// <summary>
        /// Address of the dma.
        /// An unsigned byte, so it may range from 0x01 to 0xfe.
        /// </summary>
        private Byte _dmaAddress;

        /// <summary>
        /// Tag of the dma presumably for plc debugging purposes.
        /// </summary>
        private Tag _tag;

        /// <summary>
        /// First tag of the segment the dma is within, presumably for plc debugging purposes.
        /// </summary>
        private Tag _tagSeg1;
        /// <summary>
        /// Second tag of the segment the dma is within, presumably for plc debugging purposes.
        /// </summary>
        private Tag _tagSeg2;
        /// <summary>
        /// Third tag of the segment the dma is within, presumably for plc debugging purposes.
        /// </summary>
        private Tag _tagSeg3;
        /// <summary>
        /// Forth tag of the segment the dma is within, presumably for plc debugging purposes.
        /// </summary>
        private Tag _tagSeg4;

        /// <summary>
        /// Array of nodes of the first segment the dma is in.
        /// </summary>
        private Node[] _nodesSeg1;
        /// <summary>
        /// Array of nodes of the second segment the dma is in.
        /// </summary>
        private Node[] _nodesSeg2;
        /// <summary>
        /// Array of nodes of the third segment the dma is in.
        /// </summary>
        private Node[] _nodesSeg3;
        /// <summary>
        /// Array of nodes of the forth segment the dma is in.
        /// </summary>
        private Node[] _nodesSeg4;


        /// <summary>
        /// Get/Set the dma address of the dma this instance denotes
        /// </summary>
        public Byte DmaAddress
        {
            get { return _dmaAddress; }
            set { _dmaAddress = value; }
        }

        /// <summary>
        /// Get/Set the tag, the device may refer it's dma as.
        /// </summary>
        public string Tag
        {
            get { 
                if (_tag == null)
                    return null;
                else
                    return _tag.Tagname; 
            }
            // Each set creates a new Tag, so the value reads back padded to 32 characters. The
            // four segment tag properties below follow the same rule.
            set { _tag = new Tag(value); }
        }

        /// <summary>
        /// Get/Set the first tag of segments name the dma is within.
        /// </summary>
        public string TagSeg1
        {
            get {
                if (_tagSeg1 == null)
                    return null;
                else
                    return _tagSeg1.Tagname; 
            }
            set { _tagSeg1 = new Tag(value); }
        }

        /// <summary>
        /// Get/Set the second tag of segments name the dma is within.
        /// </summary>
        public string TagSeg2
        {
            get { 
                if (_tagSeg2 == null)
                    return null;
                else
                    return _tagSeg2.Tagname; 
            }
            set { _tagSeg2 = new Tag(value); }
        }

        /// <summary>
        /// Get/Set the third tag of segments name the dma is within.
        /// </summary>
        public string TagSeg3
        {
            get { 
                if (_tagSeg3 == null)
                    return null;
                else
                    return _tagSeg3.Tagname; 
            }
            set { _tagSeg3 = new Tag(value); }
        }

        /// <summary>
        /// Get/Set the forth tag of segments name the dma is within.
        /// </summary>
        public string TagSeg4
        {
            get {
                if (_tagSeg4 == null)
                    return null;
                else
                    return _tagSeg4.Tagname; 
            }
            set { _tagSeg4 = new Tag(value); }
        }

        /// <summary>
        /// Get the segment tags as array of strings (4 elements).
        /// </summary>
        public string[] SegmentTags
        {
            get {
                // This always returns four entries, in segment order. Segments left unset by the
                // constructor read as 32 spaces, not null.
                return new string[] { TagSeg1, TagSeg2, TagSeg3, TagSeg4 };
            }
        }


        /// <summary>
        /// Get/Set the array of nodes the segment where this dma is within, within topology-order.
        /// </summary>
        public Node[] NodesSeg1
        {
            get { return _nodesSeg1; }
            // A null array is stored as empty. The other three segment setters do the same, so the
            // node loops in GetHashCode need no null test.
            set { _nodesSeg1 = value ?? new Node[] { }; }
        }

        /// <summary>
        /// Get/Set the array of nodes the segment where this dma is within, within topology-order.
        /// </summary>
        public Node[] NodesSeg2
        {
            get { return _nodesSeg2; }
            set { _nodesSeg2 = value ?? new Node[] { }; }
        }

        /// <summary>
        /// Get/Set the array of nodes the segment where this dma is within, within topology-order.
        /// </summary>
        public Node[] NodesSeg3
        {
            get { return _nodesSeg3; }
            set { _nodesSeg3 = value ?? new Node[] { }; }
        }

        /// <summary>
        /// Get/Set the array of nodes the segment where this dma is within, within topology-order.
        /// </summary>
        public Node[] NodesSeg4
        {
            get { return _nodesSeg4; }
            set { _nodesSeg4 = value ?? new Node[] { }; }
        }

        /// <summary>
        /// Get all 4 arrays of nodes of the segments the dma is within.
        /// </summary>
        public Node[][] SegmentNodes
        {
            get {
                // A new outer array is built on each call, but the inner arrays are the stored
                // ones, so writing into them changes this handle.
                return new Node[][] { _nodesSeg1, _nodesSeg2, _nodesSeg3, _nodesSeg4 };
            }
        }


        /// <summary>
        /// Constructor, creates a DmaHandle object with default ctor values.
        /// </summary>
        public DmaHandle() : this(0x00) { }
        /// <summary>
        /// Constructor, creates a DmaHandle object with specified address, other default ctor values.
        /// </summary>
        /// <param name="dmaAddress">Dma address this instance is to be created for.</param>
        public DmaHandle(Byte dmaAddress) 
            : this(dmaAddress, null, null, null, null, null, null) { }
        /// <summary>
        /// Constructor, creates a DmaHandle object with specified address and tag name,
        /// other unknown ctor values.
        /// </summary>
        /// <param name="dmaAddress">Dma address this instance is to be created for.</param>
        /// <param name="dmaTag">Tag name of the Dma this instance is to be created for.</param>
        /// <param name="segmentTags">Name of the segments tags (1 to 4) the this Dma is within.</param>
        public DmaHandle(Byte dmaAddress, string dmaTag, String[] segmentTags)
            : this(dmaAddress, dmaTag, segmentTags, null, null, null, null) { }
        /// <summary>
        /// Constructor, creates a DmaHandle object with specified address and tag name,
        /// other unknown ctor values.
        /// </summary>
        /// <param name="dmaAddress">Dma address this instance is to be created for.</param>
        /// <param name="dmaTag">Tag name of the Dma this instance is to be created for.</param>
        /// <param name="segmentTags">Name of the segments tags (1 to 4) the this Dma is within.</param>
        /// <param name="nodesSeg1">Array of nodes within first segment (topology order), this Dma is within.</param>
        /// <param name="nodesSeg2">Array of nodes within second segment (topology order), this Dma is within.</param>
        /// <param name="nodesSeg3">Array of nodes within third segment (topology order), this Dma is within.</param>
        /// <param name="nodesSeg4">Array of nodes within fourth segment (topology order), this Dma is within.</param>
        public DmaHandle(Byte dmaAddress, string dmaTag, String[] segmentTags, Node[] nodesSeg1, 
            Node[] nodesSeg2, Node[] nodesSeg3, Node[] nodesSeg4)
        {
            _dmaAddress = dmaAddress;
            // A null dmaTag still gives a Tag of 32 spaces.
            _tag = new Tag(dmaTag);
            // Segment tags are taken in order, at most four, and extra entries are ignored.
            // Example: {"S1", "S2"} fills segments 1 and 2 and leaves 3 and 4 blank.
            if (segmentTags != null && segmentTags.Length > 0) 
            {
                _tagSeg1 = new Tag(segmentTags[0]);
                if (segmentTags.Length > 1)
                {
                    _tagSeg2 = new Tag(segmentTags[1]);
                    if (segmentTags.Length > 2)
                    {
                        _tagSeg3 = new Tag(segmentTags[2]);
                        if (segmentTags.Length > 3)
                        {
                            _tagSeg4 = new Tag(segmentTags[3]);
                        }
                    }
                }
            }
            // Segments not supplied get a blank Tag, so all five Tag fields are set after
            // construction. Clone reads Tagname on each of them.
            if (_tagSeg1 == null)
                _tagSeg1 = new Tag(null);
            if (_tagSeg2 == null)
                _tagSeg2 = new Tag(null);
            if (_tagSeg3 == null)
                _tagSeg3 = new Tag(null);
            if (_tagSeg4 == null)
                _tagSeg4 = new Tag(null);
  
            // Assigning through the properties turns null node arrays into empty ones.
            NodesSeg1 = nodesSeg1;
            NodesSeg2 = nodesSeg2;
            NodesSeg3 = nodesSeg3;
            NodesSeg4 = nodesSeg4;

        }

        /// <summary>
        /// This implementation is responsible for creating a human-readable string
        /// representation of the current object.
        /// </summary>
        /// <returns>a human readable sting from.</returns>
        public override string ToString()
        {
            // Only the address and the trimmed tags are printed; node arrays are not part of the
            // text. Example: address 5 prints as Address: 5.
            return "AlleLix.DmaHandle(Address: " + _dmaAddress + ", Tag: \"" + _tag +
                "\", Segment1: \"" + _tagSeg1 + "\", Segment2: \"" + _tagSeg2 +
                "\", Segment3: \"" + _tagSeg3 + "\", Segment4: \"" + _tagSeg4 + "\")";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                DmaHandle o = obj as DmaHandle;
                // The address and all five tags must match before the node arrays are compared.
                if (o != null && _dmaAddress == o._dmaAddress && AlleLix.Tag.Equals(this._tag, o._tag)
                    && AlleLix.Tag.Equals(this._tagSeg1, o._tagSeg1)
                    && AlleLix.Tag.Equals(this._tagSeg2, o._tagSeg2)
                    && AlleLix.Tag.Equals(this._tagSeg3, o._tagSeg3)
                    && AlleLix.Tag.Equals(this._tagSeg4, o._tagSeg4))
                {
                    // Each segment's nodes are compared pairwise in order with Node.Equals, so the
                    // same nodes in another order are unequal.
                    if (!StringOutputHelper.ArrayEquals(this._nodesSeg1, o._nodesSeg1))
                        return false;
                    if (!StringOutputHelper.ArrayEquals(this._nodesSeg2, o._nodesSeg2))
                        return false;
                    if (!StringOutputHelper.ArrayEquals(this._nodesSeg3, o._nodesSeg3))
                        return false;
                    if (!StringOutputHelper.ArrayEquals(this._nodesSeg4, o._nodesSeg4))
                        return false;
                    return true;
                }
                else
                    return false;
            }
        }

        public override int GetHashCode()
        {
            // A byte's hash is its value, so address 5 starts the hash at 5.
            int hashcode = _dmaAddress.GetHashCode();
            if (_tag != null)
                hashcode ^= _tag.GetHashCode();
            if (_tagSeg1 != null)
                hashcode ^= _tagSeg1.GetHashCode();
            if (_tagSeg2 != null)
                hashcode ^= _tagSeg2.GetHashCode();
            if (_tagSeg3 != null)
                hashcode ^= _tagSeg3.GetHashCode();
            if (_tagSeg4 != null)
                hashcode ^= _tagSeg4.GetHashCode();
            // The node arrays are non-null after construction and after any setter call, so they
            // are iterated without a test.
            foreach (Node node in _nodesSeg1)
                hashcode ^= node.GetHashCode();
            foreach (Node node in _nodesSeg2)
                hashcode ^= node.GetHashCode();
            foreach (Node node in _nodesSeg3)
                hashcode ^= node.GetHashCode();
            foreach (Node node in _nodesSeg4)
                hashcode ^= node.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // The padded tag names pass through the Tag setter unchanged, so the clone's tags
            // equal the original's.
            return new DmaHandle(this._dmaAddress, this._tag.Tagname, 
                new string[] { _tagSeg1.Tagname, _tagSeg2.Tagname, _tagSeg3.Tagname, 
                _tagSeg4.Tagname }, _nodesSeg1, _nodesSeg2, _nodesSeg3, _nodesSeg4);
        }
        #endregion
    }
}
