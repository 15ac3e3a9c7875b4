/*
 * Restores an offline device model from an ADM1 persistence buffer: it reads the device tag,
 * rebuilds the topology tree from an XML configuration string, then copies location, IP, proxy and
 * snapshot settings into the communication settings. All writes happen between setting
 * Treenode.Decorating to true and back to false. A missing XML node or attribute, or a number that
 * does not parse, raises an exception that propagates to the caller.
 */
using System;
using System.Xml;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Services.CommonLibrary;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Alvatec.DeviceModel.Persistence
{
    public class Alvatec1PersistenceLoader
    {
        public static void SetPersistentDataFromADM1(Structure.AlvatecOfflineDeviceModel deviceModel, byte[] inBuf)
        {
            Adm1PersistenceAccessHelper _PerAccess = new Adm1PersistenceAccessHelper(inBuf, true);
            deviceModel.Treenode.Decorating = true;
            deviceModel.AlvatecDeviceInformation.TAG.Value = _PerAccess.GetPersistenceValueString("_MAIN_1_ALVATEC_Tag").Value.Trim();
           
            StringValue alvatecConfig = _PerAccess.GetPersistenceValueString("_MAIN_1_ALVATEC_Configuration");

            //ALVATEC1 configuration is stored in MAIN1, in the persistence element _MAIN_1_ALVATEC_Configuration
            //It contains XML Tags ALVATEC, Port and DMA for Topology and Port Parameters      

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs referenced by the stored XML are
            // not fetched while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(alvatecConfig.Value);
            XmlNode configNode = xmlDoc.SelectSingleNode("ALVATECConfiguration");            
            XmlNode alvatecNode = configNode.SelectSingleNode("ALVATEC");
            
            TEAlvatec alvatec = new TEAlvatec();
            alvatec.Tag = alvatecNode.Attributes["tag"].Value.Trim();
            // Each Association names one port and one DMA by identifier and looks both up among
            // the configuration's Port and DMA elements. A port is created only on the first
            // association that refers to it and is reused afterwards through FindPort, so several
            // DMAs on one port end up under a single TEPort.
            foreach(XmlNode assocNode in configNode.SelectNodes("Association"))
            {
                string portPath = string.Format("Port[@identifierPort='{0}']", assocNode.Attributes["identifierPort"].InnerText);
                string dmaPath = string.Format("DMA[@identifierDMA='{0}']", assocNode.Attributes["identifierDMA"].InnerText);                                

                XmlNode portNode = configNode.SelectSingleNode(portPath);
                XmlNode dmaNode = configNode.SelectSingleNode(dmaPath);
                Guid portGUId = new Guid(portNode.Attributes["identifierPort"].Value);
                TEPort alvatecPort = alvatec.FindPort(portGUId);
                if (alvatecPort == null)
                {
                    alvatecPort = new TEPort(portGUId);
                    alvatec.AddPort(alvatecPort);
                    alvatecPort.Address = new PortAddress(portNode.Attributes["port"].Value);
                    alvatecPort.Tag = portNode.Attributes["tag"].Value.Trim();                                                            
                    
                }                
                Guid guid = new Guid(dmaNode.Attributes["identifierDMA"].Value);
                // The address must be a decimal number from 0 to 255, otherwise byte.Parse throws.
                byte address = byte.Parse(dmaNode.Attributes["address"].Value);
                string tag = dmaNode.Attributes["tag"].Value.Trim();
                // Every DMA gets exactly four segments, numbered 1 to 4 from the tagSeg1 to
                // tagSeg4 attributes.
                TESegment[] segs = new TESegment[4];
                segs[0] = new TESegment((byte)1, dmaNode.Attributes["tagSeg1"].Value.Trim());
                segs[1] = new TESegment((byte)2, dmaNode.Attributes["tagSeg2"].Value.Trim());
                segs[2] = new TESegment((byte)3, dmaNode.Attributes["tagSeg3"].Value.Trim());
                segs[3] = new TESegment((byte)4, dmaNode.Attributes["tagSeg4"].Value.Trim());

                TEAdm dma = new TEAdm(guid, address, tag, segs);

                alvatecPort.AddAdm(dma);
            }
            deviceModel.Topology.Tree.Value = alvatec;

            // For example a stored value of 5 falls to the default case and becomes 0.
            switch (_PerAccess.GetPersistenceValueI32("_MAIN_1_Location").Value)
            {
                //either local or remote. Anything other than remote is taken as local
                case 0 :
                default : { deviceModel.CommSettings.AlvatecLocation.Value = 0; break; }
                case 1 : { deviceModel.CommSettings.AlvatecLocation.Value = 1; break; }
            }
            
            // These copy the persisted value objects directly into DeviceValue, whereas location
            // and proxy type are set through Value.
            deviceModel.CommSettings.IpAddress.DeviceValue = _PerAccess.GetPersistenceValueString("_MAIN_1_IPAddress");
            deviceModel.CommSettings.IpPort.DeviceValue = _PerAccess.GetPersistenceValueU16("_MAIN_1_PortNumber");

            String proxyString = _PerAccess.GetPersistenceValueString("_MAIN_1_ProxyIP").Value;
            // The split uses the last colon: "proxy:8080" gives address "proxy" and port 8080;
            // "proxy:" sets only the address; a string without a colon becomes the whole address;
            // an empty string sets neither. A non-numeric port or one above 65535 makes
            // UInt16.Parse throw.
            int portSep = proxyString.LastIndexOf(':');
            if (portSep >= 0 && portSep < proxyString.Length)
            {                
                deviceModel.CommSettings.ProxyAddress.DeviceValue = new StringValue(proxyString.Substring(0, portSep));
                if (portSep < proxyString.Length - 1)
                    deviceModel.CommSettings.ProxyPort.DeviceValue = new U16Value(UInt16.Parse(proxyString.Substring(portSep + 1)));
            }
            else if (portSep == -1 && proxyString.Length > 0)
                deviceModel.CommSettings.ProxyAddress.DeviceValue = new StringValue(proxyString);

            // Values other than 0, 1 and 2 match no case and leave ProxyType unchanged.
            switch (_PerAccess.GetPersistenceValueI32("_MAIN_1_Proxy").Value)
            {
                case 0:{ deviceModel.CommSettings.ProxyType.Value = 0; break;}
                case 1: { deviceModel.CommSettings.ProxyType.Value = 1; break;}
                case 2: { deviceModel.CommSettings.ProxyType.Value = 2; break; }
                
            }

            // Only 0 and 1 set the initial value; any other stored value leaves SnapshotLocation
            // as it was.
            switch (_PerAccess.GetPersistenceValueI32("_MAIN_1_SnapshotLocation").Value)
            {
                case 0:
                    {
                        deviceModel.CommSettings.SnapshotLocation.InitialVariantValue = new I32Value(0);
                        break;
                    }
                case 1:
                    {
                        deviceModel.CommSettings.SnapshotLocation.InitialVariantValue = new I32Value(1);
                        //"Unknown snapshotLocation" paramter is not used in ALVATEC2.
                        break;
                    }                            
            }
            deviceModel.CommSettings.SnapshotLocationFile.InitialVariantValue = _PerAccess.GetPersistenceValueString("_MAIN_1_SnapshotFile");
            
            deviceModel.Treenode.Decorating = false;
        }        
    }
}
