using System;

namespace AlleLix
{
    /// <summary>
    /// This Class represents the unique 2 value tuple of the port-handle an external specification
    /// needs to identify it's port the protocol will reside on.
    /// To all portconfig attributes applies (unless otherwise specified) that null or String.Empty
    /// are equally meaning failure.
    /// </summary>
    [Serializable]
    public sealed class PortHandle : ICloneable
    {
        /// <summary>
        /// Clear text name instance know's the port as.
        /// </summary>
        private string _name;


        /// <summary>
        /// Port tag that is used in the instance.
        /// </summary>
        private Tag _tag;

        /// <summary>
        /// Get/Set the clean text name, the device may refer it's port as.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name =value; }
        }

        /// <summary>
        /// Get/Set the plc-port tag, the device may refer it's port as.
        /// </summary>
        public string Tag
        {
            get { 
                if (_tag == null)
                    return null;
                else
                    return _tag.Tagname; 
            }
            // A new Tag is created on each set, so the getter returns the padded form. Setting
            // "P1" reads back as "P1" followed by 30 spaces.
            set { _tag = new Tag(value);  }
        }


        /// <summary>
        /// Constructor, creates a port xner object for the protocols port with default ctor values.
        /// </summary>
        public PortHandle() : this(null) { }
        /// <summary>
        /// Constructor, creates a port xner object for the protocols port with an specified name but an
        /// unknown portal name.
        /// </summary>
        /// <param name="name">Name of the port handle this instance is to be used for.</param>
        public PortHandle(string name) : this(name, null) { }
        /// <summary>
        /// Constructor, creates a port xner object for the protocols port with a specified name
        /// and an known portal name.
        /// </summary>
        /// <param name="name">Name of the port handle this instance is to be used for.</param>
        /// <param name="tag">PLC-Name of the port handle this instance is to be used for.</param>
        public PortHandle(string name, string tag)
        {
            // String.Clone returns the same instance. Strings are immutable, so the shared name
            // cannot change through either handle.
            _name = name == null ? null : (String)name.Clone();
            // A null tag still yields a Tag of 32 spaces, so the constructor always leaves _tag
            // set. Clone relies on this when it reads Tagname.
            _tag = new Tag(tag);
        }

        /// <summary>
        /// This implementation is responsible for creating a human-readable string
        /// representation of the current object.
        /// </summary>
        /// <returns>a human readable sting from.</returns>
        public override string ToString()
        {
            // The Tag prints trimmed, so its padding does not show in the output.
            return "AlleLix.PortHandle(Name: " + _name +
                ", Tag: \"" + _tag + "\")";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                PortHandle o = obj as PortHandle;
                // Names compare ordinally, with two nulls equal. Tags compare by their padded
                // names.
                if (o != null && String.Equals(this._name, o._name) 
                    && AlleLix.Tag.Equals(this._tag, o._tag))
                    return true;
                else
                    return false;
            }
        }

        public override int GetHashCode()
        {
            int hashcode = 0;
            // A null name is skipped in the hash, consistent with Equals treating two null names
            // as equal.
            if (_name != null)
                hashcode = _name.GetHashCode();
            if (_tag != null)
                hashcode ^= _tag.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // Passing the padded tag name back leaves it unchanged, so the clone's tag equals the
            // original's.
            return new PortHandle(_name, _tag.Tagname);
        }
        #endregion
    }
}
