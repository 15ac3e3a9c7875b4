/*
 * Imports a device-master XML export first into a selection tree and then into a gateway topology.
 * ReadFrameFile must run first, because it builds the selection document and the device list that
 * the other two methods use. CreateDeviceSelectionVTXml marks previously chosen ports and their
 * ancestors as checked, and CreateDgwTopologyVTXml turns each checked port into ADM, segment and
 * device nodes under the DGW node.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Welbetor
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Xml;

    public class WelbetorImporter : IFrameDataImporter
    {
        #region Constants and Fields

        public const string DefaultFileExtension = ".xml";

        /// <summary>
        /// Holds the FFH1Device objects from ReadFrameFile in document order, so they can be
        /// matched against checked ports.
        /// </summary>
        private readonly ArrayList devices = new ArrayList();

        private XmlDocument frameTopology;

        #endregion

        #region Public Methods

        public Exception ReadFrameFile(string filename)
        {
            XmlDocument deviceMasterTopology = new XmlDocument();
            try
            {
                // Load errors are returned to the caller instead of thrown, and a null result
                // means success.
                deviceMasterTopology.Load(filename);
            }
            catch (Exception e)
            {
                return e;
            }

            // generate a fill topology XML for the device selection tree
            this.frameTopology = new XmlDocument();
            
            XmlElement viewTreeview = this.frameTopology.CreateElement("VirtualTreeview");
            this.frameTopology.AppendChild(viewTreeview);

            // Only DeviceMaster elements with an FF-H1 communication type, a DevicePath and an
            // Address are considered.
            XmlNodeList ffh1Devices = deviceMasterTopology.SelectNodes("//DeviceMaster[Device/CommType='FF-H1' and DevicePath!='' and Address!='']");
            foreach (XmlNode deviceMaster in ffh1Devices)
            {
                FFH1Device device;
                // Classes are tried in order and the first that accepts the node wins; a node that
                // none of them accepts is skipped without notice.
                if (ALF111.TryParse(deviceMaster))
                    device = new ALF111(deviceMaster);
                else if (NFJT100H.TryParse(deviceMaster))
                    device = new NFJT100H(deviceMaster);
                else if (NFLF111Gen.TryParse(deviceMaster))
                    device = new NFLF111Gen(deviceMaster);
                else
                    continue;

                device.AddToDeviceSelectionTree(viewTreeview);
                this.devices.Add(device);
            }

            return null;
        }

        public XmlDocument CreateDeviceSelectionVTXml(StringCollection cachedFrameTopologySegmentIDs)
        {
            foreach (string checkDevicePath in cachedFrameTopologySegmentIDs)
            {
                XmlNode node = this.frameTopology.SelectSingleNode("//Node[@devicePath='" + checkDevicePath + "']");

                // Walks up from the cached port, checking each ancestor that is checkable and
                // unchecked; it stops at the first node that is already checked or not checkable,
                // such as the VirtualTreeview root, and an id with no matching port changes
                // nothing.
                while (node != null && node.Attributes["canBeChecked"] != null && node.Attributes["canBeChecked"].Value == Boolean.TrueString && node.Attributes["checked"] != null && node.Attributes["checked"].Value == Boolean.FalseString)
                {
                    node.Attributes["checked"].Value = Boolean.TrueString; 
                    node = node.ParentNode;
                }
            }

            return this.frameTopology;
        }

        public void CreateDgwTopologyVTXml(XmlDocument deviceSelectionVTXml, XmlDocument dgwTopologyXml)
        {
            // Topology nodes are added under the Node whose text is DGW.
            XmlElement root = dgwTopologyXml.SelectSingleNode("//Node[@text='DGW']") as XmlElement;


            // create node structure from devices in device selection tree

            int admAddress = 1;

            // admAddress starts at 1 and is passed by reference through all devices, so ADM nodes
            // created across different ports are numbered 1, 2, 3 and so on in order.
            XmlNodeList nodesChecked = deviceSelectionVTXml.SelectNodes("//Node[@name='port' and @checked='" + Boolean.TrueString + "']");
            foreach (XmlNode node in nodesChecked)
            {
                string portDevicePath = node.Attributes["devicePath"].Value;
                for (int i = 0; i < this.devices.Count; i++)
                {
                    FFH1Device device = this.devices[i] as FFH1Device;
                    // Every device with the checked port's path is added, so several devices on
                    // one port end up in the same segment.
                    if (device.DevicePath == portDevicePath)
                        device.AddToDgwTopologyTree(root, ref admAddress);
                }
            }
        }

        #endregion
    }
}
