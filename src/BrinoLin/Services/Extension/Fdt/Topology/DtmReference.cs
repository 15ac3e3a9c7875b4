using System;

namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// A reference to a DTM in the FDT frame's topology, by the system tag the frame gives the DTM;
    /// two references to the same system tag are the same reference.
    /// </summary>
    [Serializable]
    public class DtmReference
    {
        /// <summary>
        /// The DTM the calling code runs in (the topology management server resolves it).
        /// </summary>
        public static readonly DtmReference CurrentDtmReference = new DtmReference(null);

        private readonly string _systemTag;

        public DtmReference(string systemTag)
        {
            _systemTag = systemTag;
        }

        public string SystemTag
        {
            get { return _systemTag; }
        }

        public override bool Equals(object obj)
        {
            DtmReference other = obj as DtmReference;
            return other != null && other._systemTag == _systemTag;
        }

        public override int GetHashCode()
        {
            return _systemTag == null ? 0 : _systemTag.GetHashCode();
        }

        public override string ToString()
        {
            return _systemTag;
        }
    }
}
