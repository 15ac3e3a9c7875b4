/*
 * Turns an ALVATECConfig into a TEAlvatec tree of ports, ADMs, four segments per ADM, and nodes,
 * and compares that tree with a current topology. CreateFromAlvatecConfig builds the tree with
 * AlvatecConfig2TEAlvatec and hands it to BuildDifferenceTopology. That step marks elements
 * Inserted, Modified, Deleted or None, copies the Ids of matched elements, and moves vanished
 * current ports and ADMs into the returned tree as Deleted. ImportDeviceTags works differently: it
 * only takes node lists from config segments whose tag equals a segment tag in a copy of the
 * current topology. All methods are static and keep no state between calls.
 */
#region Using directives

using System.Collections;
using System.Collections.Generic;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using AlleLix;

#endregion

namespace Briririx.Alvatec.DeviceModel.TopologyHandling
{
    public class TopologyImporter
    {
        /// <summary>
        /// Builds a topology from the config one revision above the given one. The AlvatecTag must not
        /// be null, because it is trimmed.
        /// </summary>
        public static TEAlvatec AlvatecConfig2TEAlvatec(ushort currentTopologyRevision, ALVATECConfig config)
        {
            // Keyed by Port.Name. A config that lists the same port name more than once gets one
            // TEPort, and the ADMs of later entries are appended to it.
            Hashtable importedPorts = new Hashtable();

            TEAlvatec configTopology = new TEAlvatec();
			// The result sits one IncreaseRevision step above the given revision, so a tree built
			// from the current revision reads as its successor.
			configTopology.Revision = currentTopologyRevision;
            configTopology.IncreaseRevision();
            configTopology.Tag = config.AlvatecTag.Trim();

            // A null Config list yields a topology with tag and revision but no ports.
            if (config.Config != null)
            {
                TEPort tePort;
                TEAdm teAdm;

                foreach (ConfigPort configPort in config.Config)
                {
                    if (!importedPorts.ContainsKey(configPort.Port.Name))
                    {
                        tePort = CreateNewTEPort(configPort.Port);

                        importedPorts[configPort.Port.Name] = tePort;
                        configTopology.AddPort(tePort);
                    }
                    else
                    {
                        tePort = importedPorts[configPort.Port.Name] as TEPort;
                    }

                    foreach (DmaHandle configAdm in configPort.Dmas)
                    {
                        // An ADM is skipped when its DmaAddress is 0 or when IsUniqueAdmAddress
                        // returns false for the port as built so far.
                        if (configAdm.DmaAddress != 0
                            && tePort.IsUniqueAdmAddress(configAdm.DmaAddress))
                        {
                            teAdm = CreateNewTEAdm(configAdm);
                            tePort.AddAdm(teAdm);
                        }
                    }
                }
            }

            return configTopology;
        }

        public static TEAlvatec CreateFromAlvatecConfig(TEAlvatec currentTopology, ALVATECConfig config)
        {
            // The new tree is what gets marked and returned. The current topology's own ports and
            // ADMs can be moved into it, and their states are changed on the way.
            TEAlvatec configTopology = AlvatecConfig2TEAlvatec(currentTopology.Revision, config);
            return BuildDifferenceTopology(currentTopology, configTopology);
        }

        #region Private methods

        private static TEAlvatec BuildDifferenceTopology(TEAlvatec currentTopology, TEAlvatec newTopology)
        {
            if (currentTopology.Tag != newTopology.Tag)
            {
                newTopology.ModificationState = TopologyElement.ModificationFlags.Modified;
                newTopology.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
            }

            // First pass, from the new side: each new port and ADM looks for its counterpart in
            // the current tree and takes over that Id, so matched elements keep their identity.
            foreach (TEPort newPort in newTopology.Ports)
            {
                TEPort currentTopologyPort = null;

                foreach (TEPort currentPort in currentTopology.Ports)
                {
                    // Ports match by address first. An equal tag resets the whole new-port
                    // subtree, and the ADM loop below then marks the ADMs again.
                    if (currentPort.Address.Equals(newPort.Address))
                    {
                        currentTopologyPort = currentPort;

                        if (currentPort.Tag != newPort.Tag)
                        {
                            newPort.ModificationState = TopologyElement.ModificationFlags.Modified;
                            newPort.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
                            newPort.Id = currentPort.Id;
                        }
                        else
                        {
                            newPort.ResetModificationStatesRecursily();
                            newPort.Id = currentPort.Id;
                        }

                        break;
                    }
                }

                // Only when no address matches is a port with an equal tag taken, and such a port
                // is always Modified. Example: tag "P1" at one address in the current tree and at
                // another in the new tree pair up here, and the new port gets the current Id.
                if (currentTopologyPort == null)
                {
                    foreach (TEPort currentPort in currentTopology.Ports)
                    {
                        if (currentPort.Tag.Equals(newPort.Tag))
                        {
                            currentTopologyPort = currentPort;
                            newPort.ModificationState = TopologyElement.ModificationFlags.Modified;
                            newPort.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
                            newPort.Id = currentPort.Id;
                            break;
                        }
                    }
                }

                if (currentTopologyPort != null)
                {
                    // ADMs of a matched port pair by address. Segments are compared by index up to
                    // the current ADM's segment count, so the new ADM needs at least that many;
                    // CreateNewTEAdm always makes four.
                    foreach (TEAdm adm in newPort.ADMs)
                    {
                        TEAdm curTopologyAdm = null;

                        foreach (TEAdm curAdm in currentTopologyPort.ADMs)
                        {
                            if (curAdm.Address == adm.Address)
                            {
                                curTopologyAdm = curAdm;

                                bool tagsChanged = false;
                                adm.ModificationState = TopologyElement.ModificationFlags.None;
                                adm.ModificationCheckBoxState = TopologyElement.CheckBoxState.Unchecked;

                                for (int j = 0; j < curAdm.Segments.Length; j++)
                                {
                                    adm.Segments[j].ModificationCheckBoxState = TopologyElement.CheckBoxState.Unchecked;
                                    adm.Segments[j].ModificationState = TopologyElement.ModificationFlags.None;

                                    // A segment counts as changed when its tag differs or
                                    // CompareDeviceTags finds a different node set. It then keeps
                                    // the current Id, but its checkbox stays Unchecked while the
                                    // ADM becomes Modified and Checked.
                                    if (curAdm.Segments[j].Tag != adm.Segments[j].Tag
                                        || !CompareDeviceTags(curAdm.Segments[j], adm.Segments[j]))
                                    {
                                        tagsChanged = true;

                                        adm.Segments[j].Id = curAdm.Segments[j].Id;

                                        adm.Segments[j].ModificationState = TopologyElement.ModificationFlags.Modified;

                                        adm.Id = curAdm.Id;
                                        adm.ModificationState = TopologyElement.ModificationFlags.Modified;
                                        adm.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;
                                    }
                                }

                                // A changed ADM tag marks every segment Modified and copies all
                                // segment Ids, whether or not those segments differ themselves.
                                if (curAdm.Tag != adm.Tag)
                                {
                                    tagsChanged = true;

                                    adm.Id = curAdm.Id;
                                    adm.ModificationState = TopologyElement.ModificationFlags.Modified;
                                    adm.ModificationCheckBoxState = TopologyElement.CheckBoxState.Checked;

                                    for (int j = 0; j < curAdm.Segments.Length; j++)
                                    {
                                        adm.Segments[j].Id = curAdm.Segments[j].Id;
                                        adm.Segments[j].ModificationState = TopologyElement.ModificationFlags.Modified;
                                    }

                                }

                                // For an unchanged ADM the current Segments array is taken over by
                                // reference, so both trees then hold the same segment objects.
                                if (!tagsChanged)
                                {
                                    adm.Id = curAdm.Id;
                                    adm.Segments = curAdm.Segments;
                                    adm.ResetModificationStatesRecursily();
                                }

                                break;
                            }
                        }

                        // An ADM address not found in the current port marks that ADM and
                        // everything below it Inserted.
                        if (curTopologyAdm == null)
                        {
                            SetModificationState(adm, TopologyElement.ModificationFlags.Inserted, TopologyElement.CheckBoxState.Checked);
                        }
                    }
                }
                else
                {
                    // A port matched by neither address nor tag is Inserted together with its
                    // whole subtree.
                    SetModificationState(newPort, TopologyElement.ModificationFlags.Inserted, TopologyElement.CheckBoxState.Checked);
                }
            }

            // Second pass, from the current side, finds what disappeared. A current port counts as
            // present if any non-Deleted new port shares its address or tag. Skipping Deleted
            // ports stops a match with a current port this loop has just appended.
            foreach (TEPort portCurrentTopology in currentTopology.Ports)
            {
                Log.Debug(typeof(TopologyImporter), portCurrentTopology.Address.CombinedAddress + ":" + portCurrentTopology.Tag);
                TEPort currentTopologyPort = null;

                foreach (TEPort portNewTopology in newTopology.Ports)
                {
                    if (portNewTopology.ModificationState != TopologyElement.ModificationFlags.Deleted)
                    {
                        if (portNewTopology.Address.Equals(portCurrentTopology.Address)
                        || portNewTopology.Tag.Equals(portCurrentTopology.Tag))
                        {
                            Log.Debug(typeof(TopologyImporter), portNewTopology.Address.CombinedAddress + " is equal to " + portCurrentTopology.Address.CombinedAddress);
                            currentTopologyPort = portNewTopology;
                            break;
                        }
                    }
                }

                // The missing port is flagged Deleted with its subtree and moved into the new
                // tree. The inner loop has already finished, so newTopology.Ports is not changed
                // while it is being enumerated.
                if (currentTopologyPort == null)
                {
                    SetModificationState(portCurrentTopology, TopologyElement.ModificationFlags.Deleted, TopologyElement.CheckBoxState.Checked);
                    newTopology.AddPort(portCurrentTopology);
                }

                // Current ADMs match by address among the non-Deleted ADMs of the matching new
                // port. A missing ADM is flagged Deleted and appended there. If the port itself
                // was missing, the ADM already travels inside the Deleted port just added.
                foreach (TEAdm adm in portCurrentTopology.ADMs)
                {
                    TEAdm newAdmFound = null;

                    if (currentTopologyPort != null)
                    {
                        foreach (TEAdm newAdm in currentTopologyPort.ADMs)
                        {
                            if (newAdm.ModificationState != TopologyElement.ModificationFlags.Deleted
                                && newAdm.Address == adm.Address)
                            {
                                newAdmFound = newAdm;
                                break;
                            }
                        }
                    }

                    if (newAdmFound == null)
                    {
                        SetModificationState(adm, TopologyElement.ModificationFlags.Deleted, TopologyElement.CheckBoxState.Checked);

                        if (currentTopologyPort != null)
                        {
                            currentTopologyPort.AddAdm(adm);
                        }
                    }
                }
            }

            return newTopology;
        }

        /// <summary>
        /// Returns a revised copy of currentTopology in which segments sharing a tag with a config
        /// segment take the config's nodes. Example: current "S1" with (1,"a"),(2,"b") against
        /// config "S1" with (1,"a"),(3,"c") ends with (1,"a") None and (3,"c") Inserted. Node 2 is
        /// gone, matchedSegments is 1 and addedDeviceTags is 1.
        /// </summary>
        public static TEAlvatec ImportDeviceTags(TEAlvatec currentTopology, ALVATECConfig config, out int matchedSegments, out int addedDeviceTags)
        {
            matchedSegments = 0;
            addedDeviceTags = 0;

            // The caller's object is not edited; the work is done on the result of Copy, whose
            // revision is then raised.
            currentTopology = (TEAlvatec)currentTopology.Copy();
            currentTopology.IncreaseRevision();

            TEAlvatec configTopology = AlvatecConfig2TEAlvatec(currentTopology.Revision, config);
            Hashtable importTable = new Hashtable();

            foreach (TEPort port in currentTopology.Ports)
            {
                foreach (TEAdm adm in port.ADMs)
                {
                    foreach (TESegment currentSegment in adm.Segments)
                    {
                        // Maps each tag to the first current segment that has it. Empty tags, and
                        // tags starting with unused_ in any letter case, can never match.
                        if (!string.IsNullOrEmpty(currentSegment.Tag)
                            && !currentSegment.Tag.ToLower().StartsWith("unused_")
							&& !importTable.Contains(currentSegment.Tag))
                        {
                            importTable.Add(currentSegment.Tag, currentSegment);
                        }
                    }
                }
            }

            foreach (TEPort port in configTopology.Ports)
            {
                foreach (TEAdm adm in port.ADMs)
                {
                    foreach (TESegment configSegment in adm.Segments)
                    {
                        // matchedSegments counts config segments. If two config segments share a
                        // tag, both count, and the later one's nodes replace the earlier one's on
                        // the same current segment.
                        if (importTable.Contains(configSegment.Tag))
                        {
                            matchedSegments++;

                            TESegment currentsegment = importTable[configSegment.Tag] as TESegment;
                            List<TENode> nodes = new List<TENode>();

                            foreach (TENode configNode in configSegment.Nodes)
                            {
                                bool matched = false;

                                foreach (TENode currentNode in currentsegment.Nodes)
                                {
                                    // A node is known only if tag and address both agree, so a
                                    // renamed node at the same address is counted as added.
                                    if (currentNode.Tag == configNode.Tag
                                    && currentNode.Address == configNode.Address)
                                    {
                                        matched = true;
                                        break;
                                    }
                                }

                                // Each node is a copy of a config node reparented to the current
                                // segment; current nodes absent from the config are dropped.
                                TENode newNode = (TENode)configNode.Copy();
                                newNode.Parent = currentsegment;
                                newNode.ModificationCheckBoxState = TopologyElement.CheckBoxState.Unchecked;

                                if (matched)
                                {
                                    newNode.ModificationState = TopologyElement.ModificationFlags.None;
                                }
                                else
                                {
                                    addedDeviceTags++;
                                    newNode.ModificationState = TopologyElement.ModificationFlags.Inserted;
                                }

                                nodes.Add(newNode);
                            }

                            currentsegment.Nodes = nodes.ToArray();
                        }
                    }
                }
            }

            return currentTopology;
        }

        /// <summary>
        /// Applies the flag to the element and all its descendants; checkbox state is set only on
        /// ALVATEC, port and ADM levels, never on segments or nodes.
        /// </summary>
        private static void SetModificationState(TopologyElement element, TopologyElement.ModificationFlags state, TopologyElement.CheckBoxState checkState)
        {
            element.ModificationState = state;
            element.ModificationCheckBoxState = checkState;
            TopologyWalker walker = new TopologyWalker(element);

            foreach (TopologyElement child in walker)
            {
                child.ModificationState = state;

                if (child is TEAlvatec || child is TEPort || child is TEAdm)
                {
                    child.ModificationCheckBoxState = checkState;
                }
            }
        }

        /// <summary>
        /// True when both segments are null, or when node counts match and each teSeg1 node finds a
        /// teSeg2 node at its address with equal Tag and DeviceId. Example: {1:"a",2:"b"} against
        /// {1:"a",3:"b"} gives false because address 2 is absent.
        /// </summary>
        private static bool CompareDeviceTags(TESegment teSeg1, TESegment teSeg2)
        {
            if (teSeg1 == null && teSeg2 == null)
            {
                return true;
            }

            if (teSeg1 == null || teSeg2 == null)
            {
                return false;
            }

            if (teSeg1.Nodes.Length != teSeg2.Nodes.Length)
            {
                return false;
            }

            foreach (TENode node1 in teSeg1.Nodes)
            {
                bool isInList = false;

                foreach (TENode node2 in teSeg2.Nodes)
                {
                    if (node1.Address == node2.Address)
                    {
                        isInList = true;

                        if (node1.Tag != node2.Tag)
                        {
                            return false;
                        }

                        if (node1.DeviceId != node2.DeviceId)
                        {
                            return false;
                        }
                    }
                }

                if (!isInList)
                {
                    return false;
                }
            }

            return true;
        }

        private static TEAdm CreateNewTEAdm(DmaHandle configAdm)
        {
            byte admAddr = configAdm.DmaAddress;
            string admTag = configAdm.Tag.TrimEnd();

            // Every ADM built from config gets exactly four segments numbered 1 to 4, filled from
            // the four per-segment fields of DmaHandle.
            TESegment[] segments = new TESegment[4];

            segments[0] = new TESegment(1);
            segments[1] = new TESegment(2);
            segments[2] = new TESegment(3);
            segments[3] = new TESegment(4);

            TEAdm result = new TEAdm(admAddr, admTag, segments);
            result.Segments[0].Tag = configAdm.TagSeg1.TrimEnd();
            result.Segments[1].Tag = configAdm.TagSeg2.TrimEnd();
            result.Segments[2].Tag = configAdm.TagSeg3.TrimEnd();
            result.Segments[3].Tag = configAdm.TagSeg4.TrimEnd();

            ImportNodeTags(ref result.Segments[0], configAdm.NodesSeg1);
            ImportNodeTags(ref result.Segments[1], configAdm.NodesSeg2);
            ImportNodeTags(ref result.Segments[2], configAdm.NodesSeg3);
            ImportNodeTags(ref result.Segments[3], configAdm.NodesSeg4);

            return result;
        }

        private static TEPort CreateNewTEPort(PortHandle configPort)
        {
            PortAddress address = new PortAddress(configPort.Name);
            // Port tags lose only trailing spaces, while ADM and segment tags lose all trailing
            // white space through TrimEnd().
            string tag = configPort.Tag.TrimEnd(' ');

            return new TEPort(address, tag);
        }

        /// <summary>
        /// Always leaves segment.Nodes non-null: an empty array when configNodes is null or empty.
        /// CompareDeviceTags reads Nodes.Length on that.
        /// </summary>
        private static void ImportNodeTags(ref TESegment segment, Node[] configNodes)
        {
            if (configNodes != null
                && configNodes.Length > 0)
            {
                Hashtable nodeTable = new Hashtable(configNodes.Length);
                string tag;
                foreach (Node node in configNodes)
                {
                    tag = node.Tag;
                    // Tags longer than 32 characters are cut to their first 32.
                    if (tag.Length > 32)
                    {
                        tag = tag.Substring(0, 32);
                    }
                    // Keyed by address, so a later node at the same address replaces an earlier
                    // one. For example, two nodes at address 5 yield one TENode carrying the
                    // second node's tag.
                    nodeTable[node.Address] = new TENode(node.Address, tag, node.DevId, (DeviceStatusFlags)node.Flags);
                }

                segment.Nodes = new TENode[nodeTable.Count];
                // Hashtable order is not defined, so the node array need not follow the config
                // order.
                nodeTable.Values.CopyTo(segment.Nodes, 0);

                foreach (TENode node in segment.Nodes)
                {
                    node.Parent = segment;
                    node.UpdateConstraintsFlags();
                }
            }
            else
            {
                segment.Nodes = new TENode[0];
            }
        }

        #endregion
    }
}
