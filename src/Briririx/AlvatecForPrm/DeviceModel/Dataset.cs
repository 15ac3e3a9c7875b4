/*
 * Creates the module's dataset around a new AlvatecForPrmOfflineDeviceModel at revision V1 and
 * exposes that model, typed, through Container. After initialization it hooks the persistence
 * manager's pre-load event for old data. That handler rewrites revision V0 XML in place:
 * Adm1SnapshotLocation is replaced by AlvatecLocation, DMA elements in the stored topology text
 * become ADM, and AlvatecTag moves into a new AlvatecDeviceInformation subtree.
 */
using System;

using PrireLin.Frameworks.DataObjects;

using PrireLin.Frameworks.BaseModules;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.DataTypes;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Alvatec.DeviceModel;
using PrireLin.Frameworks.DataObjects.Communication;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules;

namespace Briririx.AlvatecForPrm.DeviceModel
{
  /// <summary>
  /// Specialized dataset for the AlvatecForPrm module.
  /// </summary>
  public class Dataset : DataObjectContainerDatasetBase
  {
    /// <summary>
    /// V1 is 1, the same threshold the pre-load handler uses, so data stored with encoding version
    /// 0 is migrated.
    /// </summary>
    public Dataset()
      : base(new AlvatecForPrmOfflineDeviceModel(), (int)DatasetRevision.V1)
    {
    }

    public AlvatecForPrmOfflineDeviceModel Container
    {
      get { return DataObjectContainer as AlvatecForPrmOfflineDeviceModel; }
    }

    protected override void InitializationDone()
    {
      base.InitializationDone();
      // The handler is attached only after base initialization has completed.
      DatasetManager.PersistenceManager.PreOldPersistenceLoadEvent += PersistenceManager_PreOldPersistenceLoadEvent;

    }

    void PersistenceManager_PreOldPersistenceLoadEvent(System.Xml.XmlDocument doc, int encodingVersion)
    {

      // V0 is 0, so only a negative encoding version fails the contract here.
      if (encodingVersion < (int)DatasetRevision.V0)
      {
        DbC.Fail(this, "Unknown persistency encodingVersion: " + encodingVersion);
      }


      // Given the check above, only version 0 data reaches this branch; data at V1 or later is
      // left untouched.
      if (encodingVersion < (int)DatasetRevision.V1)
      {
        //remove Adm1SnapshotLocation, add AlvatecLocation

        var node = doc.SelectSingleNode("//DataObject[@Name='Adm1SnapshotLocation']");
        // The whole migration depends on Adm1SnapshotLocation being present. Without it, neither
        // the DMA renaming nor the tag move happens.
        if (node != null)
        {
          node.ParentNode.RemoveChild(node);

          var ipNode = doc.SelectSingleNode("//DataObject[@Name='IpAddress']");
          // The migration assumes an IpAddress node exists. A value of "localhost" maps to
          // AlvatecLocation 0, anything else maps to 1.
          bool isLocal = ipNode.InnerText.ToLower() == "localhost";

          System.Xml.XmlElement newNode = doc.CreateElement("DataObject");
          newNode.SetAttribute("Name", "AlvatecLocation");
          newNode.InnerText = isLocal ? "0" : "1";
          ipNode.ParentNode.AppendChild(newNode);
          System.Xml.XmlNode topoNode = doc.SelectSingleNode("//DataObject[@Name='XmlTopologyDocument']");
          // The topology is stored as text, so plain string replacement renames the elements. For
          // example, <DMA Address="1"> becomes <ADM Address="1">. Because the search string
          // includes the trailing space, it matches only opening tags that carry attributes.
          if (topoNode != null && topoNode.InnerText != null)
          {
            string newString = topoNode.InnerText;
            newString = newString.Replace("<DMA ", "<ADM ");
            newString = newString.Replace("</DMA>", "</ADM>");
            topoNode.InnerText = newString;
          }

          //add a subtree for AlvatecDeviceInformation
          var alvatecTagNode = doc.SelectSingleNode("//DataObject[@Name='AlvatecTag']");

          // The new subtree is appended directly under the document's root element.
          System.Xml.XmlElement newSubTree = doc.CreateElement("SubTree");
          newSubTree.SetAttribute("Name", "AlvatecDeviceInformation");
          doc.DocumentElement.AppendChild(newSubTree);

          // AlvatecTag is moved under the new AlvatecDeviceInformation subtree and renamed to TAG,
          // matching the "^.AlvatecDeviceInformation.TAG" dependency path.
          alvatecTagNode.ParentNode.RemoveChild(alvatecTagNode);
          newSubTree.AppendChild(alvatecTagNode);
          alvatecTagNode.Attributes["Name"].Value = "TAG";
        }
      }
    }


    enum DatasetRevision
    {
      V0, //default
      V1, //added TAG-subtree, removed Adm1SnapshotLocation; renamed DMA to ADM in Xml (Topology transmission)
    }
  }
}
