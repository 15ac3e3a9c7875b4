/*
 * Shows ManagementGui in a form with a subscription server that records each subscription, and
 * finds the download wizard's Start button. The test confirms every subscription of the download
 * command and then publishes the command's flags, first not writable and then writable. It expects
 * the Start button to be enabled and the wizard's action area message to be null only when the
 * command is writable. No data access server is given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Management;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.Fdh1Gui
{
    public class ManagementGuiTests
    {
        /// <summary>The GUI port's subscription server as the GUI manager calls it: keeps the subscribed paths.</summary>
        private class SubscriptionServer : IExtendedBaseSubscriptionServer
        {
            public readonly List<KeyValuePair<int, DataReference[]>> Subscribed = new List<KeyValuePair<int, DataReference[]>>();

            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
        }

        /// <summary>The flags of the download command as the device model publishes them.</summary>
        private sealed class Flags : IBasicDataObjectFlagsValue
        {
            private readonly bool _writable;
            public Flags(bool writable) { _writable = writable; }
            public bool IsDAWritable { get { return _writable; } }
            public bool IsNotApplicable { get { return false; } }
            public bool IsApplicable { get { return true; } }
            public bool TestBinaryAnd(IBasicDataObjectFlagsValue other) { return true; }
            /// <summary>
            /// The instance is returned as its own clone because it never changes.
            /// </summary>
            public IBasicDataObjectFlagsValue Clone() { return this; }
        }

        [Fact]
        public void TheDownloadCannotBeStartedWhileTheFdh1IsFieldbusPoweredAndTheActionAreaTellsWhy()
        {
            using (Form form = new Form())
            using (ManagementGui gui = new ManagementGui())
            {
                gui.Dock = DockStyle.Fill;
                form.Controls.Add(gui);
                SubscriptionServer server = new SubscriptionServer();
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1Gui.Management", "1");
                gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1Gui.Management", "1"), server, null);
                form.Show();
                // The wizard is a private field, so it is read by reflection.
                Wizard wizard = (Wizard)typeof(ManagementGui).GetField("wizardDownload", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
                Button start = wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == "Start");

                // every subscription of the download command hears its flags (the wizard's start button, the GUI's own observer)
                Dictionary<int, int> commands = new Dictionary<int, int>();
                foreach (KeyValuePair<int, DataReference[]> request in server.Subscribed)
                {
                    // Null when the request does not hold the command; throws if it holds the
                    // command twice.
                    DataReference command = request.Value.SingleOrDefault(r => r.DataObjectReference.ToString() == "SegmentManagement.DownloadConfiguredSegments");
                    if (command != null)
                    {
                        // The key is the next id. For the first matching request the key is 1, and
                        // the SubscribeResponse below confirms it with commands.Count, which is
                        // then also 1.
                        commands[commands.Count + 1] = command.ClientReference;
                        gui.GuiManager.SubscribeResponse(request.Key, null, new[] { command.ClientReference }, commands.Count);
                    }
                }
                // Not writable comes first, then writable, so each check sees the state change.
                foreach (bool writable in new[] { false, true })
                {
                    foreach (KeyValuePair<int, int> command in commands)
                    {
                        // The state is Inactive in both rounds, so only the flags differ between
                        // them.
                        gui.GuiManager.PublishNotification(new[] { new PublishNotificationData(command.Key, new[] {
                            new SubscriptionData(new Flags(writable), command.Value, new CommandValue(ECommandState.Inactive), true, true, "DownloadConfiguredSegments") }) });
                    }
                    Assert.Equal(writable, start.Enabled);
                    // The action area holds a message exactly while the download is not writable.
                    Assert.Equal(writable, wizard.ActionAreaMessage == null);
                }
            }
        }
    }
}
