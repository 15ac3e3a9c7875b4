/*
 * Turns the XML topology document into the topology tree when the framework calls Calculate.
 * PerformDbCChecks requires exactly one XmlDocumentDataObject argument and an
 * AlvatecTopologyObject target. Calculate clears the ports of the existing tree value and then
 * walks the Port, ADM, Segment and DeviceTag elements. It skips every element whose Active
 * attribute reads false, keeps an ADM only if it has an active segment, and keeps a port only if
 * it has a kept ADM. PrmId2Guid gives each ADM its GUID, and PrmIdChangedSubscriber uses the same
 * method, so both derive matching GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;

using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;
using System.Xml;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes.ALVATECTopology;
using AlleLix;

namespace Briririx.AlvatecForPrm.DeviceModel.DataObjects.RulesAndDependencies
{
  /// <summary>
  /// Rebuilds the AlvatecTopologyObject tree from the XML topology document each time the document
  /// changes.
  /// </summary>
  public class XmlTopologyDocumentMirroringRule : ArgumentListeningDependencyBase
  {
    #region IDependency Members

    public override void PerformDbCChecks()
    {
      DbC.Require(this, Arguments.Length == 1, "XmlTopologyDocumentMirroringRule requires exactly one argument - the source object");
      DbC.Require(this, Arguments[0] is XmlDocumentDataObject, "Source data object must be of type XmlDocumentDataObject");
      DbC.Require(this, DataObject is AlvatecTopologyObject, "Target data object must be of type AlvatecTopologyObject");
    }

    public override void Calculate(object sender)
    {
      XmlDocumentDataObject xmlTopologyDocumentObject = Arguments[0] as XmlDocumentDataObject;
      AlvatecTopologyObject targetObject = DataObject as AlvatecTopologyObject;
      TEAlvatec alvatec = targetObject.Value;
      // ConfigType is forced to Prm on every rebuild, whatever the tree held before.
      alvatec.ConfigType = ConfigType.Prm;
      XmlDocument doc = xmlTopologyDocumentObject.Value;

      // The existing tree value is reused, so clearing it first stops ports from an earlier
      // document from surviving the rebuild.
      alvatec.RemoveAllPorts();

      foreach (XmlNode node in doc.SelectNodes("/Topology/ALVATEC/Port"))
      {
        XmlAttribute attrib;

        attrib = node.Attributes["Active"];
        // A missing Active attribute counts as active. The value is lower-cased first, so "False"
        // or "FALSE" skip the port just as "false" does.
        if ((attrib != null) && (!XmlConvert.ToBoolean(attrib.Value.ToLower())))
          continue;

        XmlNode admNode;
        // Each processed port element must carry Address and Tag attributes, because their values
        // are read without a null check.
        string address = node.Attributes["Address"].Value;
        string tag = node.Attributes["Tag"].Value;
        TEPort port = new TEPort(new PortAddress(address), tag);

        foreach (XmlNode copyOfNode in node.SelectNodes("ADM"))
        {
          admNode = copyOfNode;
          attrib = admNode.Attributes["Active"];
          if ((attrib != null) && (!XmlConvert.ToBoolean(attrib.Value.ToLower())))
            continue;

          byte admAddress = byte.Parse(admNode.Attributes["Address"].Value);
          string admTag = admNode.Attributes["Tag"].Value;
          uint admPrmId = uint.Parse(admNode.Attributes["PrmId"].Value);

          // Placeholder segments numbered 1 to 4 fill every slot, so each ADM added here carries
          // exactly four segments. Active Segment elements replace the placeholders by address.
          TESegment[] admSegments = new TESegment[] {
            new TESegment(1),
            new TESegment(2),
            new TESegment(3),
            new TESegment(4)
          };

          // This is set only by an active Segment element. An ADM whose segments are all inactive
          // or absent is not added to the port.
          bool admHasSegments = false;

          foreach (XmlNode copysegNode in admNode.SelectNodes("Segment"))
          {
            XmlNode segNode = copysegNode;
            attrib = segNode.Attributes["Active"];
            if ((attrib != null) && (!XmlConvert.ToBoolean(attrib.Value.ToLower())))
              continue;

            admHasSegments = true;
            byte segAddress = byte.Parse(segNode.Attributes["Address"].Value);
            string segTag = segNode.Attributes["Tag"].Value;
            TESegment segment = new TESegment(segAddress, segTag);

            #region nodes
            List<TENode> nodes = new List<TENode>();

            foreach (XmlNode devNode in segNode.SelectNodes("DeviceTag"))
            {
              byte devAddress = byte.Parse(devNode.Attributes["Address"].Value);
              string devTag = devNode.Attributes["Tag"].Value;
              string devFFDeviceInfo = string.Empty;
              DeviceStatusFlags devDeviceStatus = DeviceStatusFlags.None;
              if (devNode.Attributes["FFDeviceInfo"] != null)
                devFFDeviceInfo = devNode.Attributes["FFDeviceInfo"].Value;
              if (devNode.Attributes["DeviceStatus"] != null)
                devDeviceStatus = (DeviceStatusFlags)XmlConvert.ToUInt32(devNode.Attributes["DeviceStatus"].Value);

              nodes.Add(new TENode(devAddress, devTag, devFFDeviceInfo, devDeviceStatus));
            }
            // Nodes is assigned only when the segment has at least one DeviceTag; otherwise the
            // segment keeps the value its constructor gave it.
            if (nodes.Count > 0)
              segment.Nodes = nodes.ToArray();
            #endregion

            // Segment addresses 1 to 4 map to slots 0 to 3. For example, Address 3 replaces the
            // placeholder TESegment(3) at index 2.
            admSegments[segAddress - 1] = segment;
          }

          if (admHasSegments)
          {
            // For example, an ADM with PrmId 1042 gets the GUID built from
            // "00000000-0000-0000-0001-000000000042".
            TEAdm adm = new TEAdm(new Guid(PrmId2Guid(admPrmId)), admAddress, admTag, admSegments);
            port.AddAdm(adm);
          }
        }
        // A port with no kept ADM is left out of the tree.
        if (port.ADMs.Length > 0)
          alvatec.AddPort(port);
      }

      // The rebuilt value is written back, and the target takes the session-modified flag of the
      // source document.
      targetObject.Value = alvatec;
      targetObject.IsSessionModified = xmlTopologyDocumentObject.IsSessionModified;
    }
    #endregion


    public static string PrmId2Guid(uint prmId)
    {
      // Only the last three decimal digits are used, padded to twelve. For example, 1042 gives
      // "00000000-0000-0000-0001-000000000042", and 2042 gives the same string.
      return string.Format("00000000-0000-0000-0001-{0:d12}", prmId % 1000);
    }
  }
}
