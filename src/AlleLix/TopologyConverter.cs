/*
 * Converts between an XML configuration document and an ALVATECConfig object graph of ports, DMA
 * handles, segment tags and nodes. Reading selects fixed paths under the root "config" element:
 * the tagALVATEC text, every pArrConfig/item with its portHandle and dmaHandle children, and
 * nConfigType. Each item becomes one ConfigPort holding the DMA handles found in it. Writing emits
 * one item per port/DMA pair, so a port with three handles is written as three items and read back
 * as three ConfigPort entries. The ALVATEC, port, DMA and segment tags are padded to 32 characters
 * on write and trimmed on read.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;

namespace AlleLix
{
    /// <summary>
    /// Helper class that converts an ALVATEC config file into an ALVATECConfig object (and vice-versa)
    /// </summary>
    public class TopologyConverter
    {
        /// <summary>
        /// The private constructor blocks instantiation; every member is static.
        /// </summary>
        private TopologyConverter()
        {
        }

        /// <summary>
        /// Create an ALVATEC config from an ALVATEC config file.
        /// </summary>
        /// <param name="fileName">File name of the ALVATEC config file</param>
        /// <returns></returns>
        public static ALVATECConfig CreateALVATECConfigFromFile(string fileName)
        {
            // A missing file yields null instead of an exception, so callers must check the
            // result; a file that exists but holds malformed XML still throws from Load.
            if (File.Exists(fileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);

                // The XmlDocument argument selects the overload that does the actual parsing.
                return CreateALVATECConfigFromFile(doc);
            }
            return null;
        }

        /// <summary>
        /// Create an ALVATEC Config from an XML Document.
        /// </summary>
        /// <param name="alvatecConfig">XML Document stating the ALVATEC config.</param>
        /// <returns></returns>
        public static ALVATECConfig CreateALVATECConfigFromFile(XmlDocument alvatecConfig)
        {
            // Collects ConfigPort objects untyped; they are converted to a typed array only when
            // the config object is built.
            ArrayList ports = new ArrayList();

            // The ALVATEC tag is the only element whose absence throws; every other missing element is
            // skipped or defaulted.
            XmlNode alvatecNode = alvatecConfig.SelectSingleNode("config/tagALVATEC");
            if (alvatecNode == null)
            {
                throw new ArgumentException("Cannot read AlvatecTag");
            }
            // Trimming strips the 32-character space padding that CreateALVATECFile adds to this
            // tag.
            string alvatecTag = alvatecNode.InnerText.Trim();

            // The paths are relative to the document, so the root element must be named "config"
            // or nothing is found.
            XmlNodeList portNodes = alvatecConfig.SelectNodes("config/pArrConfig/item");
            if (portNodes != null)
            {
                foreach (XmlNode portNode in portNodes)
                {
                    // An item without a portHandle, or whose portHandle lacks a name or tag, is
                    // skipped silently along with all its DMA handles.
                    XmlNode portHandle = portNode.SelectSingleNode("portHandle");
                    if (portHandle != null)
                    {
                        XmlNode portName = portHandle.SelectSingleNode("name");
                        XmlNode portTag = portHandle.SelectSingleNode("tag");
                        if (portName != null && portTag != null)
                        {
                            // The port name is neither trimmed here nor padded by the writer, so
                            // it round-trips unchanged.
                            string name = portName.InnerText;
                            string tag = portTag.InnerText.Trim();
                            PortHandle port = new PortHandle(name, tag);

                            ArrayList dmas = new ArrayList();
                            // Every dmaHandle child is read, although the writer puts exactly one
                            // into each item.
                            XmlNodeList dmaNodes = portNode.SelectNodes("dmaHandle");
                            if (dmaNodes != null)
                            {
                                foreach (XmlNode dmaNode in dmaNodes)
                                {
                                    XmlNode dmaAddress = dmaNode.SelectSingleNode("dmaAddress");
                                    if (dmaAddress != null)
                                    {
                                        // A non-numeric address or one above 255 makes XmlConvert
                                        // throw, which aborts the whole read rather than skipping
                                        // this handle.
                                        byte dmaNr = XmlConvert.ToByte(dmaAddress.InnerText);

                                        // Handles with address 0 are dropped entirely, together
                                        // with their segment tags and nodes.
                                        if (dmaNr != 0)
                                        {
                                            XmlNode dmaTagNode = dmaNode.SelectSingleNode("tag");

                                            XmlNode[] dmaTagSegNodes =
                                                new XmlNode[4]
                                                    {
                                                        dmaNode.SelectSingleNode("tagSeg1"),
                                                        dmaNode.SelectSingleNode("tagSeg2"),
                                                        dmaNode.SelectSingleNode("tagSeg3"),
                                                        dmaNode.SelectSingleNode("tagSeg4")
                                                    };

                                            string dmaTag = String.Empty;
                                            string[] segTags = new string[4] { String.Empty, String.Empty, String.Empty, String.Empty };

                                            // Tags are taken only when all five elements exist;
                                            // if, say, tagSeg4 is missing, the DMA tag and all
                                            // four segment tags stay empty even though the others
                                            // were present.
                                            if (dmaTagNode != null && dmaTagSegNodes[0] != null && dmaTagSegNodes[1] != null && dmaTagSegNodes[2] != null && dmaTagSegNodes[3] != null)
                                            {
                                                dmaTag = dmaTagNode.InnerText.Trim();

                                                for (int i = 0; i < 4; i++)
                                                {
                                                    segTags[i] = dmaTagSegNodes[i].InnerText.Trim();
                                                }
                                            }

                                            // Segment numbers 1 to 4 in the element names map to
                                            // nodes1 to nodes4; an absent segment yields an empty
                                            // array, not null.
                                            Node[] nodes1 = GetNodes(dmaNode, 1);
                                            Node[] nodes2 = GetNodes(dmaNode, 2);
                                            Node[] nodes3 = GetNodes(dmaNode, 3);
                                            Node[] nodes4 = GetNodes(dmaNode, 4);

                                            dmas.Add(new DmaHandle(dmaNr, dmaTag, segTags, nodes1, nodes2, nodes3, nodes4));
                                        }
                                    }
                                }
                            }

                            // The port is added even when no DMA handle survived, giving it an
                            // empty handle array.
                            ports.Add(new ConfigPort(port, (DmaHandle[])dmas.ToArray(typeof(DmaHandle))));
                        }
                    }
                }
            }

            // Default (0) stays in effect when the element is missing or unparsable.
            ConfigType configType = ConfigType.Default;
            XmlNode configTypeNode = alvatecConfig.SelectSingleNode("config/nConfigType");
            if (configTypeNode != null)
            {
                try
                {
                    // The text is parsed as a decimal number. Non-numeric text throws into the
                    // catch below, keeping Default. The cast checks no bits, so "17" (0x11)
                    // becomes ItemPrmGuidanceMessage | ItemAeShortSource, and undefined bits pass
                    // straight through.
                    uint configTypeValue = Convert.ToUInt32(configTypeNode.InnerText);
                    configType = (ConfigType)configTypeValue;
                }
                catch (Exception)
                {
                    // Just keep the '0x0'
                }
            }

            return new ALVATECConfig(alvatecTag, 0, configType, (ConfigPort[])ports.ToArray(typeof(ConfigPort)));
        }

        /// <summary>
        /// Reads the items of the nodesSeg element for the given segment number. Missing child
        /// elements fall back to address 0, empty tag and devId, and flags 0. The result is an
        /// empty array when the segment element is absent.
        /// </summary>
        private static Node[] GetNodes(XmlNode adm, int index)
        {
            ArrayList nodes = new ArrayList();

            XmlNodeList nodeNodes = adm.SelectNodes("nodesSeg" + index + "/item");
            if (nodeNodes != null)
            {
                foreach (XmlNode nodeNode in nodeNodes)
                {
                    byte nodeAddr = 0;
                    string tag = String.Empty;
                    string devId = String.Empty;
                    uint flags = 0;

                    XmlNode addrNode = nodeNode.SelectSingleNode("address");
                    if (addrNode != null)
                    {
                        // Like the DMA address, a bad or out-of-range value throws and aborts the
                        // whole read.
                        nodeAddr = XmlConvert.ToByte(addrNode.InnerText);
                    }

                    addrNode = nodeNode.SelectSingleNode("tag");
                    if (addrNode != null)
                    {
                        // Node tags are taken verbatim; unlike the other tags they are neither
                        // trimmed here nor padded on write.
                        tag = addrNode.InnerText;
                    }

                    addrNode = nodeNode.SelectSingleNode("devId");
                    if (addrNode != null)
                    {
                        devId = addrNode.InnerText;
                    }

                    addrNode = nodeNode.SelectSingleNode("flags");
                    if (addrNode != null)
                    {
                        // Parsed culture-invariantly as a decimal number, matching the invariant
                        // formatting used by the writer.
                        flags = XmlConvert.ToUInt32(addrNode.InnerText);
                    }

                    nodes.Add(new Node(nodeAddr, tag, devId, flags));
                }
            }

            return nodes.ToArray(typeof(Node)) as Node[];
        }

        /// <summary>
        /// Create an XML Document from a given ALVATEC config.
        /// </summary>
        /// <param name="cfg">The ALVATEC config</param>
        /// <returns></returns>
        public static XmlDocument CreateALVATECFile(ALVATECConfig cfg)
        {
            // Builds the SOAP-encoded layout read by CreateALVATECConfigFromFile; element names and
            // nesting must stay in step with the reader.
            XmlDocument doc = new XmlDocument();
            // The manager is used only as a prefix-to-URI table; its entries become xmlns
            // attributes on the root and supply the URIs for the typed array attributes.
            XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
            
            // Register some namespaces manually
            mgr.AddNamespace("SOAP-ENV", "http://schemas.xmlsoap.org/soap/envelope/");
            mgr.AddNamespace("SOAP-ENC", "http://schemas.xmlsoap.org/soap/encoding/");
            mgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            mgr.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
            mgr.AddNamespace("ns", "urn:alvatec");

            // Create XML declaration
            XmlDeclaration xmlDecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(xmlDecl);
            
            // Create root element ('config') and append any registered namespace as an attribute of the root element
            XmlElement configElement = doc.CreateElement("config");
            // Enumerating the manager yields every prefix it knows, including the empty default
            // prefix and the built-in xml and xmlns prefixes, which the test below filters out.
            IEnumerator nsEnum = mgr.GetEnumerator();
            if (nsEnum != null)
            {
                while (nsEnum.MoveNext())
                {
                    if (nsEnum.Current != null)
                    {
                        string prefix = nsEnum.Current.ToString();
                        if (prefix != String.Empty && prefix.ToUpper() != "XML" && prefix.ToUpper() != "XMLNS")
                        {
                            // Naming the attribute "xmlns:" plus the prefix declares that prefix
                            // on the root, so the prefixed attributes created later serialize with
                            // their short names.
                            XmlAttribute attribute = doc.CreateAttribute("xmlns:" + prefix);
                            attribute.Value = mgr.LookupNamespace(prefix);

                            configElement.Attributes.Append(attribute);
                        }
                    }
                }
            }

            doc.AppendChild(configElement);

            XmlElement alvatecNode = doc.CreateElement("tagALVATEC");
            // Tags shorter than 32 characters are padded with spaces; longer tags are written
            // unchanged, not cut.
            alvatecNode.InnerText = cfg.AlvatecTag.PadRight(32);
            configElement.AppendChild(alvatecNode);

            XmlElement configNode = doc.CreateElement("pArrConfig");
            // Creating the attribute with the xsi namespace URI binds the "xsi" prefix to the
            // declaration made on the root.
            XmlAttribute arrAttribute = doc.CreateAttribute("xsi:type", mgr.LookupNamespace("xsi"));
            arrAttribute.Value = "SOAP-ENC:Array";
            configNode.Attributes.Append(arrAttribute);
            // The arrayType attribute is created here, but its value waits for the item count
            // computed next.
            arrAttribute = doc.CreateAttribute("SOAP-ENC:arrayType", mgr.LookupNamespace("SOAP-ENC"));

            // Create SOAP-ENC:array attribute
            int arrayCount = 0;
            // The count is the total number of DMA handles, because one item is written per
            // port/DMA pair. Ports with 2 and 1 handles give "ns:Config[3]"; a port with no
            // handles contributes nothing and produces no item at all.
            foreach (ConfigPort port in cfg.Config)
            {
                arrayCount += port.Dmas.Length;
            }
            arrAttribute.Value = String.Format("ns:Config[{0}]", arrayCount);
            configNode.Attributes.Append(arrAttribute);
            configElement.AppendChild(configNode);

            foreach (ConfigPort port in cfg.Config)
            {
                foreach (DmaHandle dma in port.Dmas)
                {
                    XmlElement item = doc.CreateElement("item");
                    configNode.AppendChild(item);

                    // port
                    XmlElement portElement = doc.CreateElement("portHandle");

                    XmlElement portName = doc.CreateElement("name");
                    portName.InnerText = port.Port.Name;
                    portElement.AppendChild(portName);

                    XmlElement portTag = doc.CreateElement("tag");
                    portTag.InnerText = port.Port.Tag.PadRight(32);
                    portElement.AppendChild(portTag);

                    item.AppendChild(portElement);

                    // dma
                    XmlElement dmaElement = doc.CreateElement("dmaHandle");
                    XmlElement dmaNr = doc.CreateElement("dmaAddress");
                    // Invariant formatting keeps the address a plain decimal number that
                    // XmlConvert.ToByte accepts on read.
                    dmaNr.InnerText = dma.DmaAddress.ToString(CultureInfo.InvariantCulture);
                    dmaElement.AppendChild(dmaNr);

                    XmlElement dmaTag = doc.CreateElement("tag");
                    dmaTag.InnerText = dma.Tag.PadRight(32);
                    dmaElement.AppendChild(dmaTag);

                    XmlElement[] segTags = new XmlElement[4];
                    string[] mySegTags = new string[4];
                    for (int i = 0; i < segTags.Length; i++)
                    {
                        segTags[i] = doc.CreateElement("tagSeg" + (i + 1).ToString(CultureInfo.InvariantCulture));
                        dmaElement.AppendChild(segTags[i]);

                        // SegmentTags must hold at least four non-null strings, or this line
                        // throws.
                        string segTag = dma.SegmentTags[i].PadRight(32);
                        segTags[i].InnerText = segTag;
                        mySegTags[i] = segTag;
                    }

                    for (int i = 0; i < 4; i++)
                    {
                        // A null or empty segment omits its nodesSeg element; the reader then
                        // returns an empty array, so null becomes empty after a round trip.
                        Node[] nodes = dma.SegmentNodes[i];
                        if (nodes != null && nodes.Length > 0)
                        {
                            XmlElement nodese = doc.CreateElement("nodesSeg" + (i + 1).ToString(CultureInfo.InvariantCulture));

                            arrAttribute = doc.CreateAttribute("xsi:type", mgr.LookupNamespace("xsi"));
                            arrAttribute.Value = "SOAP-ENC:Array";
                            nodese.Attributes.Append(arrAttribute);
                            arrAttribute = doc.CreateAttribute("SOAP-ENC:arrayType", mgr.LookupNamespace("SOAP-ENC"));
                            // Records the node count of this segment, such as "ns:Node[2]" for two
                            // nodes.
                            arrAttribute.Value = String.Format("ns:Node[{0}]", nodes.Length);
                            nodese.Attributes.Append(arrAttribute);

                            foreach (Node node in nodes)
                            {
                                XmlElement nodItem = doc.CreateElement("item");
                                nodese.AppendChild(nodItem);

                                XmlElement nodeProperty = doc.CreateElement("address");
                                nodeProperty.InnerText = node.Address.ToString(CultureInfo.InvariantCulture);
                                nodItem.AppendChild(nodeProperty);

                                nodeProperty = doc.CreateElement("tag");
                                nodeProperty.InnerText = node.Tag;
                                nodItem.AppendChild(nodeProperty);

                                nodeProperty = doc.CreateElement("devId");
                                nodeProperty.InnerText = node.DevId;
                                nodItem.AppendChild(nodeProperty);

                                nodeProperty = doc.CreateElement("flags");
                                nodeProperty.InnerText = node.Flags.ToString(CultureInfo.InvariantCulture);
                                nodItem.AppendChild(nodeProperty);
                            }

                            dmaElement.AppendChild(nodese);
                        }
                    }

                    item.AppendChild(dmaElement);
                }
            }

            // The revision is always written as 1; the reader does not look at it.
            XmlElement revNode = doc.CreateElement("nConfigRevision");
            revNode.InnerText = "1";
            configElement.AppendChild(revNode);

            XmlElement configTypeNode = doc.CreateElement("nConfigType");
            // Writing the flags as an unsigned decimal number matches the Convert.ToUInt32 parse
            // on read.
            configTypeNode.InnerText = ((uint)cfg.ConfigType).ToString(CultureInfo.InvariantCulture);
            configElement.AppendChild(configTypeNode);

            return doc;
        }

        /// <summary>
        /// Create an ALVATEC config file.
        /// </summary>
        /// <param name="config">The ALVATEC config</param>
        /// <param name="targetFileName">The name of the config file</param>
        public static void CreateALVATECFile(ALVATECConfig config, string targetFileName)
        {
            XmlDocument configDocument = CreateALVATECFile(config);
            // InnerXml includes the XML declaration and writes everything on one line without
            // indentation.
            string newXml = configDocument.InnerXml;

            // Passing false as the second argument overwrites any existing file instead of
            // appending to it.
            StreamWriter writer = new StreamWriter(targetFileName, false);
            writer.Write(newXml);
            writer.Close();
        }
    }
}
