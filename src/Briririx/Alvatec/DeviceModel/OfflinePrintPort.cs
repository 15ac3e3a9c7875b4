/*
 * This offline port for the ALVATEC device model hands out an ALVATEC communication client, feeds
 * the offline session with the model's topology tree and the communication service, and builds a
 * printable parameter tree. The constructor creates the session object and passes it to the base
 * class. The print tree has a top node with three children: General, Communication Info and
 * Snapshots. Each child is filled by its own print visitor with data objects taken from the
 * dataset.
 */
using System;
using System.Collections;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Services.AbstractService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using PrireLin.Services.Application.DataAccess.PrintService;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Application.DataAccess;

namespace Briririx.Alvatec.DeviceModel
{
    [RequiredService("AlvatecCommService", typeof(IAlvatecCommServer))]
    [ProvidedService(typeof(IPrintServer), typeof(IPrintClient))]
    public partial class OfflinePrintPort : OfflinePrintPortBase
    {
        public OfflinePrintPort()
            : base(new AlvatecOfflineSession())
        {
        }

        /// <summary>
        /// Null if the container is not an AlvatecOfflineDeviceModel.
        /// </summary>
        public AlvatecOfflineDeviceModel Dataset
        {
            get
            {
                return ModuleDataset.DataObjectContainer as AlvatecOfflineDeviceModel;
            }
        }

        /// <summary>
        /// Only the exact pair of port name "AlvatecCommService" and IAlvatecCommServer gets a new
        /// communication client; any other request is passed to the base class.
        /// </summary>
        protected override IAbstractClient InternalGetServiceClient(string ClientPortName, System.Type RequestedService)
        {
            if (ClientPortName == "AlvatecCommService" && RequestedService == typeof(IAlvatecCommServer))
                return new AlvatecCommClient();

            return base.InternalGetServiceClient(ClientPortName, RequestedService);
        }

        /// <summary>
        /// The base data goes in first, then the topology tree and the resolved communication
        /// service under fixed keys. Those keys must not already be present, since IDictionary.Add
        /// throws on a duplicate key. Dataset must be non-null here, or Dataset.Topology throws.
        /// </summary>
        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            base.GetSessionInitData(requiredServices, initData);
            initData.Add("DeviceModelTopology", Dataset.Topology.Tree);
            initData.Add("AlvatecCommService", requiredServices.GetService("AlvatecCommService", typeof(IAlvatecCommServer)));
        }

        public override PrintTreenode GetPrintData()
        {
            // This is the same lookup as Dataset, and ds is used below without a null check, so
            // the container must be an AlvatecOfflineDeviceModel.
            AlvatecOfflineDeviceModel ds = (ModuleDataset.DataObjectContainer as AlvatecOfflineDeviceModel);

            PrintTreenode top = new PrintTreenode(
                ResourceManager.GetString("Alvatec.Strings", "Print_TopNode", "6842467a-a04c-4782-a58d-01893c2a3d57", "Parameters", "Print node title", new object[0]), false);

            PrintTreenode general =
                new PrintTreenode(
                    ResourceManager.GetString("Alvatec.Strings", "Print_GeneralNode", "b5d28441-5c2d-4de3-9bde-4cfd965a7733", "General", "Print node title", new object[0]), false);
            top.Subnodes.Add(general);

            // Each section gets its own visitor bound to that section's node, so data objects land
            // under the node the visitor was created with.
            OfflinePrintPortBase.PrintVisitor PrintInto = new OfflinePrintPortBase.PrintVisitor(general, ResourceManager);
            PrintInto.AddDataObjectToTreenode(ds.AlvatecDeviceInformation.TAG);

            PrintTreenode comminfo = new PrintTreenode(
                ResourceManager.GetString("Alvatec.Strings", "Print_CommInfoNode", "b924dbf8-f106-4868-a7e6-98725fd0826b", "Communication Info", "Print node title", new object[0]), false);
            top.Subnodes.Add(comminfo);

            // Reassigning PrintInto switches output to the communication node, and the six
            // settings appear in the order they are added.
            PrintInto = new OfflinePrintPortBase.PrintVisitor(comminfo, ResourceManager);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.AlvatecLocation);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.IpAddress);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.IpPort);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.ProxyAddress);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.ProxyPort);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.ProxyType);

            PrintTreenode snapshots =
                new PrintTreenode(
                    ResourceManager.GetString("Alvatec.Strings", "Print_SnapshotNode", "771de131-e68e-4613-9204-0e046650a713", "Snapshots", "Print node title", new object[0]), false);
            top.Subnodes.Add(snapshots);

            // A third visitor fills the Snapshots node with the location choice and the location
            // file.
            PrintInto = new OfflinePrintPortBase.PrintVisitor(snapshots, ResourceManager);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.SnapshotLocation);
            PrintInto.AddDataObjectToTreenode(ds.CommSettings.SnapshotLocationFile);

            return top;
        }
    }
}
