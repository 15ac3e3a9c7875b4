/*
 * Reads an .fhx file into a tree of controllers, cards, ports and field devices. It turns that
 * tree into a check-box tree XML for a device selection wizard, then writes the chosen parts into
 * a topology document as ADM, segment and device nodes. ReadFrameFile must run first, because both
 * other public methods walk _controllers, which is only filled by a successful parse.
 * CreateDeviceSelectionVTXml stamps each tree item with a numeric Tag that becomes its node id,
 * and CreateDgwTopologyVTXml later reads check states back by those same ids. Parse errors are
 * collected by an event handler and returned, not thrown.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex
{
    using System;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Xml;
    using BrinoLin.Infrastructure.DesignByContract;

    public class VelledexImporter : IFrameDataImporter
    {
        #region Fields (3)

        public const string DefaultFileExtension = ".fhx";

        private string _filename;
        /// <summary>
        /// Root of the parsed tree. It is replaced only when Parse returns true, so after a failed
        /// read it keeps its earlier value, which is null before any successful read.
        /// </summary>
        private Controller[] _controllers;
        /// <summary>
        /// Last parse error for the current read; it is reset at the start of each read and set by
        /// the event handler.
        /// </summary>
        private Exception _parseException;

        #endregion Fields

        #region Methods (6)

        // Public Methods (3)

        /// <summary>
        /// Read input file, read in the file format as needed.
        /// </summary>
        /// <param name="filename">file to read</param>
        /// <returns>exception if one occured</returns>
        public Exception ReadFrameFile(string filename)
        {
            _filename = filename; // save filename for exceptions
            // Clearing this first keeps an error from a previous file from being returned for this
            // one.
            _parseException = null;

            // try to read XML file
            FhxReader fhxReader = new FhxReader();
            // The handler is attached before Parse so that errors raised during parsing are
            // captured.
            fhxReader.ParseException += new FhxReader.FhxParseExceptionEventHandler(fhxReader_ParseException);
            // On a failed parse the controller tree is left untouched.
            if (fhxReader.Parse(filename))
                _controllers = FhxObjectTreeBuilder.GetObjectTree(fhxReader.FhxXmlDocument);

            // Stays null unless the reader raised ParseException during Parse.
            return _parseException;
        }

        private void fhxReader_ParseException(object sender, FhxReader.FhxParseExceptionEventArgs e)
        {
            _parseException = new FhxReader.FhxParseException(string.Format("{0}({1},{2}):{3}", _filename, e.Line, e.Column, e.Message));
            // Sets Handled on the event; the error reaches the caller through ReadFrameFile's
            // return value.
            e.Handled = true;
        }

        /// <summary>
        /// Get virtual selection tree for use by HwConfigurator startup wizard
        /// </summary>
        /// <param name="cachedFrameTopologySegmentIDs">Cached FrameTopologySegmentIDs</param>
        /// <returns>vt format</returns>
        public XmlDocument CreateDeviceSelectionVTXml(StringCollection cachedFrameTopologySegmentIDs)
        {
            XmlDocument result = new XmlDocument();
            XmlElement vTreeview = result.CreateElement("VirtualTreeview");
            result.AppendChild(vTreeview);

            // A single counter runs across all levels, so ids are unique in the document and
            // follow depth-first order. For one controller with one card, two ports and one device
            // on each port, the ids are: controller 1, card 2, port 3, device 4, port 5, device 6.
            int tag = 0;
            foreach (Controller controller in _controllers)
            {
                tag++;
                // Cleared here so the checked state written after the loops comes only from the
                // cached segment IDs of its ports.
                controller.Selected = false;
                controller.Tag = tag;

                XmlElement controllerNode = result.CreateElement("Node");
                controllerNode.SetAttribute("name", "controller");
                controllerNode.SetAttribute("text", controller.Name);
                controllerNode.SetAttribute("canBeChecked", bool.TrueString);
                controllerNode.SetAttribute("id", tag.ToString(CultureInfo.InvariantCulture));
                // When a description exists, the text becomes "Name [Description]" and replaces
                // the plain name set above.
                if (!string.IsNullOrEmpty(controller.Description))
                    controllerNode.SetAttribute("text", controller.Name + " [" + controller.Description + "]");
                vTreeview.AppendChild(controllerNode);

                foreach (VelledexCard card in controller.Children)
                {
                    tag++;
                    card.Selected = false;
                    card.Tag = tag;

                    XmlElement cardNode = result.CreateElement("Node");
                    cardNode.SetAttribute("name", "card");
                    cardNode.SetAttribute("text", card.Name);
                    cardNode.SetAttribute("canBeChecked", bool.TrueString);
                    cardNode.SetAttribute("id", tag.ToString(CultureInfo.InvariantCulture));
                    if (!string.IsNullOrEmpty(card.Description))
                        cardNode.SetAttribute("text", card.Name + " [" + card.Description + "]");
                    controllerNode.AppendChild(cardNode);

                    foreach (VelledexPort port in card.Children)
                    {
                        tag++;
                        port.Tag = tag;
                        // The key is "controller:card:port", the same form written as confSegId in
                        // CreateAdmStructure, so segment ids kept from an earlier run select their
                        // ports again.
                        bool segmentIsSelected = cachedFrameTopologySegmentIDs.Contains(
                            string.Join(":", new string[] { controller.Name, card.Name, port.Name }));
                        port.Selected = segmentIsSelected;
                        // A card or controller counts as checked as soon as any one of its ports
                        // is.
                        card.Selected |= segmentIsSelected;
                        controller.Selected |= segmentIsSelected;

                        XmlElement portNode = result.CreateElement("Node");
                        portNode.SetAttribute("name", "port");
                        portNode.SetAttribute("text", port.Name);
                        portNode.SetAttribute("canBeChecked", bool.TrueString);
                        portNode.SetAttribute("checked", port.Selected.ToString(CultureInfo.InvariantCulture));
                        portNode.SetAttribute("collapsed", bool.TrueString);
                        portNode.SetAttribute("id", tag.ToString(CultureInfo.InvariantCulture));
                        if (!string.IsNullOrEmpty(port.Description))
                            portNode.SetAttribute("text", port.Name + " [" + port.Description + "]");
                        cardNode.AppendChild(portNode);

                        foreach (VelledexFieldDevice device in port.Children)
                        {
                            tag++;
                            // Devices are always marked selected here. Their node is written with
                            // enabled=False and has no canBeChecked or checked attribute.
                            device.Selected = true;
                            device.Tag = tag;

                            XmlElement deviceNode = result.CreateElement("Node");
                            deviceNode.SetAttribute("name", "device");
                            deviceNode.SetAttribute("text", device.Name);
                            deviceNode.SetAttribute("enabled", bool.FalseString);
                            deviceNode.SetAttribute("id", tag.ToString(CultureInfo.InvariantCulture));
                            if (!string.IsNullOrEmpty(device.Description))
                                deviceNode.SetAttribute("text", device.Name + " [" + device.Description + "]");
                            portNode.AppendChild(deviceNode);
                        }
                    }
                    // Written only after the port loop, because the card's state is OR-ed together
                    // from its ports.
                    cardNode.SetAttribute("checked", card.Selected.ToString(CultureInfo.InvariantCulture));
                }
                // Likewise written after all cards, since it depends on every port below this
                // controller.
                controllerNode.SetAttribute("checked", controller.Selected.ToString(CultureInfo.InvariantCulture));
            }
            return result;
        }

        /// <summary>
        /// User has made choice on which devices he wants in his project.
        /// </summary>
        /// <param name="deviceSelectionVTXml">device selection in virtual tree xml</param>
        /// <param name="dgwTopologyXml">topology xml the ADM structure is added to</param>
        public void CreateDgwTopologyVTXml(XmlDocument deviceSelectionVTXml, XmlDocument dgwTopologyXml)
        {
            // Reads the user's check states back into the tree before building, overwriting the
            // states set by CreateDeviceSelectionVTXml.
            AssignDeviceSelectionXmlToData(deviceSelectionVTXml);

            // Takes the first Node anywhere in the topology whose text is DGW; all new ADM nodes
            // are appended under it.
            XmlElement nodeDGW = dgwTopologyXml.SelectSingleNode("//Node[@text='DGW']") as XmlElement;
            // ADM addresses count up from 1 across all selected controllers. The counter is passed
            // by ref, so each newly created ADM takes the next number.
            int admAddressOffset = 1;
            foreach (Controller controller in _controllers)
            {
                if (controller.Selected)
                    CreateAdmStructure(controller, nodeDGW, ref admAddressOffset); // build ADM structure if controller is selected
            }
        }

        private void AssignDeviceSelectionXmlToData(XmlDocument xmlProject)
        {
            foreach (Controller controller in _controllers)
            {
                // Finds the node by level name and by the id taken from Tag. A missing node, a
                // missing checked attribute, or any value other than exactly "True" leaves the
                // item unselected.
                XmlNode xmlControllerNode = xmlProject.SelectSingleNode("//Node[@name='controller' and @id='" + controller.Tag + "']");
                controller.Selected = xmlControllerNode != null &&
                    xmlControllerNode.Attributes["checked"] != null &&
                    xmlControllerNode.Attributes["checked"].Value == bool.TrueString;
                foreach (VelledexCard card in controller.Children)
                {
                    XmlNode xmlCardNode = xmlProject.SelectSingleNode("//Node[@name='card' and @id='" + card.Tag + "']");
                    card.Selected = xmlCardNode != null &&
                        xmlCardNode.Attributes["checked"] != null &&
                        xmlCardNode.Attributes["checked"].Value == bool.TrueString;
                    foreach (VelledexPort port in card.Children)
                    {
                        XmlNode xmlPortNode = xmlProject.SelectSingleNode("//Node[@name='port' and @id='" + port.Tag + "']");
                        port.Selected = xmlPortNode != null &&
                            xmlPortNode.Attributes["checked"] != null &&
                            xmlPortNode.Attributes["checked"].Value == bool.TrueString;
                        foreach (VelledexFieldDevice device in port.Children)
                        {
                            XmlNode xmlDeviceNode = xmlProject.SelectSingleNode("//Node[@name='device' and @id='" + device.Tag + "']");
                            device.Selected = xmlDeviceNode != null &&
                                xmlDeviceNode.Attributes["checked"] != null &&
                                xmlDeviceNode.Attributes["checked"].Value == bool.TrueString;
                        }
                    }
                }
            }
        }

        private void CreateAdmStructure(Controller controller, XmlElement dgwNode, ref int admAddressOffset)
        {
            foreach (VelledexCard card in controller.Cards)
            {
                if (card.Selected)
                {
                    // first compute ADM index
                    int cardIndex = (card.Address - 1) / 4;
                    // firstInPair stays true only while every card in the same group is Redundant;
                    // the scan stops at the first card that is not.
                    bool firstInPair = true;
                    foreach (VelledexCard cardtemp in controller.Cards)
                    {
                        int cardIndex2 = (cardtemp.Address - 1) / 4;
                        if (cardIndex2 == cardIndex)
                        {
                            firstInPair &= cardtemp.Redundant;
                            if (!firstInPair)
                                break;
                        }
                    }
                    // Each group owns two ADM indexes. In an all-redundant group every card uses
                    // cardIndex*2. Otherwise, cards at group positions 1–2 use the first index and
                    // positions 3–4 the second. For example, address 7 gives cardIndex 1 and
                    // (6%4)/2 = 1, so admIndex is 3, or 2 if the group is all redundant.
                    int admIndex = cardIndex * 2;
                    if (!firstInPair)
                        admIndex += (card.Address - 1) % 4 / 2;

                    // Looks for an ADM node that an earlier card of this controller already
                    // created with the same index, so cards sharing an ADM end up under one node.
                    XmlElement nodeADM = (XmlElement)dgwNode.SelectSingleNode(
                        "Node[@template='adm' and @controller='" + controller._name + "' and @admIndex='" + admIndex.ToString(CultureInfo.InvariantCulture) + "']");

                    if (nodeADM == null)
                    {
                        nodeADM = dgwNode.OwnerDocument.CreateElement("Node");
                        nodeADM.SetAttribute("template", "adm");
                        nodeADM.SetAttribute("controller", controller._name);
                        nodeADM.SetAttribute("admIndex", admIndex.ToString(CultureInfo.InvariantCulture));
                        // The address is given only when the node is new, so a shared ADM keeps
                        // the number of the card that created it.
                        nodeADM.SetAttribute("address", admAddressOffset.ToString(CultureInfo.InvariantCulture));
                        nodeADM.SetAttribute("tag_", string.Format("ADM_{0}_{1}", card.ControllerName, card.Name));
                        dgwNode.AppendChild(nodeADM);

                        admAddressOffset++;
                    }
                    else
                        if (!nodeADM.Attributes["tag_"].Value.EndsWith(card.Name))
                        nodeADM.Attributes["tag_"].Value += "_" + card.Name;

                    foreach (VelledexPort port in card.Ports)
                    {
                        if (port.Selected)
                        {
                            // For an all-redundant group, the offset is (address-1)%4, so card
                            // address 6 adds 1. Otherwise it is ((address-1)%2)*2, so address 5
                            // adds 0 and address 6 adds 2, which moves the second card's ports
                            // past the first card's.
                            int segmentAddress = port.Address;
                            if (firstInPair)
                                segmentAddress += (card.Address - 1) % 4; // ensure unique port address 1..8
                            else
                                segmentAddress += ((card.Address - 1) % 2) * 2; // ensure unique port address 1..8

                            XmlElement nodeSegment = (XmlElement)nodeADM.SelectSingleNode("Node[@template='segment' and @address='" + segmentAddress.ToString(CultureInfo.InvariantCulture) + "']");
                            // Asserts that no segment with this address exists yet under the ADM;
                            // the new segment is created either way.
                            DbC.Assert(typeof(VelledexImporter), nodeSegment == null, "", null);

                            nodeSegment = dgwNode.OwnerDocument.CreateElement("Node");
                            nodeSegment.SetAttribute("template", "segment");
                            nodeSegment.SetAttribute("address", segmentAddress.ToString(CultureInfo.InvariantCulture));
                            // tag_ is the device path with each '/' turned into '_', while
                            // description keeps the path unchanged.
                            nodeSegment.SetAttribute("tag_", port.DevicePath.Replace('/', '_'));
                            nodeSegment.SetAttribute("description", port.DevicePath);
                            // Written in the same "controller:card:port" form that
                            // CreateDeviceSelectionVTXml looks up in the cached segment IDs.
                            nodeSegment.SetAttribute("confSegId", string.Join(":", new string[] { controller.Name, card.Name, port.Name }));
                            nodeADM.AppendChild(nodeSegment);

                            // Every device on a selected port is added; the device's own Selected
                            // flag is not read here.
                            foreach (VelledexDevice device in port.Devices)
                            {
                                // The cast throws if a port holds a device that is not an
                                // VelledexFieldDevice.
                                VelledexFieldDevice eDevice = (VelledexFieldDevice)device;
                                XmlElement nodeDevice = dgwNode.OwnerDocument.CreateElement("Node");
                                nodeDevice.SetAttribute("template", "device");
                                nodeDevice.SetAttribute("address", eDevice.Address.ToString(CultureInfo.InvariantCulture));
                                nodeDevice.SetAttribute("tag_", eDevice.Name);
                                nodeDevice.SetAttribute("description", eDevice.DeviceId);
                                nodeSegment.AppendChild(nodeDevice);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
