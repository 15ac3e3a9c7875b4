using BrinoLin.Infrastructure.DesignByContract;
using System.Xml;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
   /// <summary>
   /// This class maps the "IO" block in the 
   /// Honeywell system to  protocol spcific device information
   /// </summary>
   public class FieldbusDevice : HoneywellDevice
   {
      private string _addr;
      private string _templateName;
      private string _devId = string.Empty;

      /// <summary>
      /// Constructor for deserialized XML data.
      /// </summary>
      /// <param name="node">The XML representation of the device.</param>
      public FieldbusDevice(XmlNode node, XmlNamespaceManager nsmgr)
         : base(node, nsmgr)
      {
         // The ADDR parameter and TemplateName are required in the export; if either is missing,
         // this constructor throws.
         XmlNode device = node.SelectSingleNode("default:Parameters/default:Parameter[default:ParamName = \"ADDR\"]", nsmgr);
         _addr = device.SelectSingleNode("default:ParamValue", nsmgr).InnerText;

         device = node.SelectSingleNode("default:BlockDef/default:TemplateName", nsmgr);
         _templateName = device.InnerText;

      }

      /// <summary>
      /// Constructor used within program.
      /// </summary>
      public FieldbusDevice(string addr, string templateName, string devId, string blockName, string className, string assigndTo)
         : base(blockName, className, assigndTo)
      {
         _addr = addr;
         _templateName = templateName;
         _devId = devId;
      }

      internal FieldbusDevice() { }

      /// <summary>
      /// Determines if the specified object is equal to this object.
      /// </summary>
      /// <param name="hd">The object to determine equality to.</param>
      public override bool IsDataEqual(HoneywellDevice hd)
      {
         // handle not equal if not of the correct derived type
         if (!(hd is FieldbusDevice))
            return false;

         // equal base class attributes
         bool equal = base.IsDataEqual(hd);

         // equal derived/this class attributes

         equal &= ADDR == (hd as FieldbusDevice).ADDR;

         return equal;
      }

      public string ADDR
      {
         get { return _addr; }
      }

      public string TemplateName
      {
         get { return _templateName; }
      }

      public string DevId
      {
         get { return _devId; }
         set { _devId = value; }
      }

      internal override void SerializeData(XmlNode root)
      {
         base.SerializeData(root);

         XmlAttribute attribute = root.OwnerDocument.CreateAttribute("ADDR");
         attribute.Value = _addr;
         root.Attributes.Append(attribute);

         attribute = root.OwnerDocument.CreateAttribute("TemplateName");
         attribute.Value = _templateName;
         root.Attributes.Append(attribute);

         // DevId is written even when empty. If it were null, the attribute would be empty text,
         // and it would read back as an empty string.
         attribute = root.OwnerDocument.CreateAttribute("DevId");
         attribute.Value = _devId;
         root.Attributes.Append(attribute);
      }

      /// <summary>
      /// ADDR, TemplateName and DevId must all be present, so only data written by SerializeData
      /// round-trips here.
      /// </summary>
      internal override void DeserializeData(XmlNode root)
      {
         base.DeserializeData(root);

         XmlNode node = root.Attributes.GetNamedItem("ADDR");
         _addr = node.Value;

         node = root.Attributes.GetNamedItem("TemplateName");
         _templateName = node.Value;

         node = root.Attributes.GetNamedItem("DevId");
         _devId = node.Value;

      }
   }
}
