using System;

namespace AlleLix
{
    /// <summary>
    /// This class encapsulates the configuration of one port.
    /// It holds the port and the DMAs that reside on it.
    /// </summary>
    [Serializable]
    public sealed class ConfigPort : ICloneable
    {
        /// <summary>
        /// The port this config is for.
        /// </summary>
        private PortHandle _port;

        /// <summary>
        /// An array of all the ADMs that reside on this port.
        /// </summary>
        private DmaHandle[] _adms;


        /// <summary>
        /// Get/Set the the port this config is for.
        /// </summary>
        public PortHandle Port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Get/Set the an array of all the ADMs that reside on this port.
        /// </summary>
        public DmaHandle[] Dmas
        {
            get { return _adms; }
            // Null becomes an empty array.
            set { _adms = value ?? new DmaHandle[]{}; }
        }


        /// <summary>
        /// Constructor: creates a ConfigPort instance with the respective ctor-parameters
        /// </summary>
        /// <param name="port">Port this config is for.</param>
        /// <param name="dmas">An array of all the ADMs that reside on this port.</param>
        public ConfigPort(PortHandle port, DmaHandle[] dmas)
        {
            _port = port;
            // The constructor does not apply the setter's null replacement, so callers pass a
            // non-null array. ToString, GetHashCode and Clone read its Length.
            _adms = dmas;
        }


        /// <summary>
        /// This implementation is responsible for creating a human-readable string
        /// representation of the current object.
        /// </summary>
        /// <returns>a human readable sting from.</returns>
        public override string ToString()
        {
             // Each DMA prints through its own ToString, which leaves out node arrays.
             return "AlleLix.ConfigPort(Port(" +_port + "), DmaHandle[" + _adms.Length +
                "](" + StringOutputHelper.ArrayToStringBuilder(_adms) + ")";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                ConfigPort o = obj as ConfigPort;
                // The port is compared by value, using its name and padded tag.
                if (o != null && this._port.Equals(o._port))
                {
                    // DMAs are compared pairwise in order through DmaHandle.Equals. A different
                    // count or order makes the configs unequal.
                    if (!StringOutputHelper.ArrayEquals(this._adms, o._adms))
                        return false;
                    else
                        return true;
                }
                else
                    return false;
            }
        }

        public override int GetHashCode()
        {
            // The DMA count and every DMA hash are folded in by XOR.
            int hashcode = _port.GetHashCode() ^ _adms.Length.GetHashCode();
            foreach (DmaHandle dma in _adms)
                hashcode ^= dma.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // Each DMA and the port are cloned, so the copy holds no DmaHandle or PortHandle
            // object of the original.
            DmaHandle[] otherAdms = new DmaHandle[this._adms.Length];
            for (int i = 0; i < otherAdms.Length; i++)
            {
                otherAdms[i] = this._adms[i].Clone() as DmaHandle;
            }
            return new ConfigPort(this._port.Clone() as PortHandle, otherAdms);
        }
        #endregion

    }
}
