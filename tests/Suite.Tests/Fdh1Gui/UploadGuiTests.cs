using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.DataTypes.Fdh1;
using Briririx.Fdh1.Gui.Upload;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Documents;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.Services.CommonLibrary;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.Fdh1Gui
{
    public class UploadGuiTests
    {
        /// <summary>The GUI port's servers as the GUI manager calls them: keep what was subscribed and written.</summary>
        private class Servers : IExtendedBaseSubscriptionServer, IDataAccessServer
        {
            /// <summary>
            /// One entry per SubscribeRequest, in call order; tests use Last with a reference name
            /// to pick the most recent subscription that asked for that data object.
            /// </summary>
            public readonly List<KeyValuePair<int, DataReference[]>> Subscribed = new List<KeyValuePair<int, DataReference[]>>();
            /// <summary>
            /// Flattened across all write requests in order, so a test can compare the exact
            /// sequence of writes, e.g. UploadFramData then CancelCommand.
            /// </summary>
            public readonly List<string> Written = new List<string>();

            /// <summary>
            /// The remaining requests are accepted and dropped; the control gets no answers except
            /// those a test sends itself.
            /// </summary>
            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode) { }
            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences) { }
            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas) { Written.AddRange(writeRequestDatas.Select(w => w.DataObjectReference.ToString())); }
            public void CommitRequest(int requestId) { }
            public void RollbackRequest(int requestId) { }
            public void FreezeRequest(int requestId) { }
        }

        /// <summary>The host form's callbacks as the GUI calls them: the project's segments, the segment the user picks in the dialog.</summary>
        private class Host : IHostFormCallbacks, IDatabase, IDocumentManager
        {
            /// <summary>
            /// Root and segment lookups are forwarded here; the database must already be open.
            /// </summary>
            private readonly SqlDatabase _project;
            /// <summary>
            /// Returned by SelectSegmentFromDialog whatever its two flags are; null until a test
            /// sets it.
            /// </summary>
            public Segment Picked;

            public Host(SqlDatabase project) { _project = project; }
            /// <summary>
            /// Returns this, so one object serves as host callbacks, database and document manager.
            /// </summary>
            public IDatabase Database { get { return this; } }
            public IDocumentManager DocumentManager { get { return this; } }
            public ISyncInfo SyncInfo { get { return null; } }
            public bool ModalFunctionRunning { get { return false; } }
            public bool ActivateSegment(Guid segmentUuid, bool switchToFdh1Tab = false) { return false; }
            public void EditSegment(Guid segmentUuid) { }
            public void OpenSegmentInDatabaseManagement(Guid segmentUuid) { }
            public Segment SelectSegmentFromDialog(bool showUnspecificSegment, bool showCustomizedSegment) { return Picked; }
            public Fdh1Root GetRoot() { return _project.GetRoot(); }
            public Segment GetSegment(Guid segmentUuid) { return _project.GetSegment(segmentUuid); }
            /// <summary>
            /// Stores nothing and returns null.
            /// </summary>
            public Document AddDocument(Guid segmentUuid, string label, SqlDatabaseDef.Documents.Type_Values documentType, byte[] data, DateTime? dateAdded = null, string tag = null, bool open = false) { return null; }
            public uint SetSegmentBaseSnapshot(Guid segmentUuid, string data) { return 0; }
            public event EventHandler<SqlDatabaseItemModifedEventArgs> SegmentDataChanged { add { } remove { } }
            public event EventHandler<EventArgs> DeviceDataChanged { add { } remove { } }
            /// <summary>
            /// Built with an empty first argument and the document type's name as the last; the
            /// other two overloads return null.
            /// </summary>
            public DocumentManager.FileTypeInfo GetFileTypeInfo(SqlDatabaseDef.Documents.Type_Values internalDocumentType) { return new DocumentManager.FileTypeInfo("", null, internalDocumentType.ToString()); }
            public DocumentManager.FileTypeInfo GetFileTypeInfo(Fdh1DataBaseItem item) { return null; }
            public DocumentManager.FileTypeInfo GetFileTypeInfo(string file) { return null; }
            public void Open(Document document) { }
        }

        /// <summary>
        /// A commissioning report on the FDH-1 whose segment the project does not hold (listed for the
        /// unspecific segment): the user picks a segment of the project for it with the row's "..." button.
        /// </summary>
        [Fact]
        public void AReportOfASegmentNotInTheProjectTakesTheSegmentPicked()
        {
            // A fresh name per run; the finally block closes and deletes it.
            string file = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid().ToString("N") + ".fdh1");
            SqlDatabase project = SqlDatabase.CreateNew(file);
            try
            {
                project.Open();
                Host host = new Host(project);
                // The new project's root must hold exactly one subfolder, or Single throws; the
                // segment created there is the one the dialog will return.
                host.Picked = UserSegment.Create(project.GetRoot().GetSubFolders().Single());
                using (Form form = new Form())
                using (UploadGui gui = new UploadGui())
                {
                    gui.Dock = DockStyle.Fill;
                    form.Controls.Add(gui);
                    Servers servers = new Servers();
                    CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1Gui", "1");
                    // The resource manager is fetched for the same name and version registered on
                    // the line before; the one Servers object is passed as both server interfaces.
                    gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1Gui", "1"), servers, servers);
                    gui.RegisterIHostFormCallbacks(host);
                    form.Show();

                    // The control's subscription that includes Upload.FramData.
                    KeyValuePair<int, DataReference[]> records = servers.Subscribed.Last(s => s.Value.Any(r => r.DataObjectReference.ToString() == "Upload.FramData"));
                    // Answered with subscription id 43 and the client references the control
                    // chose, so the notification below, sent with id 43, can reach them.
                    gui.GuiManager.SubscribeResponse(records.Key, null, records.Value.Select(r => r.ClientReference).ToArray(), 43);
                    // A random segment uuid, which the new project cannot hold: the case under
                    // test.
                    GenericListValue<Fdh1UploadDirectoryItem> list = new GenericListValue<Fdh1UploadDirectoryItem>(new[] {
                        new Fdh1UploadDirectoryItem { SegmentUuid = Guid.NewGuid(), SectionType = Fdh1NvDirectoryEnums.ESectionType.ScalingReport, EntryId = 5 } });
                    int reference = records.Value.Single(r => r.DataObjectReference.ToString() == "Upload.FramData").ClientReference;
                    // The list is delivered to the client reference the control gave
                    // Upload.FramData.
                    gui.GuiManager.PublishNotification(new[] { new PublishNotificationData(43, new[] { new SubscriptionData(null, reference, list, true, false, "FramData") }) });

                    // The one directory item must yield exactly one grid row.
                    Xceed.Grid.DataRow row = Field<Xceed.Grid.GridControl>(gui, "gridDeviceData").DataRows.Cast<Xceed.Grid.DataRow>().Single();
                    Xceed.Grid.Cell button = row.Cells[Field<Xceed.Grid.Column>(gui, "columnSelectSegmentCommand").Index];
                    // RaiseClick is non-public and is invoked in place of a mouse click on the
                    // row's select-segment cell; the assertion expects the row to take
                    // Host.Picked.
                    typeof(Xceed.Grid.Cell).GetMethod("RaiseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, null);
                    Assert.Equal(host.Picked.GetPath('\\', true), row.Cells[Field<Xceed.Grid.Column>(gui, "columnDatabasePath").Index].Value);
                }
            }
            finally
            {
                // Closed before the file is deleted, also when the test fails.
                project.Close();
                File.Delete(file);
            }
        }

        /// <summary>
        /// Reads a private instance field of the owner's runtime type. An unknown name leaves
        /// GetField null, so GetValue throws NullReferenceException; a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// No host callbacks are registered here; only the servers take part.
        /// </summary>
        [Fact]
        public void ACancelledUploadStartsTheCancelCommandAndEndsOnTheSummaryWithTheDevicesMessage()
        {
            using (Form form = new Form())
            using (UploadGui gui = new UploadGui())
            {
                gui.Dock = DockStyle.Fill;
                form.Controls.Add(gui);
                Servers servers = new Servers();
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1Gui", "1");
                gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1Gui", "1"), servers, servers);
                form.Show();
                Wizard wizard = Field<Wizard>(gui, "wizard");
                // Collects buttons only one level below the wizard's direct children; each Single
                // below needs exactly one button with that text.
                List<Button> buttons = wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().ToList();

                // Next must write Upload.UploadFramData exactly once and move to the upload page.
                buttons.Single(b => b.Text == "Next >").PerformClick();
                Assert.Equal("wizardpageUploadData", wizard.SelectedPage.Name);
                Assert.Equal(new[] { "Upload.UploadFramData" }, servers.Written);

                // the cancel runs beside the upload; the page stays until the upload has ended
                buttons.Single(b => b.Text == "Cancel").PerformClick();
                Assert.Equal(new[] { "Upload.UploadFramData", "Upload.CancelCommand" }, servers.Written);
                Assert.Equal("wizardpageUploadData", wizard.SelectedPage.Name);

                // Answered with subscription id 42 and client reference 0, the same reference the
                // notifications below carry.
                KeyValuePair<int, DataReference[]> command = servers.Subscribed.Last(s => s.Value.Any(r => r.DataObjectReference.ToString() == "Upload.UploadFramData"));
                gui.GuiManager.SubscribeResponse(command.Key, null, new[] { 0 }, 42);
                // Active first, then Canceled with the device's serialized message, in that order.
                foreach (CommandValue state in new[] { new CommandValue(ECommandState.Active),
                    new CommandValue(ECommandState.Canceled, SerializationHelper.Serialize(new UnlocalizedString("Upload aborted by the device."))) })
                {
                    gui.GuiManager.PublishNotification(new[] { new PublishNotificationData(42, new[] { new SubscriptionData(null, 0, state, true, false, "UploadFramData") }) });
                }

                Assert.Equal("wizardpageFinal", wizard.SelectedPage.Name);
                string summary = Field<Control>(gui, "labelSummary").Text;
                // The expected summary is the wizard's cancel text, a newline, then the device's
                // message.
                Assert.Equal("Wizard execution was canceled." + System.Environment.NewLine + "Upload aborted by the device.", summary);
            }
        }
    }
}
