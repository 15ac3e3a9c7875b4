/*
 * Answers node tag repository requests from the ALVATEC topology given at construction and replies
 * through the client object. Each request calls one client response method, carrying the request
 * id, a result and an array. GetAvailableSourcesRequest always replies with success and no
 * sources. GetNodeTagsRequest validates its arguments, finds an ADM either on a given port or
 * anywhere in the topology tree, and lists the nodes of one ADM segment. Any failure is reported
 * as a CoDIAException result with an empty array.
 */
using System;
using System.Collections;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Shared.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation;

namespace Briririx.Alvatec.DeviceModel.ProvidedServices
{
    /// <summary>
    ///     Server-side implementation of Node Tag Repository Service for ALVATEC (CoDIA-II / ADM 2.0) clients.
    /// </summary>
    public class AlvatecNodeTagRepositoryServer : ServiceBase, INodeTagRepositoryServer
    {
        /// <summary>
        ///     The corresponding client object
        /// </summary>
        private readonly INodeTagRepositoryClient _client;

        /// <summary>
        /// Source of the topology tree that GetNodeTagsRequest searches.
        /// </summary>
        private readonly IAlvatecTopology _topology;

        /// <summary>
        ///     Constructs a server with a valid client class.
        /// </summary>
        /// <pre>client != null.</pre>
        /// <pre>topology != null</pre>
        public AlvatecNodeTagRepositoryServer(IAlvatecTopology topology, INodeTagRepositoryClient client)
        {
            // Both dependencies are checked before they are stored, so no server is created with a
            // null topology or client.
            DbC.RequireParameterNotNull(this, topology);
            DbC.RequireParameterNotNull(this, client);
            _topology = topology;
            _client = client;
        }

        #region Implementation of INodeTagRepositoryServer

        /// <inheritdoc />
        void INodeTagRepositoryServer.GetAvailableSourcesRequest(int requestId)
        {
            LogTrace.Method.Enter(this, "GetAvailableSourcesRequest", requestId);

            // Reports no named sources, which matches GetNodeTagsRequest accepting only a null
            // source.
            _client.GetAvailableSourcesResponse(requestId, CoDIAException.Success, new string[0]);

            LogTrace.Method.TerminateNormally(this, "GetAvailableSourcesRequest");
        }

        /// <inheritdoc />
        void INodeTagRepositoryServer.GetNodeTagsRequest(int requestId, string source, Guid portId, Guid admId, int segmentIndex)
        {
            LogTrace.Method.Enter(this, "GetNodeTagsRequest", requestId);

            CoDIAException result;
            // Starts empty so that every error branch replies with an empty array.
            NodeTagInfo[] nodeTags = new NodeTagInfo[0];

            // The checks run in this order and the first failure wins: segmentIndex outside 0..3,
            // then a non-null source, then an empty admId. For example, segmentIndex 4 fails here
            // even if the ADM exists.
            if (segmentIndex < 0 || segmentIndex >= 4)
            {
                result = new CoDIAException("Invalid segmentIndex: " + segmentIndex);
            }
            else if (source != null)
            {
                result = new CoDIAException("Invalid source (must be null)");
            }
            else if (admId == Guid.Empty)
            {
                result = new CoDIAException("Invalid admId (Empty)");
            }
            else
            {
                // The tree value is read once and serves both lookup paths below.
                var alvatecIIITopology = _topology.TopologyTree.UnclonedValue;

                // With a port id, the ADM must sit on that port. With an empty port id, the whole
                // tree is searched for the ADM id.
                if (portId != Guid.Empty)
                {
                    var port = alvatecIIITopology.FindPort(portId);
                    if (port == null)
                    {
                        result = new CoDIAException("Port not found: " + portId);
                    }
                    else
                    {
                        var adm = port.FindAdm(admId);
                        if (adm == null)
                        {
                            result = new CoDIAException("ADM not found on port: " + admId);
                        }
                        else
                        {
                            result = CoDIAException.Success;
                            nodeTags = GetNodeTags(ref result, adm, segmentIndex);
                        }
                    }
                }
                else
                {
                    var item = alvatecIIITopology.FindItem(admId, TopologyWalker.WalkingDepth.Full);

                    if (item == null)
                    {
                        result = new CoDIAException("ADM not found: " + admId);
                    }
                    else if (!(item is TEAdm))
                    {
                        // The id matched an element that is not an ADM, and that element's
                        // ToString text goes into the message.
                        result = new CoDIAException("Invalid element for ID \"" + admId + "\": " + item);
                    }
                    else
                    {
                        var adm = item as TEAdm;
                        DbC.Ensure(this, adm != null, "adm is still null");

                        result = CoDIAException.Success;
                        nodeTags = GetNodeTags(ref result, adm, segmentIndex);
                    }
                }
            }

            // Sent once for every request, whether it succeeded or failed.
            _client.GetNodeTagsResponse(requestId, result, nodeTags);

            LogTrace.Method.TerminateNormally(this, "GetNodeTagsRequest");
        }

        private NodeTagInfo[] GetNodeTags(ref CoDIAException result, TEAdm adm, int segmentIndex)
        {
            // The caller's 0..3 range check does not guarantee the segment exists. For example,
            // segmentIndex 3 on an ADM with two segments ends in "Segment not found: 3".
            if (segmentIndex < adm.Segments.Length)
            {
                TESegment segment = adm.Segments[segmentIndex];

                result = CoDIAException.Success;

                ArrayList list = new ArrayList();
                foreach (TENode node in segment.Nodes)
                {
                    list.Add(new NodeTagInfo(node.Address, node.Tag, node.DeviceId, node.DeviceStatus));
                }

                // ToArray with an element type returns a typed NodeTagInfo array, so the cast
                // succeeds. A segment without nodes yields an empty array.
                return list.ToArray(typeof (NodeTagInfo)) as NodeTagInfo[];
            }
            else
            {
                result = new CoDIAException("Segment not found: " + segmentIndex);
                return new NodeTagInfo[0];
            }
        }

        #endregion //Implementation of INodeTagRepositoryServer
    }
}
