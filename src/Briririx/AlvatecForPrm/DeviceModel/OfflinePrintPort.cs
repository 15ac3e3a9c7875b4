/*
 * Builds the print tree for the offline dataset and connects the ALVATEC communication client to
 * this port's session. The constructor gives the base an AlvatecForPrmOfflineSession.
 * InternalGetServiceClient creates an AlvatecCommClient for the "AlvatecCommService" port, and
 * GetSessionInitData passes the resolved server to the session under that same key. GetPrintData
 * casts the dataset container and fills three child nodes under one top node, each through its own
 * PrintVisitor.
 */
using System;
using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.DataAccess.PrintService;
using PrireLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace Briririx.AlvatecForPrm.DeviceModel
{
    /// <summary>
    /// The print of the offline GUI (the function manager's OfflinePrint): the DTM's tag, the
    /// ALVATEC communication settings and the snapshot location of the dataset, as the ALVATEC
    /// DTM prints them; its session is the offline GUI's kind, on the ALVATEC comm service.
    /// </summary>
    [RequiredService("AlvatecCommService", typeof(IAlvatecCommServer))]
    [ProvidedService(typeof(IPrintServer), typeof(IPrintClient))]
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    public class OfflinePrintPort : OfflinePrintPortBase
    {
        public OfflinePrintPort()
            : base(new AlvatecForPrmOfflineSession())
        {
        }

        protected override IAbstractClient InternalGetServiceClient(string ClientPortName, Type RequestedService)
        {
            // Both the port name and the interface must match. Any other pair goes to the base
            // lookup.
            if (ClientPortName == "AlvatecCommService" && RequestedService == typeof(IAlvatecCommServer))
                return new AlvatecCommClient();
            return base.InternalGetServiceClient(ClientPortName, RequestedService);
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            // The base entries are added first, and this entry is added after them.
            base.GetSessionInitData(requiredServices, initData);
            // The key matches the RequiredService attribute's port name. IDictionary.Add throws if
            // an entry with this key already exists.
            initData.Add("AlvatecCommService", requiredServices.GetService("AlvatecCommService", typeof(IAlvatecCommServer)));
        }

        public override PrintTreenode GetPrintData()
        {
            // A direct cast, so a container of another type throws InvalidCastException instead of
            // giving null.
            AlvatecForPrmOfflineDeviceModel ds = (AlvatecForPrmOfflineDeviceModel)ModuleDataset.DataObjectContainer;

            PrintTreenode top = new PrintTreenode(
                ResourceManager.GetString("Alvatec.Strings", "Print_TopNode", "6842467a-a04c-4782-a58d-01893c2a3d57", "Parameters", "Print node title", new object[0]), false);

            PrintTreenode general = new PrintTreenode(
                ResourceManager.GetString("Alvatec.Strings", "Print_GeneralNode", "b5d28441-5c2d-4de3-9bde-4cfd965a7733", "General", "Print node title", new object[0]), false);
            // Each child is attached before it is filled. The order of the Subnodes.Add calls is
            // the order of the sections in the printout.
            top.Subnodes.Add(general);
            new PrintVisitor(general, ResourceManager).AddDataObjectToTreenode(ds.AlvatecDeviceInformation.TAG);

            PrintTreenode comminfo = new PrintTreenode(
                ResourceManager.GetString("Alvatec.Strings", "Print_CommInfoNode", "b924dbf8-f106-4868-a7e6-98725fd0826b", "Communication Info", "Print node title", new object[0]), false);
            top.Subnodes.Add(comminfo);
            // A visitor adds objects only to the node it was built with, in call order, so the
            // order of the next six calls is the order in which they print.
            PrintVisitor printInto = new PrintVisitor(comminfo, ResourceManager);
            printInto.AddDataObjectToTreenode(ds.CommSettings.AlvatecLocation);
            printInto.AddDataObjectToTreenode(ds.CommSettings.IpAddress);
            printInto.AddDataObjectToTreenode(ds.CommSettings.IpPort);
            printInto.AddDataObjectToTreenode(ds.CommSettings.ProxyAddress);
            printInto.AddDataObjectToTreenode(ds.CommSettings.ProxyPort);
            printInto.AddDataObjectToTreenode(ds.CommSettings.ProxyType);

            PrintTreenode snapshots = new PrintTreenode(
                ResourceManager.GetString("Alvatec.Strings", "Print_SnapshotNode", "771de131-e68e-4613-9204-0e046650a713", "Snapshots", "Print node title", new object[0]), false);
            top.Subnodes.Add(snapshots);
            // A new visitor is needed to print into the snapshot node.
            printInto = new PrintVisitor(snapshots, ResourceManager);
            printInto.AddDataObjectToTreenode(ds.CommSettings.SnapshotLocation);
            printInto.AddDataObjectToTreenode(ds.CommSettings.SnapshotLocationFile);

            // Only the root is returned. The three sections hang from its Subnodes.
            return top;
        }
    }
}
