/*
 * Answers node-tag repository requests from the online device model. Requests for available
 * sources are answered at once with an empty list. A node-tag request runs as a coroutine
 * sequence: it registers its request id, starts the shared GetTopologyCommand and yields, and
 * ChangedIndication resumes every waiting sequence once that command reports DONE or FAILED. After
 * a synchronize round trip with the timer server, the sequence reads the uploaded configuration,
 * finds the node array for the requested port, adm and segment, and sends it back as NodeTagInfo
 * entries.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Shared.DataObjects;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using CoRoutine = BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using SequenceContext = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext;
using LogTrace = BrinoLin.Infrastructure.Logging.LogTrace;
using DbC = BrinoLin.Infrastructure.DesignByContract.DbC;

namespace Briririx.Alvatec.DeviceModel.ProvidedServices
{
    public class SoapNodeTagRepositoryServer : BrinoLin.Services.Implementation.ServiceBase, 
        INodeTagRepositoryServer, PrireLin.Frameworks.DataObjects.Framework.ISyncSubscriber
    {
        /// <summary>
        /// Domain in which every node-tag sequence is created; unlike the other constructor
        /// arguments, it is not checked for null.
        /// </summary>
        private string _sequenceDomain;
        private INodeTagRepositoryClient _client;
        private AlvatecOnlineCommandsSessionContainer _onlineCommands;
        private IModuleTimerServer _timerServer;
        /// <summary>
        /// Topology that FindNodes uses to turn the port and adm Guids into the addresses and tags
        /// it searches the configuration for.
        /// </summary>
        private AlvatecTopologyObject _deviceModelTopology;
        /// <summary>
        /// Holds the request identifier of the latest sequence waiting for GetTopologyCommand. -1 means
        /// none is waiting, so completion indications are ignored.
        /// </summary>
        private int _reqId = -1;
        // All request identifiers of the sequences waiting for GetTopologyCommand.
        private readonly System.Collections.Generic.List<int> _waitingReqIds = new System.Collections.Generic.List<int>();

        public SoapNodeTagRepositoryServer(string sequenceDomain, INodeTagRepositoryClient client,
            AlvatecOnlineCommandsSessionContainer onlineCommandsContainer, IModuleTimerServer timerServer,
            AlvatecTopologyObject deviceModelTopology)
        {
            DbC.RequireParameterNotNull(this, client);
            DbC.RequireParameterNotNull(this, onlineCommandsContainer);
            DbC.RequireParameterNotNull(this, timerServer);
            DbC.RequireParameterNotNull(this, deviceModelTopology);

            _sequenceDomain = sequenceDomain;
            _client = client;
            _onlineCommands = onlineCommandsContainer;
            _timerServer = timerServer;
            _deviceModelTopology = deviceModelTopology;
        }

        void INodeTagRepositoryServer.GetAvailableSourcesRequest(int requestId)
        {
            LogTrace.Method.Enter(this, "GetAvailableSourcesRequest", requestId);

            // No sources are offered: the reply is Success with an empty array, never null.
            _client.GetAvailableSourcesResponse(requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, new string[]{});

            LogTrace.Method.TerminateNormally(this, "GetAvailableSourcesRequest");
        }

        void INodeTagRepositoryServer.GetNodeTagsRequest(int requestId, string source, Guid portId, 
            Guid admId, int segmentIndex)
        {
            Sequence_GetNodeTagsRequest(new SequenceContext(_sequenceDomain), requestId, portId, admId, segmentIndex);
        }

        private void Sequence_GetNodeTagsRequest(SequenceContext context, int requestId, Guid portId, Guid admId, int segmentIndex)
        {
            // The caller's requestId is kept as a sequence argument for the final response, while
            // context.RequestIdentifier is the separate id used to resume this sequence.
            CoRoutine.BeginSequenceImplementation(context, requestId, portId, admId, segmentIndex);
            BrinoLin.Infrastructure.Exceptions.CoDIAException errorInfo;
            NodeTagInfo[] nodeTagInfos;
            CoRoutine.PersistentVariable(out errorInfo); CoRoutine.PersistentVariable(out nodeTagInfos);
            AlleLix.ALVATECConfig readConfig; AlleLix.Node[] nodes;
            CoRoutine.PersistentVariable(out readConfig); CoRoutine.PersistentVariable(out nodes);
            int nodeCount, i; AlleLix.Node node;
            CoRoutine.PersistentVariable(out nodeCount); CoRoutine.PersistentVariable(out i); CoRoutine.PersistentVariable(out node);
            CoRoutine.EnterSequence();
            nodeTagInfos = null;
            // Both fields are written before the command starts, so a completion raised during
            // StartCommand already finds this sequence waiting. Example: requests with ids 7 and 9
            // in flight leave _reqId at 9 and the list at [7, 9], and one DONE resumes both.
            _reqId = context.RequestIdentifier;
            _waitingReqIds.Add(context.RequestIdentifier);
            // The using-subscription is held only while waiting and is dropped right after
            // resuming, whatever the outcome.
            _onlineCommands.GetTopologyCommand.AddUsingSubscriber(this);
            _onlineCommands.GetTopologyCommand.StartCommand();
            context.Yield();
            // Response 1 is delivered by ChangedIndication through ContinueSequence; without it
            // the sequence stops after the yield.
            if (context.WaitForResponse(1))
            {
                CoRoutine.After(context);
            }
            else context.BreakAfterYield = true;

            _onlineCommands.GetTopologyCommand.RemoveUsingSubscriber(this);
            // A failed command yields an error and a null nodeTagInfos array in the response, and
            // no configuration is read.
            if (_onlineCommands.GetTopologyCommand.State == PrireLin.DataTypes.ECommandState.CS_FAILED)
            {
                errorInfo = new BrinoLin.Infrastructure.Exceptions.CoDIAException("GetTopologyCommand failed"); //early cancellation detected!
            }
            else
            {
                // The configuration is read only after the timer server answers this synchronize
                // request as response 2.
                _timerServer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    CoRoutine.After(context);
                }
                else context.BreakAfterYield = true;

                readConfig = _onlineCommands.Parameters.CONFIGURATION.Value;
                nodes = FindNodes(readConfig, portId, admId, segmentIndex);
                // FindNodes returns an empty array rather than null when nothing matches, so a
                // miss gives Success with zero entries.
                DbC.RequireParameterNotNull(this, nodes);
                nodeCount = 0; if (nodes != null) nodeCount = nodes.Length;
                nodeTagInfos = new NodeTagInfo[nodeCount];
                for (i = 0; i < nodeCount; i++)
                {
                    node = nodes[i];
                    // Flags are converted through int, so the numeric bit value carries over
                    // unchanged into DeviceStatusFlags.
                    nodeTagInfos[i] = new NodeTagInfo(node.Address, node.Tag, node.DevId, (Briririx.DataTypes.ALVATECTopology.DeviceStatusFlags)(int)node.Flags);
                }
                errorInfo = BrinoLin.Infrastructure.Exceptions.CoDIAException.Success;
            }

            _client.GetNodeTagsResponse(requestId, errorInfo, nodeTagInfos);

            CoRoutine.ExitSequence();
        }

        private AlleLix.Node[] FindNodes(AlleLix.ALVATECConfig readConfig, Guid portId, Guid admId, int segmentIndex)
        {
            DbC.RequireMemberNotNull(this, _deviceModelTopology);
            // Empty Guids break the contract here; an unknown but non-empty Guid only leads to the
            // empty array at the end.
            DbC.Require(this, portId != Guid.Empty, "portId: Invalid Guid (Empty)");
            DbC.Require(this, admId != Guid.Empty, "admId: Invalid Guid (Empty)");

            Briririx.DataTypes.ALVATECTopology.TEAlvatec topo = _deviceModelTopology.UnclonedValue;
            DbC.RequireParameterNotNull(this, topo);

            Briririx.DataTypes.ALVATECTopology.TEPort portInfo = topo.FindPort(portId);
            if (portInfo != null)
            {
                Briririx.DataTypes.ALVATECTopology.TEAdm admInfo = portInfo.FindAdm(admId);
                if (admInfo != null)
                {
                    // Only tags from the read configuration are trimmed before comparing: a config
                    // tag "P1  " matches a topology tag "P1", but a topology tag " P1" never
                    // matches.
                    foreach (AlleLix.ConfigPort configPort in readConfig.Config)
                    {
                        if ((configPort.Port.Name == portInfo.Address.CombinedAddress) && (configPort.Port.Tag.Trim() == portInfo.Tag))
                        {
                            foreach (AlleLix.DmaHandle dmaHandle in configPort.Dmas)
                            {
                                if ((dmaHandle.DmaAddress == admInfo.Address) && (dmaHandle.Tag.Trim() == admInfo.Tag))
                                {
                                    AlleLix.Node[][] segments = dmaHandle.SegmentNodes;
                                    // A segmentIndex of 2 needs at least three segments. An index
                                    // past the end or a null segment falls through, and the search
                                    // goes on with the next matching entry.
                                    if (segments.Length > segmentIndex)
                                    {
                                        if (segments[segmentIndex] != null)
                                        {
                                            // The first matching port, dma and non-null segment
                                            // wins; any later matches are not examined.
                                            return segments[segmentIndex];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return new AlleLix.Node[]{};
        }

        void ISyncSubscriber.ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (_reqId != -1)
            {
                bool change = false;
                // Both command types are accepted, and only their final states DONE or FAILED
                // count, so intermediate states leave the sequences waiting. Any other sender is
                // ignored.
                if (sender is DeviceModelCommandDataObject)
                {
                    if (((DeviceModelCommandDataObject)sender).State == PrireLin.DataTypes.ECommandState.CS_DONE
                        || ((DeviceModelCommandDataObject)sender).State == PrireLin.DataTypes.ECommandState.CS_FAILED)
                        change = true;
                }
                else if (sender is CommandDataObject)
                {
                    if (((CommandDataObject)sender).State == PrireLin.DataTypes.ECommandState.CS_DONE
                        || ((CommandDataObject)sender).State == PrireLin.DataTypes.ECommandState.CS_FAILED)
                        change = true;
                }
                if (change)
                {
                    // The identifiers are cleared before continuing. A second DONE or FAILED
                    // indication then cannot resume the same sequence twice.
                    int[] rids = _waitingReqIds.ToArray();
                    _waitingReqIds.Clear();
                    _reqId = -1;
                    foreach (int rid in rids)
                        CoRoutine.ContinueSequence(rid);
                }
            }
        }
    }
}
