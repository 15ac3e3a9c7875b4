using System;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// A DTM of the frame's topology while it is allocated (between AllocateDtmInstanceRequest and
    /// ReleaseDtmInstanceRequest): its reference and the services its device application offers to
    /// other DTMs in the same process (direct execution).
    /// </summary>
    [Serializable]
    public class DtmInstance
    {
        private readonly DtmReference _dtmReference;
        [NonSerialized]
        private readonly Func<Type, IAbstractClient, IAbstractServer> _services;

        /// <param name="services">gives the DTM's server of a service type for a client; null
        /// where the DTM offers none</param>
        public DtmInstance(DtmReference dtmReference, Func<Type, IAbstractClient, IAbstractServer> services)
        {
            _dtmReference = dtmReference;
            _services = services;
        }

        public DtmReference DtmReference
        {
            get { return _dtmReference; }
        }

        public string SystemTag
        {
            get { return _dtmReference.SystemTag; }
        }

        /// <summary>
        /// The DTM's server of the service for the client; null when the DTM does not offer it.
        /// </summary>
        public IAbstractServer GetService(Type service, IAbstractClient client)
        {
            return _services == null ? null : _services(service, client);
        }
    }
}
