/*
 * Imports a device topology from a project solution file and turns it into two XML trees. The
 * first is a selection tree in which the user checks segments; the second is ADM, segment and
 * device nodes appended under a DGW node. ReadFrameFile must succeed first, since both other
 * public methods iterate the stored FIM array. CreateDeviceSelectionVTXml stamps each FIM, link
 * and device with a running id in Tag. CreateDgwTopologyVTXml uses those ids to read back the
 * user's checks before building nodes, and selection state lives on the parsed objects between the
 * calls.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
  using System;
  using System.Collections.Specialized;
  using System.Globalization;
  using System.Xml;
  using BrinoLin.Infrastructure;
  using BrinoLin.Infrastructure.Logging;

  /// <summary>
  /// Honeywell specific import module for Generic Gateway (<see cref="IFrameDataImporter"/>).
  /// </summary>
  public class HoneywellImporter : IFrameDataImporter
  {
    public const string DefaultFileExtension = ".sl";

    private string _filename;

    /// <summary>
    /// Holds the top-level modules from the last read; it is set to null after a failed read.
    /// </summary>
    private FIMbase[] _fims;

    /// <summary>
    /// Failures are returned, not thrown, and null means success. A missing adjacent config file is
    /// wrapped in an exception naming that file, and any other exception is returned as is.
    /// </summary>
    public Exception ReadFrameFile(string filename)
    {
      _filename = filename;
      Exception ex = null;
      var pfp = new ProjectFileParser();
      try
      {
        _fims = pfp.ReadDevicesFromSolutionFile(_filename);
      }
      catch (ProjectFileParser.AdjacentFileNotFoundException adjExc)
      {
        ex = new Exception("Failed to load file '" + adjExc.Filename + "'!", adjExc);
        _fims = null;
      }
      catch (Exception exc)
      {
        ex = exc;
        _fims = null;
      }
      return ex;
    }

    public XmlDocument CreateDeviceSelectionVTXml(StringCollection cachedFrameTopologySegmentIDs)
    {
      XmlDocument xml = new XmlDocument();
      XmlElement xmlVirtualTree = xml.CreateElement("VirtualTreeview");
      xml.AppendChild(xmlVirtualTree);
      // Ids come from one depth-first sequence across all levels. A FIM with two links of one
      // device each gets 1, then link 2, device 3, link 4, device 5. These ids are the only link
      // from the XML back to the objects.
      int id = 0;
      foreach (FIMbase fim in _fims)
      {
        ++id;
        // The FIM starts unselected and becomes selected if any of its links was cached as
        // selected. For this reason its checked attribute is written only after the link loop.
        fim.Selected = false;
        fim.Tag = id;
        XmlElement xmlFim = xml.CreateElement("Node");
        xmlFim.SetAttribute("name", "fim");
        xmlFim.SetAttribute("text", fim.BlockName);
        xmlFim.SetAttribute("canBeChecked", Boolean.TrueString);
        xmlFim.SetAttribute("collapsed", (!fim.Selected).ToString(CultureInfo.InvariantCulture));
        xmlFim.SetAttribute("id", id.ToString(CultureInfo.InvariantCulture));
        xmlVirtualTree.AppendChild(xmlFim);
        foreach (FFLink ffl in fim.FFLinks)
        {
          ++id;
          ffl.Tag = id;
          // Links are preselected by the key "FIMname:linkname", the same form CreateAdmStructure
          // writes as confSegId.
          bool fflSelected = cachedFrameTopologySegmentIDs.Contains(fim.BlockName + ":" + ffl.BlockName);
          ffl.Selected = fflSelected;
          fim.Selected |= fflSelected;
          XmlElement xmlFfl = xml.CreateElement("Node");
          xmlFfl.SetAttribute("name", "fflink");
          xmlFfl.SetAttribute("text", ffl.BlockName);
          xmlFfl.SetAttribute("canBeChecked", Boolean.TrueString);
          xmlFfl.SetAttribute("checked", ffl.Selected.ToString(CultureInfo.InvariantCulture));
          xmlFfl.SetAttribute("id", id.ToString(CultureInfo.InvariantCulture));
          xmlFfl.SetAttribute("collapsed", Boolean.TrueString);
          if (!string.IsNullOrEmpty(ffl.ClassName)) xmlFfl.SetAttribute("text", ffl.BlockName + " [" + ffl.ClassName + "]");
          xmlFim.AppendChild(xmlFfl);

          foreach (FieldbusDevice fbd in ffl.FieldbusDevices)
          {
            ++id;
            // Devices are marked selected, shown disabled and given no checked attribute.
            // CreateAdmStructure adds every device of a selected link without looking at the
            // device's own selection.
            fbd.Selected = true;
            fbd.Tag = id;
            XmlElement xmlFbd = xml.CreateElement("Node");
            xmlFbd.SetAttribute("name", "device");
            xmlFbd.SetAttribute("text", fbd.BlockName);
            xmlFbd.SetAttribute("enabled", Boolean.FalseString);
            xmlFbd.SetAttribute("id", id.ToString(CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(fbd.ClassName)) xmlFbd.SetAttribute("text", fbd.BlockName + " [" + fbd.ClassName + "]");
            xmlFfl.AppendChild(xmlFbd);
          }
        }
        xmlFim.SetAttribute("checked", fim.Selected.ToString(CultureInfo.InvariantCulture));
      }

      return xml;
    }

    public void CreateDgwTopologyVTXml(XmlDocument deviceSelectionVTXml, XmlDocument dgwTopologyXml)
    {
      AssignDeviceSelectionXmlToData(deviceSelectionVTXml);
      XmlElement dgwroot = dgwTopologyXml.SelectSingleNode("//Node[@text='DGW']") as XmlElement;
      // ADM addresses start at 1 and count only selected FIMs, so selecting the first and third
      // FIM gives addresses 1 and 2.
      int admAddress = 1;
      foreach (FIMbase fim in _fims)
      {
        if (fim.Selected)
        {
          CreateAdmStructure(fim, dgwroot, ref admAddress);
          ++admAddress;
        }
      }
    }

    private void AssignDeviceSelectionXmlToData(XmlDocument xmlProject)
    {
      foreach (FIMbase fim in _fims)
      {
        // Each object is located by its kind and the id stored in Tag. A missing node, or a
        // checked value other than exactly "True", leaves the object unselected.
        XmlNode node = xmlProject.SelectSingleNode("//Node[@name='fim' and @id='" + fim.Tag + "']");
        fim.Selected = (node != null && node.Attributes["checked"] != null && node.Attributes["checked"].Value == bool.TrueString);
        foreach (var ffl in fim.FFLinks)
        {
          node = xmlProject.SelectSingleNode("//Node[@name='fflink' and @id='" + ffl.Tag + "']");
          ffl.Selected = (node != null && node.Attributes["checked"] != null && node.Attributes["checked"].Value == bool.TrueString);
          foreach (var dev in ffl.FieldbusDevices)
          {
            node = xmlProject.SelectSingleNode("//Node[@name='device' and @id='" + dev.Tag + "']");
            dev.Selected = (node != null && node.Attributes["checked"] != null && node.Attributes["checked"].Value == bool.TrueString);
          }
        }
      }
    }

    private void CreateAdmStructure(FIMbase fim, XmlElement dgwNode, ref int admAddress)
    {
      XmlElement admNode = dgwNode.OwnerDocument.CreateElement("Node");
      admNode.SetAttribute("template", "adm");
      admNode.SetAttribute("address", admAddress.ToString(CultureInfo.InvariantCulture));
      admNode.SetAttribute("tag_", fim.BlockName + "_ADM");
      dgwNode.AppendChild(admNode);

      // Segment addresses restart at 1 for each ADM and count only selected links, so unselected
      // links leave no gaps.
      int segmentAddress = 1;
      foreach (FFLink ffl in fim.FFLinks)
      {
        if (ffl.Selected)
        {
          XmlElement segNode = dgwNode.OwnerDocument.CreateElement("Node");
          segNode.SetAttribute("template", "segment");
          segNode.SetAttribute("address", segmentAddress.ToString(CultureInfo.InvariantCulture));
          segNode.SetAttribute("tag_", ffl.BlockName + "_ADM");
          segNode.SetAttribute("description", ffl.DevicePath);
          // confSegId repeats the "FIM:link" key that CreateDeviceSelectionVTXml looks up among
          // the cached segment ids.
          segNode.SetAttribute("confSegId", fim.BlockName + ":" + ffl.BlockName);
          admNode.AppendChild(segNode);

          foreach (FieldbusDevice fbd in ffl.FieldbusDevices)
          {
            XmlElement devNode = dgwNode.OwnerDocument.CreateElement("Node");
            devNode.SetAttribute("template", "device");
            // Each device keeps the address string from the parsed data and carries its class name
            // as the description.
            devNode.SetAttribute("address", fbd.ADDR);
            devNode.SetAttribute("tag_", fbd.BlockName);
            devNode.SetAttribute("description", fbd.ClassName);
            segNode.AppendChild(devNode);
          }
          ++segmentAddress;
        }
      }
    }
  }
}
