using BrinoLin.Infrastructure.DesignByContract;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
   /// <summary>
   /// Class to map a Honeywell FF link module block
   /// to protocol spcific device information
   /// </summary>
   public class FFLink : HoneywellDevice
   {
      /// <summary>
      /// -1 means no usable PTIMEPUB value was found in the export.
      /// </summary>
      private readonly int _masterAddress = -1;

      /// <summary>
      /// Returns the fieldbus network 
      /// configured master address.
      /// </summary>
      public int MasterAddress
      {
         get { return _masterAddress; }
      }

      /// <summary>
      /// Constructor for deserialized XML data.
      /// </summary>
      /// <param name="node">The XML representation of the device.</param>
      public FFLink(XmlNode node, XmlNamespaceManager nsmgr)
         : base(node, nsmgr)
      {
         XmlNode publisherTimeNode = node.SelectSingleNode("default:Parameters/default:Parameter[default:ParamName = \"PTIMEPUB\"]", nsmgr);
         if (publisherTimeNode != null)
         {
            XmlNode valueNode = publisherTimeNode.SelectSingleNode("default:ParamValue", nsmgr);
            double publisherTime;
            // NumberStyles.Integer rejects decimal points, so a value like "12.5" leaves the
            // address at -1. The parse uses the current culture.
            if (valueNode != null && double.TryParse(valueNode.InnerText, NumberStyles.Integer, CultureInfo.CurrentCulture, out publisherTime))
            {
               // Negative parsed values are ignored, keeping -1.
               int pt = (int)publisherTime;
               if (pt >= 0)
                  _masterAddress = pt;
            }
         }
      }

      internal FFLink() { }

      /// <summary>
      /// Returns or sets the FFLink block child array.
      /// </summary>
      public FieldbusDevice[] FieldbusDevices
      {
         get
         {
            FieldbusDevice[] devices = new FieldbusDevice[_children.Count];
            _children.CopyTo(devices);
            return devices;
         }
         // Replaces the children without setting their parent, unlike AddChildren. DevicePath on
         // those children then depends on a parent set elsewhere.
         set
         {
            _children.Clear();
            if (value != null)
               _children.AddRange(value);
         }
      }

      /// <summary>
      /// Serialize the device data as a string.
      /// </summary>
      public string GetSerializedValue()
      {

         XmlDocument doc = new XmlDocument();
         XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", null, null);
         doc.AppendChild(xmlDeclaration);
         XmlElement root = doc.CreateElement("HoneywellDevice");
         doc.AppendChild(root);
         SerializeData(root);

         return doc.InnerXml;
      }

      /// <summary>
      /// Deserialize data.
      /// </summary>
      public static FFLink DeserializeDeviceData(string deviceSerializationData)
      {
         XmlDocument doc = new XmlDocument();
         // A null resolver stops external entities or DTDs from being fetched while loading.
         doc.XmlResolver = null;
         doc.LoadXml(deviceSerializationData);
         FFLink ffDevice = new FFLink();
         // Children and MasterAddress are not serialized, so the result has only base fields and
         // MasterAddress stays -1.
         ffDevice.DeserializeData(doc.SelectSingleNode("HoneywellDevice"));
         return ffDevice;
      }

      public override string DevicePath
      {
         // Requires a parent; on a link built by DeserializeDeviceData, _parent is null and this
         // throws. Example: parent path "C300_1" and block "FIM_01" give "C300_1.FIM_01".
         get { return _parent.DevicePath+"."+_blockName; }
      }

      new public string FilterPath
      {
         get { return null; }
      }

      new public string Name
      {
         get { return BlockName; }
      }

   }
}
