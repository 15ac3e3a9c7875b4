/*
 * Checks how the ADM diagnostics alarm history shows, filters and exports entries. `ShowHistory`
 * places the control in a shown form under a GUI host, registers the control's resource file for
 * its texts, and records the subscriptions the host makes. It then answers the history list
 * subscription and publishes three entries at a fixed time before running the test's checks. Tests
 * reach private fields and handlers through reflection, so renaming any of those members breaks
 * them at run time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Adm.Controls.AlarmLists;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.AdmControls
{
    public class AlarmHistoryTests
    {
        /// <summary>The GUI port's subscription server as the GUI manager calls it: keeps the subscribed paths.</summary>
        private class SubscriptionServer : IExtendedBaseSubscriptionServer
        {
            /// <summary>
            /// Each subscribe request's id and references, in the order they were made, so the
            /// history list's request can be found and answered.
            /// </summary>
            public readonly List<KeyValuePair<int, DataReference[]>> Subscribed = new List<KeyValuePair<int, DataReference[]>>();

            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
        }

        /// <summary>The ADM diagnostics GUI's alarm history (021) on the session's history list, as a GUI module holds it.</summary>
        private static void ShowHistory(Action<AlarmHistory> check)
        {
            // The control must be managed by the GUI framework and the form shown before the host
            // subscribes its data paths.
            using (Form form = new Form())
            using (BaseForm host = new BaseForm { Dock = DockStyle.Fill })
            {
                AlarmHistory history = new AlarmHistory { DataPath = new DataPath("Diagnostics"), DataPathValid = true, Dock = DockStyle.Fill };
                host.Controls.Add(history);
                host.GuiManager.SetManagedByGuiFramework(history, true);
                form.Controls.Add(host);
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.AdmControls.History", "1");
                CodiaResourceManager.RegisterResourceFile("Suite.Tests.AdmControls.History", typeof(AlarmHistory).Assembly.FullName,
                    "Briririx.Adm.Controls.AlarmLists.Diagnostics.Files.resources");
                SubscriptionServer server = new SubscriptionServer();
                host.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.AdmControls.History", "1"), server, null);
                form.Show();

                // The last subscribe request naming the list is answered. Its id and client
                // reference tie the answer and the later publish to it, and the same 1 is used as
                // the publish's first argument.
                const string path = "Diagnostics.AlarmHistory.AlarmHistoryList";
                KeyValuePair<int, DataReference[]> request = server.Subscribed.Last(s => s.Value.Any(r => r.DataObjectReference.ToString() == path));
                DataReference reference = request.Value.Single(r => r.DataObjectReference.ToString() == path);
                host.GuiManager.SubscribeResponse(request.Key, null, new[] { reference.ClientReference }, 1);
                // A fixed instant, so the ages shown do not depend on the clock.
                const uint now = 1700000000;
                // Entries are one hour, two hours and ten days (864000 seconds) before the fixed
                // instant.
                host.GuiManager.PublishNotification(new[] { new PublishNotificationData(1, new[] { new SubscriptionData(null, reference.ClientReference,
                    new GenericListValue<AlarmHistorySessionItem>(new[] {
                        // a system alarm, one of segment 2 and one of the field device at 17 on segment 1
                        new AlarmHistorySessionItem(0x0005, 0, enumAlarmHistoryCategory.AlarmComing, now - 3600, now),
                        new AlarmHistorySessionItem(0x0400 | (1 << 6) | 3, 0, enumAlarmHistoryCategory.WarningComing, now - 7200, now),
                        new AlarmHistorySessionItem(0x0800 | 9, 17, enumAlarmHistoryCategory.AlarmGoing, now - 10 * 86400, now) }),
                    true, false, "AlarmHistoryList") }) });
                // Runs while the form is still shown, before both forms are disposed.
                check(history);
            }
        }

        [Fact]
        public void TheAdmsAlarmHistoryNamesWhereEachEntryStandsFromItsIndex()
        {
            ShowHistory(history =>
            {
                ExtendedGridControl grid = (ExtendedGridControl)typeof(AlarmHistory).GetField("gridHistoryList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(history);
                int description = ((Xceed.Grid.Column)typeof(AlarmHistory).GetField("columnDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(history)).Index;
                int age = ((Xceed.Grid.Column)typeof(AlarmHistory).GetField("columnAge", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(history)).Index;
                List<Xceed.Grid.DataRow> rows = grid.DataRows.Cast<Xceed.Grid.DataRow>().ToList();
                // alarms the catalogue does not describe are named by their index
                Assert.Equal(new[] { "Unknown (5)", "Segment 2: Unknown (443)", "Address 17: Unknown (809)" }, rows.Select(r => (string)r.Cells[description].Value));
                // One and two hours fall within the last 24 hours; ten days counts as older than
                // one week.
                Assert.Equal(new[] { "within last 24 hours", "within last 24 hours", "older than one week" }, rows.Select(r => (string)r.Cells[age].Value));
            });
        }

        [Fact]
        public void AnAddressUncheckedInTheFilterStaysHiddenWhenTheHistoryIsUpdated()
        {
            ShowHistory(history =>
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                ExtendedGridControl grid = (ExtendedGridControl)typeof(AlarmHistory).GetField("gridHistoryList", flags).GetValue(history);
                ((Xceed.SmartUI.Controls.ToolBar.CheckTool)typeof(AlarmHistory).GetField("toolFilterOnOff", flags).GetValue(history)).Checked = true;
                // the user unchecks the field device at 17 in the address filter
                Xceed.SmartUI.Controls.ToolBar.MenuTool addresses = (Xceed.SmartUI.Controls.ToolBar.MenuTool)typeof(AlarmHistory).GetField("toolAddressFilter", flags).GetValue(history);
                ((Xceed.SmartUI.Controls.OptionList.CheckBoxNode)addresses.Items[0]).Checked = false;

                // the next update of the history list
                AlarmHistorySessionItem[] items = grid.DataRows.Cast<Xceed.Grid.DataRow>().Select(r => (AlarmHistorySessionItem)r.Tag).ToArray();
                // Feeds the same entries back through the change handler, as a new publish would.
                typeof(AlarmHistory).GetMethod("ObserverValueChanged", flags).Invoke(history, new object[] {
                    new SubscriptionData(null, 0, new GenericListValue<AlarmHistorySessionItem>(items), true, false, "AlarmHistoryList"), null });

                Assert.False(((Xceed.SmartUI.Controls.OptionList.CheckBoxNode)addresses.Items[0]).Checked);
                // The address filter's state survives the update, and only the entry of address 17
                // stays hidden.
                Assert.Equal(new[] { true, true, false }, grid.DataRows.Cast<Xceed.Grid.DataRow>().Select(r => r.Visible));
            });
        }

        [Fact]
        public void ExportToCsvWritesALineAnEntryInTheOrderShown()
        {
            ShowHistory(history =>
            {
                // Export to CSV, once the save dialog is answered OK with a file name
                SaveFileDialog dialog = (SaveFileDialog)typeof(AlarmHistory).GetField("saveFileDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(history);
                // A unique file name in the temp folder, deleted once it has been read.
                dialog.FileName = Path.Combine(Path.GetTempPath(), "AlarmHistoryTests-" + Guid.NewGuid() + ".csv");
                // Runs the dialog's close handler with OK, as if the user had confirmed the file
                // name.
                typeof(AlarmHistory).GetMethod("SaveFileDialog_Closed", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(history, new object[] { this, new CommonDialogClosedEventArgs(dialog, DialogResult.OK) });

                string[] lines = File.ReadAllLines(dialog.FileName);
                File.Delete(dialog.FileName);
                Assert.Equal(3, lines.Length);
                // The expected line endings follow the grid's order: the segment and address
                // fields come first, then the quoted category, state and description texts.
                Assert.EndsWith(";0;0;\"Out of specification\";\"Appear\";\"Unknown (5)\"", lines[0]);
                Assert.EndsWith(";2;0;\"Maintenance required\";\"Appear\";\"Segment 2: Unknown (443)\"", lines[1]);
                Assert.EndsWith(";1;17;\"Out of specification\";\"Disappear\";\"Address 17: Unknown (809)\"", lines[2]);
            });
        }
    }
}
