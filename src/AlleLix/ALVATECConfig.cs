using System;

namespace AlleLix
{
    /// <summary>
    /// This class wraps a ALVATEC config messageinstance.
    /// </summary>
    [Serializable]
    public sealed class ALVATECConfig : ICloneable
    {
        /// <summary>
        /// All ports this device has, and their assigned ADMs.
        /// </summary>
        private ConfigPort[] _config;

        /// <summary>
        /// The ALVATEC tag, the FPV-Instance has
        /// </summary>
        private readonly Tag _alvatecTag;

        /// <summary>
        /// Uniquish Revision of the currently ALVATEC/ESF-Infostore contained configuration data.
        /// </summary>
        private UInt32 _configRevision;

        /// <summary>
        /// Type of the config, normal or extended, the device supports
        /// </summary>
        private ConfigType _configType;

        
        /// <summary>
        /// Get/Set the all ports this device has, and their assigned ADMs.
        /// </summary>
        public ConfigPort[] Config
        {
            get { return _config; }
            set { _config = value; }
        }

        /// <summary>
        /// Get/Set the ALVATEC tag, the FPV-Instance has
        /// </summary>
        public String AlvatecTag
        {
            get {
                if (_alvatecTag == null)
                    return null;
                else
                    return _alvatecTag.Tagname; 
            }
            // The tag field is readonly, so the setter changes the name inside the existing Tag.
            // The value is padded or cut to 32 characters like any Tag.
            set { _alvatecTag.Tagname = value; }
        }

        /// <summary>
        /// Get/Set the Uniquish Revision of the currently ALVATEC/ESF-Infostore contained configuration data.
        /// </summary>
        public UInt32 ConfigRevision
        {
            get { return _configRevision; }
            set { _configRevision = value; }
        }

        /// <summary>
        /// Get/Set the Type of the config, normal or extended, the device supports
        /// </summary>
        public ConfigType ConfigType
        {
            get { return _configType; }
            set { _configType = value; }
        }


        /// <summary>
        /// Constructor: creates an ALVATECConfig instance with the respective parameters.
        /// </summary>
        /// <param name="alvatecTag">ALVATEC tag, the FPV-Instance has</param>
        /// <param name="configRevision">Uniquish Revision of the currently ALVATEC/ESF-Infostore contained configuration data.</param>
        /// <param name="configType">Type of the config, normal or extended, the device supports</param>
        /// <param name="config">All ports this device has, and their assigned ADMs.</param>
        public ALVATECConfig(string alvatecTag, UInt32 configRevision, ConfigType configType,
            ConfigPort[] config)
        {
            // Config is stored as given. ToString, GetHashCode and Clone read its Length, so a
            // non-null array is expected.
            _config = config;
            // The Tag is created once, here. Later changes go through its Tagname rather than
            // replacing it.
            _alvatecTag = new Tag(alvatecTag);
            _configRevision = configRevision;
            _configType = configType;
        }


        /// <summary>
        /// This implementation is responsible for creating a human-readable string
        /// representation of the current object.
        /// </summary>
        /// <returns>a human readable sting from.</returns>
        public override string ToString()
        {
             // Ports print through ConfigPort.ToString, which includes each DMA.
             return "AlleLix.ALVATECConfig(Tag: \"" + _alvatecTag + "\", ConfigRevision: "
                 + _configRevision + ", ConfigType: " + _configType + ", Config[" + 
                 _config.Length + "](" + 
                 StringOutputHelper.ArrayToStringBuilder(_config) + "))";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
            {
                ALVATECConfig o = obj as ALVATECConfig;
                if (o != null && Tag.Equals(this._alvatecTag, o._alvatecTag) && 
                   this._configType == o._configType) 
                {
                    // Ports are compared pairwise in order through ConfigPort.Equals, so
                    // reordering the ports makes configs unequal.
                    if (!StringOutputHelper.ArrayEquals(this._config, o._config))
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
            int hashcode = _configType.GetHashCode() ^ 
                _config.Length.GetHashCode();
            if (_alvatecTag != null)
                hashcode ^= _alvatecTag.GetHashCode();
            // Every port hash is folded in by XOR, on top of the port count.
            foreach (ConfigPort port in _config)
                hashcode ^= port.GetHashCode();
            return hashcode;
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public object Clone()
        {
            // Each port is cloned, which in turn clones its port handle and its DMAs.
            ConfigPort[] otherCfg = new ConfigPort[this._config.Length];
            for (int i = 0; i < otherCfg.Length; i++)
                otherCfg[i] = this._config[i].Clone() as ConfigPort;
            // The padded tag name passes through unchanged, so the clone's tag equals the
            // original's.
            return new ALVATECConfig(this._alvatecTag.Tagname, this._configRevision, this._configType, otherCfg);
        }
        #endregion
    }
}
