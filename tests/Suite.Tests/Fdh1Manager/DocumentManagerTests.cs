/*
 * Checks that the document manager and the database view, joined in one form as the host form
 * joins them, give each document of a project exactly one tab and write edits back into the
 * project. The test builds a new database in a uniquely named temporary file and adds a segment
 * with a note. It opens the note twice, with a history document opened in between, then edits the
 * note's text box and saves. Both the tab captions and the note's stored bytes are checked, and
 * the database file is closed and deleted even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Documents;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    public class DocumentManagerTests
    {
        [Fact]
        public void ADocumentOfTheProjectOpensInItsViewerTabOnceAndItsEditsAreSavedToTheProject()
        {
            // The device type is registered first, and the resource manager is then looked up
            // under the same name and version.
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1");
            // The "N" format gives 32 hex digits with no hyphens, so each run gets its own
            // database file and runs never share one.
            string file = Path.Combine(Path.GetTempPath(), "fdh1-" + Guid.NewGuid().ToString("N") + ".fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            try
            {
                // Single throws unless the new database's root has exactly one subfolder, so the
                // segment always lands in that one folder.
                Segment segment = UserSegment.Create(database.GetRoot().GetSubFolders().Single());
                Note note = Note.Create(segment, "Site visit", "cable checked");

                using (Form form = new Form())
                {
                    // as the host form joins them: the database view adds documents and opens them in the document tabs
                    AdvancedTabControl tabs = new AdvancedTabControl();
                    form.Controls.Add(tabs);
                    DocumentManager documents = new DocumentManager(tabs, resources, Path.GetTempPath());
                    DataBaseManagement view = new DataBaseManagement();
                    form.Controls.Add(view);
                    view.Initialize(resources, documents, null);
                    view.Initialize(database.GetRoot());

                    // Opening the note first puts it in tab 0, and the history document opened
                    // next takes tab 1.
                    documents.Open(note);
                    Document history = view.AddDocument(segment.Uuid, "History 1", SqlDatabaseDef.Documents.Type_Values.HistoryRecording, new byte[] { 1, 2, 3 }, open: true);
                    Assert.Equal(new byte[] { 1, 2, 3 }, history.GetData());
                    // Opening the note again must not add a third tab: the count stays 2 and the
                    // note's existing tab becomes selected again.
                    documents.Open(note);
                    Assert.Equal(2, tabs.TabPages.Count);
                    Assert.Equal("Site visit", tabs.TabPages[0].Text);
                    Assert.IsType<HistoryViewer>(tabs.TabPages[1].Controls[0]);
                    Assert.Same(tabs.TabPages[0], tabs.SelectedTabPage);

                    TextEditor editor = (TextEditor)tabs.TabPages[0].Controls[0];
                    // The text box is looked for among the editor's children and their children,
                    // so it is found one or two levels deep; First throws if there is none.
                    editor.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Control>().Concat(new[] { c }))
                        .OfType<TextBox>().First().Text = "cable and terminator checked";
                    // Changing the text marks the tab as unsaved with a trailing asterisk, and
                    // Save below removes it.
                    Assert.Equal("Site visit*", tabs.TabPages[0].Text);

                    documents.Save(editor);
                    Assert.Equal("Site visit", tabs.TabPages[0].Text);
                    // The note's data is read back as UTF-16 (Encoding.Unicode), the encoding in
                    // which the saved text is expected to be stored.
                    Assert.Equal("cable and terminator checked", Encoding.Unicode.GetString(note.GetData()));
                }
            }
            finally
            {
                database.Close();
                File.Delete(file);
            }
        }
    }
}
