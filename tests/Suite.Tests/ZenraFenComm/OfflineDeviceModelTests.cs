/*
 * A fake host supplies a messaging service that ignores every request, and the device model is
 * configured with an OfflineGui port, an OfflinePrint port and a Messaging service bound to that
 * host. GuiClient stands in for the GUI on all three client interfaces and records responses and
 * published values as plain strings. One test writes the tag through the GUI port, commits it and
 * prints it; the other subscribes to the gateway list and polls until its flags report it
 * applicable. Tests in the "PfdcpUdp" collection run one after another, never in parallel with
 * DtmTests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Briririx.ZenraFenComm.DeviceModel.Structure;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using PrireLin.Services.Application.DataAccess.PrintService;
using Xunit;

namespace Suite.Tests.ZenraFenComm.DeviceModelHost
{
    /// <summary>
    /// The host's messaging (the device model's sessions need one); it shows nothing.
    /// </summary>
    public class StaticMainPort : MainPortBase
    {
        /// <summary>
        /// Both requests are ignored and never answered, so any message the device model raises
        /// gets no response.
        /// </summary>
        private sealed class Messaging : IMessagingServer
        {
            public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description)
            {
            }

            public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton)
            {
            }
        }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        /// <summary>
        /// The same messaging server is returned whatever type or client is asked for.
        /// </summary>
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            return new Messaging();
        }
    }
}

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The ZenraFenComm device model module (044) in its device application: the offline GUI's
    /// data access writes the tag into its session, the commit puts it into the dataset (which is
    /// then dirty), and the print port prints it.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class OfflineDeviceModelTests
    {
        /// <summary>
        /// The port aliases OfflineGui and OfflinePrint are the names the tests pass to GetService
        /// below.
        /// </summary>
        private const string Configuration =
            "<DeviceApplication>" +
            "  <Module instance='Host' name='Suite.Tests.ZenraFenComm.DeviceModelHost' />" +
            "  <Module instance='DeviceModel' name='Briririx.ZenraFenComm.DeviceModel'>" +
            "    <Port alias='OfflineGui' type='OfflineGuiPort' />" +
            "    <Port alias='OfflinePrint' type='OfflinePrintPort' />" +
            "    <Service alias='Messaging' type='BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer' module='Host' />" +
            "  </Module>" +
            "</DeviceApplication>";

        /// <summary>
        /// One object implements all three client interfaces, so the same instance can be handed to
        /// every GetService call.
        /// </summary>
        private sealed class GuiClient : IDataAccessClient, IExtendedBaseSubscriptionClient, IPrintClient
        {
            public readonly List<string> Published = new List<string>();
            public readonly List<string> Answers = new List<string>();
            /// <summary>
            /// Remains null until a print data response arrives.
            /// </summary>
            public PrintTreenode Printed;

            /// <summary>
            /// Each value becomes "name=value". Entries with flags also add "name applicable
            /// &lt;bool&gt;", which the scan test waits for.
            /// </summary>
            private void Publish(PublishNotificationData[] data)
            {
                foreach (PublishNotificationData notification in data)
                    foreach (SubscriptionData value in notification.Data)
                    {
                        Published.Add(value.Name + "=" + value.Value);
                        if (value.Flags != null)
                            Published.Add(value.Name + " applicable " + value.Flags.IsApplicable);
                    }
            }

            /// <summary>
            /// For example, "subscribe True 7 1" means success, client reference 7 and subscription
            /// id 1.
            /// </summary>
            public void SubscribeResponse(int requestId, CoDIAException result, int[] clientReferences, int subscriptionId)
            {
                Answers.Add("subscribe " + result.IsSuccess() + " " + string.Join(",", clientReferences) + " " + subscriptionId);
            }

            /// <summary>
            /// Polled and pushed values go into the same list, so the tests do not tell them apart.
            /// </summary>
            public void PublishResponse(int requestId, CoDIAException result, PublishNotificationData[] data)
            {
                Publish(data);
            }

            public void PublishNotification(PublishNotificationData[] data)
            {
                Publish(data);
            }

            public void UnsubscribeResponse(int requestId, CoDIAException result)
            {
            }

            public void ExecuteMultipleResponse(int requestId, CoDIAException result, SubscribeResponseContainer[] subscribeResponses, UnsubscribeResponseContainer[] unsubscribeResponses)
            {
            }

            public void SetAccessModeResponse(int requestId, CoDIAException result)
            {
            }

            public void ReadDataObjectsResponse(int requestId, CoDIAException result, ReadResponseData[] dataObjects)
            {
            }

            /// <summary>
            /// Records success and the client references written, for example "write True 7".
            /// </summary>
            public void WriteDataObjectsResponse(int requestId, CoDIAException result, int[] clientReferences)
            {
                Answers.Add("write " + result.IsSuccess() + " " + string.Join(",", clientReferences));
            }

            public void CommitResponse(int requestId, CoDIAException result)
            {
                Answers.Add("commit " + result.IsSuccess());
            }

            public void RollbackResponse(int requestId, CoDIAException result)
            {
            }

            public void FreezeResponse(int requestId, CoDIAException result)
            {
            }

            /// <summary>
            /// Only the root node is kept; the print test reads its first parameter.
            /// </summary>
            public void GetPrintDataResponse(int requestId, CoDIAException result, PrintTreenode rootNode)
            {
                Printed = rootNode;
            }
        }

        [Fact]
        public void TheOfflineGuiWritesTheTagIntoTheDatasetAndThePrintShowsIt()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml(Configuration);
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                ModuleAppWrapper deviceModule = application.GetModule("DeviceModel");
                DeviceModelStaticMainPortBase deviceModel = (DeviceModelStaticMainPortBase)deviceModule.MainPort;
                SystemOfflineDeviceModel dataset = (SystemOfflineDeviceModel)deviceModel.Dataset;

                GuiClient gui = new GuiClient();
                // Both services come from the same port alias and share this client.
                IExtendedBaseSubscriptionServer subscriptions = (IExtendedBaseSubscriptionServer)deviceModule.GetService("OfflineGui", typeof(IExtendedBaseSubscriptionServer), gui);
                IDataAccessServer dataAccess = (IDataAccessServer)deviceModule.GetService("OfflineGui", typeof(IDataAccessServer), gui);

                // Client reference 7 is the tag's handle in every later answer.
                subscriptions.SubscribeRequest(1, new[] { new DataReference(new DataObjectReferenceValue("Settings.Tag"), 7) });
                Assert.Equal("subscribe True 7 1", gui.Answers.Single());

                // This write reuses reference 7, so it lands on the subscribed tag.
                dataAccess.WriteDataObjectsRequest(2, new[] { new WriteRequestData(new DataObjectReferenceValue("Settings.Tag"), 7, new StringValue("GW-Hall-1")) });
                Assert.Equal("write True 7", gui.Answers.Last());
                // The written value is published to the subscriber before WriteDataObjectsRequest
                // returns.
                Assert.Contains("Settings.Tag=GW-Hall-1", gui.Published);
                // block mode: the dataset keeps its value until the commit
                Assert.NotEqual("GW-Hall-1", dataset.Settings.Tag.Value);
                Assert.False(deviceModel.ModuleDatasetManager.PersistenceManager.IsDirty);

                // The commit response is not checked; the dataset value and the dirty flag show
                // its effect.
                dataAccess.CommitRequest(3);
                Assert.Equal("GW-Hall-1", dataset.Settings.Tag.Value);
                Assert.True(deviceModel.ModuleDatasetManager.PersistenceManager.IsDirty);

                IPrintServer print = (IPrintServer)deviceModule.GetService("OfflinePrint", typeof(IPrintServer), gui);
                // The print port reads the dataset, so the committed tag must appear as the first
                // parameter.
                print.GetPrintDataRequest(4);
                PrintParameterDescription tag = (PrintParameterDescription)gui.Printed.Parameters[0];
                Assert.Equal("DTM Tag", tag.Label);
                Assert.Equal(new StringValue("GW-Hall-1"), tag.Value);

                Assert.True(application.Stop().IsSuccess());
            }
        }

        [Fact]
        public void TheGatewayListTurnsApplicableForTheGuiOnceTheFirstScanIsDone()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml(Configuration);
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                GuiClient gui = new GuiClient();
                IExtendedBaseSubscriptionServer subscriptions = (IExtendedBaseSubscriptionServer)application.GetModule("DeviceModel").GetService("OfflineGui", typeof(IExtendedBaseSubscriptionServer), gui);
                // Subscription 1 is then polled once with PublishRequest, which reports the list's
                // current flags.
                subscriptions.SubscribeRequest(1, new[] { new DataReference(new DataObjectReferenceValue("DgwScan.DgwList"), 7) });
                subscriptions.PublishRequest(2, 1);
                // the scan has not ended yet: the GUI keeps its "Performing initial scan..." row
                Assert.Contains("DgwScan.DgwList applicable False", gui.Published);
                // Polls up to 100 times, 100 ms apart (about 10 seconds), and stops as soon as a
                // notification has marked the list applicable.
                for (int i = 0; i < 100 && !gui.Published.Contains("DgwScan.DgwList applicable True"); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Contains("DgwScan.DgwList applicable True", gui.Published);
                // Stopping is checked only after the scan has finished.
                Assert.True(application.Stop().IsSuccess());
            }
        }
    }
}
