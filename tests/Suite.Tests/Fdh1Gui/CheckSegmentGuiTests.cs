/*
 * Drives CheckSegmentGui through a snapshot check in a real form. The GUI works against a new SQL
 * database file in the temp folder, fake servers that record each subscribe, write and read, and a
 * host that supplies the database view and the document manager. The test clicks Next, plays the
 * device model's answers to the start command by calling the GUI manager's response and
 * notification methods directly, and types a description. It clicks Next again and answers the
 * read of the recorded snapshot with a serialized empty data store. It then checks that the
 * segment holds one snapshot report with the tag and description, open in the selected tab. The
 * finally block closes and deletes the database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.Gui.CheckSegment;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Documents;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.Services.Snapshot;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.Fdh1Gui
{
    public class CheckSegmentGuiTests
    {
        /// <summary>The GUI port's servers as the GUI manager calls them: keep what was subscribed, written and read.</summary>
        private class Servers : IExtendedBaseSubscriptionServer, IDataAccessServer
        {
            /// <summary>
            /// Request ids are kept with their references, so the test can answer a subscription or
            /// a read under the id the GUI manager used.
            /// </summary>
            public readonly List<KeyValuePair<int, DataReference[]>> Subscribed = new List<KeyValuePair<int, DataReference[]>>();
            public readonly List<string> Written = new List<string>();
            public readonly List<KeyValuePair<int, DataReference[]>> Read = new List<KeyValuePair<int, DataReference[]>>();

            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode) { }
            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences) { Read.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            /// <summary>
            /// Only the written paths are kept, not their values.
            /// </summary>
            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas) { Written.AddRange(writeRequestDatas.Select(w => w.DataObjectReference.ToString())); }
            public void CommitRequest(int requestId) { }
            public void RollbackRequest(int requestId) { }
            public void FreezeRequest(int requestId) { }
        }

        /// <summary>The host form's callbacks the GUI uses: the project database and its documents.</summary>
        private class Host : IHostFormCallbacks
        {
            public IDatabase Database { get; set; }
            public IDocumentManager DocumentManager { get; set; }
            public ISyncInfo SyncInfo { get { return null; } }
            public bool ModalFunctionRunning { get { return false; } }
            public bool ActivateSegment(Guid segmentUuid, bool switchToFdh1Tab = false) { return false; }
            public void EditSegment(Guid segmentUuid) { }
            public void OpenSegmentInDatabaseManagement(Guid segmentUuid) { }
            public Segment SelectSegmentFromDialog(bool showUnspecificSegment, bool showCustomizedSegment) { return null; }
        }

        /// <summary>
        /// Reads a private instance field of the object's runtime type. A wrong name throws on the
        /// null field info, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void TheRecordedSnapshotOfACheckBecomesASnapshotReportOfItsSegmentWithTheTypedDescription()
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1Gui", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1Gui", "1");
            // A Guid in "N" format gives each run its own file.
            string file = Path.Combine(Path.GetTempPath(), "fdh1-" + Guid.NewGuid().ToString("N") + ".fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            try
            {
                // A new database root is expected to have exactly one subfolder; Single throws
                // otherwise.
                Segment segment = UserSegment.Create(database.GetRoot().GetSubFolders().Single());
                using (Form form = new Form())
                using (CheckSegmentGui gui = new CheckSegmentGui())
                {
                    // Documents open as pages of this tab control; the last assert compares the
                    // selected page's text with the report label.
                    AdvancedTabControl tabs = new AdvancedTabControl();
                    form.Controls.Add(tabs);
                    // the report templates of the program's device application (the report opens in its viewer)
                    string templates = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "programs", "FDH1Manager", "DeviceApplications", "Device.Fdh1", "Resources"));
                    DocumentManager documents = new DocumentManager(tabs, resources, templates);
                    DataBaseManagement view = new DataBaseManagement();
                    form.Controls.Add(view);
                    // The view is initialized in two steps: first with resources and documents,
                    // then with the database root.
                    view.Initialize(resources, documents, null);
                    view.Initialize(database.GetRoot());

                    gui.Dock = DockStyle.Fill;
                    form.Controls.Add(gui);
                    gui.RegisterIHostFormCallbacks(new Host { Database = view, DocumentManager = documents });
                    Servers servers = new Servers();
                    // The same recorder serves as both the subscription server and the data access
                    // server.
                    gui.Initialize(resources, servers, servers);
                    form.Show();
                    Wizard wizard = Field<Wizard>(gui, "wizardCheckSegment");
                    // Buttons are searched one level below the wizard's direct children; the
                    // Single calls below throw if the text matches no button or several.
                    List<Button> buttons = wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().ToList();

                    // The first Next moves to the record page and writes the start command.
                    buttons.Single(b => b.Text == "Next >").PerformClick();
                    Assert.Equal("progressWizardPageRecordSnapshot", wizard.SelectedPage.Name);
                    Assert.Contains("Segment.SnapshotCreation.StartSnapshot", servers.Written);

                    // the device model ends the recording
                    KeyValuePair<int, DataReference[]> command = servers.Subscribed.Last(s => s.Value.Any(r => r.DataObjectReference.ToString() == "Segment.SnapshotCreation.StartSnapshot"));
                    // Confirms that subscription under id 42, which the notifications below carry.
                    gui.GuiManager.SubscribeResponse(command.Key, null, command.Value.Select(r => r.ClientReference).ToArray(), 42);
                    // Active and then Success are published in that order; after Success the
                    // wizard is expected on the description page.
                    foreach (ECommandState state in new[] { ECommandState.Active, ECommandState.Success })
                    {
                        gui.GuiManager.PublishNotification(new[] { new PublishNotificationData(42, command.Value.Select(r => new SubscriptionData(null, r.ClientReference, new CommandValue(state), true, false, "StartSnapshot")).ToArray()) });
                    }
                    Assert.Equal("defaultWizardPageReportDescription", wizard.SelectedPage.Name);

                    Field<AdvancedTextBox>(gui, "advancedTextBoxReportDescription").Text = "after the cable repair";
                    buttons.Single(b => b.Text == "Next >").PerformClick();
                    // Exactly one read is expected so far, the one for the recorded snapshot.
                    KeyValuePair<int, DataReference[]> read = servers.Read.Single();
                    Assert.Equal("Segment.SnapshotCreation.RecordedSnapshot", read.Value.Single().DataObjectReference.ToString());
                    // The served store carries tag "FF-17" and the segment's Uuid; the report's
                    // tag is expected to come from it.
                    SnapshotDataStore recorded = Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.FF, "FF-17", segment.Uuid);
                    gui.GuiManager.ReadDataObjectsResponse(read.Key, CoDIAException.Success, new[] { new ReadResponseData(null, read.Value.Single().ClientReference, new StringValue(Fdh1SnapshotHelper.SerializeSnapshotStore(recorded)), "RecordedSnapshot") });

                    // The report is expected to exist as soon as the read response returns.
                    Document report = Assert.Single(segment.GetDocuments(SqlDatabaseDef.Documents.Type_Values.SnapshotReport));
                    Assert.Equal(report.Label, tabs.SelectedTabPage.Text);
                    Assert.Equal("FF-17", report.Tag);
                    // The stored data is UTF-8 report text whose description is the one typed into
                    // the box.
                    Assert.Equal("after the cable repair", Fdh1SnapshotHelper.DeserializeSnapshotStore(Encoding.UTF8.GetString(report.GetData())).Description);
                }
            }
            finally
            {
                // The database is closed before its file is deleted.
                database.Close();
                File.Delete(file);
            }
        }
    }
}
