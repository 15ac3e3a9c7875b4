/*
 * Looks up the manufacturer, device name and description of fieldbus devices in an XML registry
 * loaded from an embedded resource. A single shared reader is created on the first GetInstance
 * call, which loads the document once. The one-id query splits the id into manufacturer and
 * device-type parts and hands them to the two-part query, which selects the matching device
 * element by XPath. getDevType returns one of the three results, and every lookup that fails
 * reports "Unknown".
 */
using System;
using System.Xml;

using BrinoLin.Infrastructure.Localization;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Services.CommonLibrary
{
  public class FFDeviceReader
  {
    private readonly ExtendedXmlDocument _doc;

    public enum enumFFDeviceInformation { Manfacturer, Type, Function };

    private static FFDeviceReader _instance;

    public static FFDeviceReader GetInstance()
    {
      if (_instance == null)
        _instance = new FFDeviceReader();

      return _instance;
    }

    private FFDeviceReader()
    {
      _doc = new ExtendedXmlDocument(ResourceManager.GetEmbeddedResourceFromAssembly("Briririx.Services.GeneratedFFData.regFFdevices.xml"));
    }

    public bool query(string devId, out string resultManufacturer, out string resultFunction, out string resultType)
    {
      // For example, "0012345678AB" gives ext = min(4, 6) = 4, so the manufacturer part is
      // "001234" and the type part is "5678"; the rest is ignored. Ids of six characters or fewer
      // report Unknown.
      if (devId.Length > 6)
      {
        int ext = Math.Min(4, devId.Length - 6);
        return query(devId.Substring(0, 6), devId.Substring(6, ext), out resultManufacturer, out resultFunction, out resultType);
      }
      resultManufacturer = "Unknown";
      resultType = "Unknown";
      resultFunction = "Unknown";
      return false;
    }

    public bool query(string manID, string devType, out string resultManufacturer, out string resultFunction, out string resultType)
    {
      manID = manID.ToUpper();
      devType = devType.ToUpper();

      // Values containing a double quote skip the lookup, because they are placed inside
      // double-quoted XPath literals.
      if (manID.IndexOf('"') < 0 && devType.IndexOf('"') < 0)
      {
        string xQuery = "default:Registered_FF_Devices/default:manufacturer/default:device[(default:manufac_id = \"" + manID + "\") and (default:dev_type = \"" + devType + "\")]";
        XmlNode node = _doc.SelectSingleNode(xQuery);

        if (node != null)
        {
          XmlNode resName = node.SelectSingleNode("default:name", _doc.NamespaceManager);
          resultType = resName.InnerText;

          XmlNode resFunction = node.SelectSingleNode("default:device_description", _doc.NamespaceManager);
          resultFunction = resFunction.InnerText;

          // The manufacturer name is the name attribute of the device's parent manufacturer
          // element.
          XmlNode resMan = node.ParentNode.SelectSingleNode("@name", _doc.NamespaceManager);
          resultManufacturer = resMan.InnerText;

          return true;
        }
      }

      resultManufacturer = "Unknown";
      resultType = "Unknown";
      resultFunction = "Unknown";
      return false;
    }

    /// <summary>
    /// A null id throws in Trim and is caught, returning Unknown; a failed lookup also returns
    /// Unknown through the out values.
    /// </summary>
    public string getDevType(string id, enumFFDeviceInformation deviceInformation)
    {
      try
      {
        String manufacturer, function, deviceType;
        string value = String.Empty;

        this.query(id.Trim(), out manufacturer, out function, out deviceType);

        switch (deviceInformation)
        {
          case enumFFDeviceInformation.Function:
            value = function;
            break;
          case enumFFDeviceInformation.Manfacturer:
            value = manufacturer;
            break;
          case enumFFDeviceInformation.Type:
            value = deviceType;
            break;
        }

        return value;
      }
      catch
      {
      }
      return getUnknownType();
    }

    public static string getUnknownType()
    {
      return "Unknown";
    }
  }
}
