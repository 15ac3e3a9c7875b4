/*
 * Answers topology requests for one DTM by asking the frame's IFdtTopology, turning the XML node
 * lists it returns into DtmReference arrays, and handing every response to the client on a
 * thread-pool work item. Allocating a DTM records the frame's DTM object in _allocated under its
 * system tag. Parameter, channel and release requests find the DTM only through that dictionary,
 * so AllocateDtmInstanceRequest has to come first for a tag. Creating and deleting children call
 * the frame on the worker thread rather than on the request's thread.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using System.Xml;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Services.Extensions.Fdt.Helper;

namespace PrireLin.Components.FdtHost
{
    /// <summary>
    /// The host's topology management ("TopologyManagement"): the DTM's parents and children are
    /// the frame's nodes above and below the DTM's system tag (IFdtTopology); an allocated DTM
    /// instance is the frame's DTM object of the node, whose direct servers (those of its FDT
    /// adapter) it reaches, and whose parameters and channels (IDtmChannel) it reads; the children
    /// of a channel are those of its DTM's node; the DTM types are the frame's catalogue, and the
    /// frame creates and deletes a channel's children. Answers come after the request returns.
    /// </summary>
    public class FrameTopologyManagementServer : ITopologyManagementServer
    {
        private readonly IFdtContainer _frame;
        private readonly string _systemTag;
        private readonly ITopologyManagementClient _client;
        /// <summary>
        /// Maps a system tag to the frame's DTM; Allocate adds the entry and Release removes it. It
        /// is locked on every access because requests may arrive on several threads. Allocating the
        /// same tag twice replaces the entry, so one release removes it.
        /// </summary>
        private readonly Dictionary<string, IDtm> _allocated = new Dictionary<string, IDtm>();

        public FrameTopologyManagementServer(IFdtContainer frame, string systemTag, ITopologyManagementClient client)
        {
            _frame = frame;
            _systemTag = systemTag;
            // a port that hands no client of its own gets the answers as sequence continuations
            _client = client ?? new BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClient();
        }

        /// <summary>
        /// Runs the answer on the thread pool, so the client gets a response only after the request
        /// method has returned.
        /// </summary>
        private static void Answer(WaitCallback answer)
        {
            ThreadPool.QueueUserWorkItem(answer);
        }

        /// <summary>
        /// Null when the frame doesn't implement IFdtTopology; each request checks for that and
        /// answers with NoTopology or a failure.
        /// </summary>
        private IFdtTopology Topology
        {
            get { return _frame as IFdtTopology; }
        }

        private static CoDIAException NoTopology()
        {
            return new CoDIAException("The frame has no topology");
        }

        /// <summary>
        /// A null reference or null tag falls back to this server's own tag, e.g. a parent request
        /// with no DTM asks for this DTM's parents.
        /// </summary>
        private string SystemTagOf(DtmReference dtm)
        {
            return dtm == null || dtm.SystemTag == null ? _systemTag : dtm.SystemTag;
        }

        /// <summary>
        /// An empty or null list gives an empty array. Each DtmSystemTag element at any depth
        /// becomes one reference from its systemTag attribute.
        /// </summary>
        private static DtmReference[] Nodes(string nodeList)
        {
            List<DtmReference> nodes = new List<DtmReference>();
            if (!string.IsNullOrEmpty(nodeList))
            {
                XmlDocument document = new XmlDocument();
                // Malformed XML makes LoadXml throw inside the calling request, before any answer
                // is queued.
                document.LoadXml(nodeList);
                foreach (XmlElement node in document.SelectNodes("//DtmSystemTag"))
                    nodes.Add(new DtmReference(node.GetAttribute("systemTag")));
            }
            return nodes.ToArray();
        }

        public void GetParentDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm)
        {
            IFdtTopology topology = Topology;
            // Null here means "no topology" and is kept apart from an empty parent list.
            DtmReference[] parents = topology == null ? null : Nodes(topology.GetParentNodes(SystemTagOf(dtm)));
            Answer(delegate
            {
                if (parents == null)
                    _client.GetParentDtmsResponse(requestId, NoTopology(), null);
                else
                    _client.GetParentDtmsResponse(requestId, CoDIAException.Success, parents.Length == 0 ? null : parents[0]);
            });
        }

        public void GetChildDtmsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel)
        {
            IFdtTopology topology = Topology;
            // Unlike parents, an empty child list is answered as success with an empty array.
            DtmReference[] children = topology == null ? null : Nodes(topology.GetChildNodes(channel == null || channel.SystemTag == null ? _systemTag : channel.SystemTag));
            Answer(delegate { _client.GetChildDtmsResponse(requestId, children == null ? NoTopology() : CoDIAException.Success, children); });
        }

        public void AllocateDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm)
        {
            IFdtTopology topology = Topology;
            // (no reference, e.g. the parent of a DTM at the top, is no DTM)
            string systemTag = dtm == null ? null : SystemTagOf(dtm);
            // Stays null when there is no topology, no tag, or the frame's object for the tag is
            // not an IDtm.
            IDtm other = topology == null || systemTag == null ? null : topology.GetDtmForSystemTag(systemTag) as IDtm;
            DtmInstance instance = null;
            if (other != null)
            {
                // Recorded before answering, so parameter and channel requests sent after the
                // response find this DTM.
                lock (_allocated)
                    _allocated[systemTag] = other;
                DTMTransparentProxyBase proxy = other as DTMTransparentProxyBase;
                // The instance resolves direct servers on demand through the DTM's proxy; a DTM
                // that is not a DTMTransparentProxyBase yields null for every service.
                instance = new DtmInstance(new DtmReference(systemTag),
                    (service, client) => proxy == null ? null : proxy.GetDirectServer(service, client, nestedCallHandle));
            }
            Answer(delegate
            {
                _client.AllocateDtmInstanceResponse(requestId, instance == null ? new CoDIAException("The frame has no DTM " + systemTag) : CoDIAException.Success, instance);
            });
        }

        public void ReleaseDtmInstanceRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
        {
            IFdtTopology topology = Topology;
            bool released;
            // Only a tag found in _allocated is released at the frame; an unknown tag is answered
            // as an error and the frame is not called.
            lock (_allocated)
                released = _allocated.Remove(dtmInstance.SystemTag);
            if (released)
                topology.ReleaseDtmForSystemTag(dtmInstance.SystemTag);
            Answer(delegate { _client.ReleaseDtmInstanceResponse(requestId, released ? CoDIAException.Success : new CoDIAException("Not allocated: " + dtmInstance.SystemTag)); });
        }

        public void GetDtmParametersRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance, string filter)
        {
            IDtm dtm;
            lock (_allocated)
                _allocated.TryGetValue(dtmInstance.SystemTag, out dtm);
            // Read synchronously; a DTM that was never allocated and a null result from
            // GetParameters both give the same error.
            string parameters = dtm == null ? null : dtm.GetParameters(filter);
            Answer(delegate
            {
                _client.GetDtmParametersResponse(requestId, parameters == null ? new CoDIAException("No parameters of " + dtmInstance.SystemTag) : CoDIAException.Success, parameters);
            });
        }

        public void GetDtmChannelsRequest(int requestId, NestedCallHandle nestedCallHandle, DtmInstance dtmInstance)
        {
            IDtm dtm;
            lock (_allocated)
                _allocated.TryGetValue(dtmInstance.SystemTag, out dtm);
            // A DTM without IDtmChannel is answered as an error with an empty array. Each channel
            // object the frame returns is wrapped with the instance's tag.
            IDtmChannel channels = dtm as IDtmChannel;
            List<DtmChannel> found = new List<DtmChannel>();
            if (channels != null)
                foreach (object channel in channels.GetChannels())
                    found.Add(new DtmChannel(dtmInstance.SystemTag, channel));
            Answer(delegate
            {
                _client.GetDtmChannelsResponse(requestId, channels == null ? new CoDIAException("No channels of " + dtmInstance.SystemTag) : CoDIAException.Success, found.ToArray());
            });
        }

        public void GetDtmTypesRequest(int requestId, NestedCallHandle nestedCallHandle)
        {
            IFdtTopology topology = Topology;
            // The frame's DTM info list is passed on unparsed.
            string types = topology == null ? null : topology.GetDtmInfoList();
            Answer(delegate { _client.GetDtmTypesResponse(requestId, types == null ? NoTopology() : CoDIAException.Success, types); });
        }

        /// <summary>
        /// The frame creates the child below the channel's DTM (its parent validates and takes it,
        /// on the frame's GUI thread), off this thread: the parent's topology events are served
        /// by the modules meanwhile.
        /// </summary>
        public void CreateChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmChannel channel, DtmType dtmType)
        {
            IFdtTopology topology = Topology;
            string parent = channel == null || channel.SystemTag == null ? _systemTag : channel.SystemTag;
            // Each attribute is escaped so that quotes or ampersands in the type's name, vendor or
            // version keep the XML well formed, e.g. vendor A&B becomes A&amp;B.
            string deviceType = "<FDT xmlns=\"x-schema:DTMInformationSchema.xml\" xmlns:fdt=\"" + FdtXmlDocument.FdtDataTypesNamespace + "\"><fdt:DtmDeviceType><fdt:VersionInformation name=\""
                + SecurityElement.Escape(dtmType.Name) + "\" vendor=\"" + SecurityElement.Escape(dtmType.Vendor) + "\" version=\"" + SecurityElement.Escape(dtmType.Version) + "\" /></fdt:DtmDeviceType></FDT>";
            Answer(delegate
            {
                // Called on the worker thread. A result that is not an IDtm is an error, but an
                // IDtm that is not a proxy is answered as success with a null reference.
                IDtm child = topology == null ? null : topology.CreateChild(deviceType, parent) as IDtm;
                DTMTransparentProxyBase proxy = child as DTMTransparentProxyBase;
                _client.CreateChildDtmResponse(requestId, child == null ? new CoDIAException("The frame created no " + dtmType.Name + " below " + parent) : CoDIAException.Success,
                    proxy == null ? null : new DtmReference(proxy.SystemTag));
            });
        }

        public void DeleteChildDtmRequest(int requestId, NestedCallHandle nestedCallHandle, DtmReference dtm, DtmChannel channel)
        {
            IFdtTopology topology = Topology;
            Answer(delegate
            {
                // False when there is no topology, no DTM reference, or the frame refuses; the
                // error message then shows the reference through its string form.
                bool deleted = topology != null && dtm != null && topology.DeleteChild(dtm.SystemTag);
                _client.DeleteChildDtmResponse(requestId, deleted ? CoDIAException.Success : new CoDIAException("The frame deleted no DTM " + dtm));
            });
        }
    }
}
