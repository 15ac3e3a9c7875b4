using System;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.Services.Snapshot.Converter;
using PrireLin.DataTypes;
using PrireLin;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Persistence
{
    /// <summary>
    /// Performs ADM persistence converting.
    /// USE THIS CLASS WITH CAUTION, DO KEEP IN MIND THAT THIS CLASS
    /// NEEDS TO BE MINTAINED! (A CHANGE IN OTHER PARTS OF THE ADM e.g. DEVICE MODEL WILL ALMOST ALWAYS NEED TO UPDATE THIS INCLASS CONVERTER)
    /// </summary>
    public class Adm2PersistenceConverter
    {
        /// <summary>
        /// Offline model that receives the converted snapshot data; the converter itself only
        /// changes the XML document.
        /// </summary>
        private readonly SystemOfflineDeviceModelBase _deviceModel;
        private readonly IResourceManager _resourceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceModel">Offline Device Model instance to fill with converted information.</param>
        /// <param name="resourceManager">Resource manager instance to use for reading object names and text data.</param>
        public Adm2PersistenceConverter(SystemOfflineDeviceModelBase deviceModel, IResourceManager resourceManager)
        {
            _deviceModel = deviceModel;
            _resourceManager = resourceManager;
        }


        /// <summary>
        /// Performs the conversion of ADM persistence.
        /// </summary>
        /// <param name="doc">The document to convert.</param>
        /// <param name="encodingVersion">Version of the persistence encoding format.</param>
        public void Convert(XmlDocument doc, int encodingVersion)
        {
            DataObjectContainerBase container = _deviceModel;
            // Decorating stays on for the whole conversion. An exception on the way leaves it set,
            // because no finally block resets it.
            container.Treenode.Decorating = true;
            switch (encodingVersion)
            {
                // Only encoding version 0 is converted; any other version is logged and the
                // document is left untouched.
                case 0:
                    ConvertV0Persistency(doc);
                    break;
                default:
                    Log.Warn(this, "Unknown encoding version:" + encodingVersion);
                    break;
            }
            container.Treenode.Decorating = false;
        }

        /// <summary>
        /// Converts the persistency of encoding version 0
        /// </summary>
        /// <param name="doc">The document to convert.</param>
        private void ConvertV0Persistency(XmlDocument doc)
        {
            // remove baseline mode:
            XmlNodeList baselineMode = doc.SelectNodes("//DataObject[@Name='BaselineMode']");
            for (int i = baselineMode.Count - 1; i >= 0; i--)
                baselineMode[i].ParentNode.RemoveChild(baselineMode[i]);

            // Topology must be moved before the snapshot node is removed; both steps depend on the
            // original V0 layout.
            GetV0TopologyPersistence(doc);

            //get the snapshot persistence
            XmlNode snapshotStore =
                doc.SelectSingleNode(
                    "/CoDIAPersistence/SubTree[@Name='SnapshotStore']/SubTree[@Name='PersistentStorage']/DataObject[@Name='SnapshotReportsPersistent']");
            // A V0 document without the snapshot store node fails the contract check and the
            // conversion stops here.
            DbC.Require(this, snapshotStore != null, "SnapshotReportsPersistent node not found");

            XmlDocumentValue deserializedValue = XmlDocumentValue.DefaultInstance.Deserialize(snapshotStore as XmlElement) as XmlDocumentValue;
        	string snapshotString = deserializedValue.Value.OuterXml;
            // An empty snapshot string skips filling the storage, but the node is still removed.
            if (snapshotString != null && snapshotString != String.Empty) {
                Briririx.DataTypes.SnapshotItemsList snapshotItemsList = Briririx.Services.Snapshot.Converter.SnapshotConverter.CreateSnapshotItems(snapshotString);
                SnapshotConversionHelper.InitializeSnapshotSegmentStorage(snapshotItemsList, _deviceModel.SnapshotStore.PersistentStorage.Segment, _resourceManager);
            }
            //remove it
            snapshotStore.ParentNode.RemoveChild(snapshotStore);
        }

        /// <summary>
        /// Gets the topology from older persistence documents (V0) and moves the nodes to the new place
        /// </summary>
        /// <param name="doc">Document to convert</param>
        private void GetV0TopologyPersistence(XmlDocument doc)
        {
            // Expects one Segment[i] subtree for every segment in the model; a missing Topology or
            // RAW_DATA node fails the assertion.
            for (int i = 0; i < _deviceModel.Segment_.Length; i++)
            {
                //get topology node
                string topologyNodeXPath = String.Format("/CoDIAPersistence/SubTree[@Name='Segment[{0}]']/SubTree[@Name='Topology']", i);
                XmlNode topologyNode = doc.SelectSingleNode(topologyNodeXPath);
                DbC.Assert(this, topologyNode != null, "Segment's Topology node not found");

                string rawDataNodeXPath = String.Format("/CoDIAPersistence/SubTree[@Name='Segment[{0}]']/SubTree[@Name='General']/SubTree[@Name='RAW_DATA']", i);
                XmlNode rawDataNode = doc.SelectSingleNode(rawDataNodeXPath);
                DbC.Assert(this, rawDataNode != null, "Segment's RAW_DATA node not found");

                // Each listed data object moves from Topology into RAW_DATA; a missing one is only
                // logged.
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='IgnoreTopologySettings']", rawDataNode);
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='PowerSupply']", rawDataNode);
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='TrunkCable']", rawDataNode);
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='TrunkResistance']", rawDataNode);
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='TrunkLength']", rawDataNode);
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='FiBaType']", rawDataNode);
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='FiBaCount']", rawDataNode);
                MoveXmlNode(doc, topologyNodeXPath + "/DataObject[@Name='MeasurePosition']", rawDataNode);
                // The Topology subtree is dropped after the move, together with any children that
                // were not moved.
                topologyNode.ParentNode.RemoveChild(topologyNode);

            }
        }

        /// <summary>
        /// Helper method to move a node to another one.
        /// </summary>
        /// <param name="doc">The document from which the node should get moved. This is also the 
        /// document from which the node will get imported</param>
        /// <param name="xPathSource">Path to the node in the source, to move in the target.</param>
        /// <param name="targetParentNode">The target parent node, where the node(s) to move should be moved.</param>
        private void MoveXmlNode(XmlDocument doc, string xPathSource, XmlNode targetParentNode)
        {
            DbC.RequireParameterNotNull(this, doc, xPathSource, targetParentNode);

            // Only the first match is moved.
            XmlNode nodeToMove = doc.SelectSingleNode(xPathSource);
            if (nodeToMove != null)
            {
                // Detaching first keeps the node within the same document, so it does not need to
                // be imported.
                nodeToMove.ParentNode.RemoveChild(nodeToMove);
                targetParentNode.AppendChild(nodeToMove);
            }
            else
                Log.Error(this, "Node not found: " + xPathSource);
        }
    }
}
