/*
 * Revision holds a protocol revision and subrevision, a software revision string and a name as one
 * serializable value. Equals and GetHashCode both use all four fields and accept null strings.
 * Clone builds a new instance from the same field values.
 */
using System;

namespace AlleLix
{
    /// <summary>
    /// Holds Configuration revision data created by ALVATEC-Server.
    /// </summary>
    [Serializable]
    public sealed class Revision : ICloneable
    {
        /// <summary>
        /// Revision of protocol as/if used in implementation.
        /// </summary>
        private UInt16 _protocolRevision;

        /// <summary>
        /// Subrevision of protocol
        /// </summary>
        private UInt16 _protocolSubRevision;

        /// <summary>
        /// Revision of software
        /// </summary>
        private String _swRevision;

        /// <summary>
        /// Name of the revision
        /// </summary>
        private String _name;


        public UInt16 ProtocolRevision
        {
            get { return _protocolRevision; }
            set { _protocolRevision = value; }
        }


        public UInt16 ProtocolSubRevision
        {
            get { return _protocolSubRevision; }
            set { _protocolSubRevision = value; }
        }


        public String SwRevision
        {
            get { return _swRevision; }
            set { _swRevision = value; }
        }


        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Arguments are stored as given. Null strings stay null and are not replaced by empty
        /// strings.
        /// </summary>
        public Revision(UInt16 protocolRevision, UInt16 protocolSubRevision, String swRevision, String name)
        {
            _protocolRevision = protocolRevision;
            _protocolSubRevision = protocolSubRevision;
            _swRevision = swRevision;
            _name = name;
        }


        public override string ToString()
        {
            // Revision 2 with subrevision 5 prints as "Protocol: 2.5". A null string prints as
            // empty text between the quotes.
            return "AlleLix.Revision(Protocol: " + _protocolRevision + "." + _protocolSubRevision +
                ", SW revision: \"" + _swRevision + "\", Name: \"" + _name + "\")";
        }


        public override bool Equals(object obj)
        {
            // The exact runtime types must match, so any object of another type is unequal.
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                Revision r = obj as Revision;
                // The static String.Equals handles null on either side. Two null names compare
                // equal, but a null name and an empty name do not.
                if (r != null && this._protocolRevision == r._protocolRevision &&
                        this._protocolSubRevision == r._protocolSubRevision &&
                        String.Equals(this._swRevision, r._swRevision) &&
                        String.Equals(this._name, r._name))
                    return true;
                else
                    return false;
            }
        }


        public override int GetHashCode()
        {
            // UInt16 hashes are the values themselves, so 3.5 gives 3 ^ 5 = 6, and so does 5.3.
            // Equals still tells those two apart.
            int hashcode = _protocolRevision.GetHashCode() ^ _protocolSubRevision.GetHashCode();
            // Null strings add nothing to the hash, which stays consistent with Equals treating
            // two nulls as equal.
            if (_swRevision != null)
                hashcode ^= _swRevision.GetHashCode();
            if (_name != null)
                hashcode ^= _name.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // The string references are shared with the new instance, not copied.
            return new Revision(_protocolRevision, _protocolSubRevision, _swRevision, _name);
        }
        #endregion
    }
}
