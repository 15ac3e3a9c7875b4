/*
 * Exercises the project database tree of a temporary project in a shown form. WithView creates a
 * fresh database and lets the test add items under the root's single subfolder, beside the two
 * folders it makes. Only then does it load the root into the view and hand the tree and document
 * manager to the test. Drop replays a drag-and-drop at a node's screen position through Control's
 * protected handlers, and Field reads private fields of the view. The file-open test puts a shell
 * script named xdg-open first on PATH to capture what the document manager opens.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Documents;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Infrastructure.Threading;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    public class DatabaseTreeTests
    {
        /// <summary>The project (Plant with North and South, then what the test adds) in its database view and document tabs as the host form joins them, shown.</summary>
        private static void WithView(Action<Folder, Folder> project, Action<Fdh1Treeview, DocumentManager> test)
        {
            // The GUI thread is registered before any control is built.
            GuiThreadInformation.RegisterGuiThread(true);
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1");
            string file = Path.Combine(Path.GetTempPath(), "fdh1-" + Guid.NewGuid().ToString("N") + ".fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            try
            {
                using (Form form = new Form { Size = new Size(900, 700) })
                {
                    AdvancedTabControl tabs = new AdvancedTabControl();
                    form.Controls.Add(tabs);
                    DocumentManager documents = new DocumentManager(tabs, resources, Path.GetTempPath());
                    DataBaseManagement view = new DataBaseManagement { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    // The view gets its resources and document manager first; the root is loaded
                    // only after the test's project callback, so the tree is built with everything
                    // the test added.
                    view.Initialize(resources, documents, null);
                    Folder plant = database.GetRoot().GetSubFolders().Single();
                    // Both folders exist before the callback runs, so the test can put segments
                    // and documents in them.
                    project(UserFolder.Create(plant, "North"), UserFolder.Create(plant, "South"));
                    view.Initialize(database.GetRoot());
                    form.Show();
                    // The view's private tree control, found by field name.
                    Fdh1Treeview tree = (Fdh1Treeview)typeof(DataBaseManagement).GetField("treeviewMain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                    test(tree, documents);
                }
            }
            finally
            {
                // The using block has already disposed the form; the database is closed and its
                // file deleted even when the test fails.
                database.Close();
                File.Delete(file);
            }
        }

        /// <summary>A drop as the platform delivers it: only on a control that allows drops, enter and over at the node, then the drop where they accept it.</summary>
        private static DragDropEffects Drop(Fdh1Treeview tree, Fdh1DataBaseItem target, IDataObject data)
        {
            // Expanding every node makes the target visible with real bounds to aim at; DoEvents
            // lets that layout happen.
            tree.ExpandAll();
            Application.DoEvents();
            // A control that refuses drops gets no drag events at all, so the result is None
            // without calling a handler.
            if (!tree.AllowDrop)
                return DragDropEffects.None;
            Rectangle bounds = tree.Find(target).Bounds;
            // Two pixels into the node, halfway down; e.g. bounds at (40, 18), 16 high gives the
            // client point (42, 26), turned into screen coordinates as drag events carry them.
            Point at = tree.PointToScreen(new Point(bounds.X + 2, bounds.Y + bounds.Height / 2));
            // Key state 1, every effect allowed, and the effect starts at None, so only a handler
            // can accept.
            DragEventArgs e = new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.All, DragDropEffects.None);
            // The same args object passes through enter and over, so an effect set by either
            // handler carries on; the drop runs only if one was accepted.
            foreach (string handler in new[] { "OnDragEnter", "OnDragOver" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { e });
            if (e.Effect != DragDropEffects.None)
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { e });
            return e.Effect;
        }

        [Fact]
        public void SegmentsAndDocumentsDroppedOnATreeItemMoveThereAndTheTargetStaysOpen()
        {
            Folder north = null, south = null;
            Segment segment = null, other = null;
            Note note = null;
            WithView((n, s) =>
            {
                north = n;
                south = s;
                segment = UserSegment.Create(north);
                other = UserSegment.Create(south);
                other.Rename("Other");
                note = Note.Create(segment, "Site visit", "cable checked");
            }, (tree, documents) =>
            {
                // The top-level node texts before the move, to check the move leaves them as they
                // were.
                string[] top = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

                // the segment's node dragged from North onto South (the data the tree's ItemDrag hands on)
                Assert.Equal(DragDropEffects.Move, Drop(tree, south, new DataObject(new DataBaseManagement.DragDropData(segment, tree.Find(segment)))));
                Assert.True(south.IsAncestorOf(segment));
                Assert.Equal(top, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                // South's children after the move: Other, then the moved segment under its label
                // Segment.
                Assert.Equal(new[] { "Other", "Segment" }, tree.Find(south).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Empty(tree.Find(north).Nodes);
                // The moved segment's node stays visible.
                Assert.True(tree.Find(segment).IsVisible);
                // a folder is not dropped into itself
                Assert.Equal(DragDropEffects.None, Drop(tree, south, new DataObject(new DataBaseManagement.DragDropData(south, tree.Find(south)))));

                // the note dragged from the segment's document list onto the other segment
                Assert.Equal(DragDropEffects.Move, Drop(tree, other, new DataObject(new DataBaseManagement.DragDropData(note, null))));
                Assert.Equal("Site visit", other.GetDocuments().Single().Label);
                Assert.Empty(segment.GetDocuments());
            });
        }

        [Fact]
        public void AFileDroppedOnASegmentBecomesItsDocumentAndOpensWithTheProgramOfItsType()
        {
            Segment segment = null;
            WithView((north, south) => segment = UserSegment.Create(north), (tree, documents) =>
            {
                string external = Path.Combine(Path.GetTempPath(), "wiring-" + Guid.NewGuid().ToString("N") + ".txt");
                File.WriteAllText(external, "terminal block X1");
                DataObject files = new DataObject();
                files.SetData(DataFormats.FileDrop, new[] { external });
                // A dropped file is expected as a copy, not a move.
                Assert.Equal(DragDropEffects.Copy, Drop(tree, segment, files));
                // The source file is removed before the document is opened, so the content checked
                // later must come from the project's stored copy.
                File.Delete(external);
                ExternalDocument added = Assert.IsType<ExternalDocument>(segment.GetDocuments().Single());

                // the desktop's opener (here one that keeps what it was given) gets a copy of the document
                string opener = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(opener);
                // The script writes the contents of the file it is given into a file named opened
                // beside itself.
                File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\ncat \"$1\" > \"$(dirname \"$0\")/opened\"\n");
                Process.Start("chmod", "+x " + Path.Combine(opener, "xdg-open")).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                // Prepended with the Unix PATH separator, so this script is found before the
                // system's opener.
                Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
                try
                {
                    documents.Open(added);
                    string opened = Path.Combine(opener, "opened");
                    // the file is there as the opener's shell starts writing it
                    for (int i = 0; i < 100 && (!File.Exists(opened) || new FileInfo(opened).Length == 0); i++)
                        Thread.Sleep(50);
                    Assert.Equal("terminal block X1", File.ReadAllText(opened));
                }
                finally
                {
                    // PATH is restored and the script folder removed even when an assertion fails.
                    Environment.SetEnvironmentVariable("PATH", path);
                    Directory.Delete(opener, true);
                    documents.Close();
                }
            });
        }

        private static T Field<T>(Control tree, string name)
        {
            // Reaches the view through the tree's form: exactly one DataBaseManagement must sit
            // among the form's direct controls.
            DataBaseManagement view = tree.FindForm().Controls.OfType<DataBaseManagement>().Single();
            return (T)typeof(DataBaseManagement).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        }

        /// <summary>
        /// A project just opened, nothing selected: the view offers no element's edits (Edit Segment
        /// Configuration... needs a segment); a segment selected offers them.
        /// </summary>
        [Fact]
        public void WithNothingSelectedTheViewOffersNoSegmentConfiguration()
        {
            Segment segment = null;
            WithView((north, south) => segment = UserSegment.Create(north), (tree, documents) =>
            {
                Control edit = Field<Control>(tree, "buttonEditSegmentConfig");
                // Lets pending UI updates run before the button's visibility is read.
                Application.DoEvents();
                Assert.False(edit.Visible);
                tree.SelectedNode = tree.Find(segment);
                Assert.True(edit.Visible);
            });
        }

        /// <summary>
        /// A folder added from the tree's context menu opens its name for editing; Rename from the
        /// context menu opens the edit box, and the name typed there is the folder's.
        /// </summary>
        [Fact]
        public void AFolderIsRenamedFromTheContextMenu()
        {
            Folder north = null;
            WithView((n, s) => north = n, (tree, documents) =>
            {
                ContextMenuStrip menu = Field<ContextMenuStrip>(tree, "contextmenuTree");
                tree.SelectedNode = tree.Find(north);
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Create Folder").PerformClick();
                TreeNode added = tree.Find(north).Nodes.Cast<TreeNode>().Single();
                // A new folder opens its name for editing; EndEdit(true) cancels that edit.
                Assert.True(added.IsEditing);
                added.EndEdit(true);

                tree.SelectedNode = tree.Find(north);
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Rename Element").PerformClick();
                Assert.True(tree.Find(north).IsEditing);
                // The single visible TextBox inside the tree is the label edit box.
                TextBox box = tree.Controls.OfType<TextBox>().Single(t => t.Visible);
                box.Text = "Pumps";
                // EndEdit(false) commits the typed text; DoEvents lets the rename reach the
                // folder's label before it is checked.
                tree.Find(north).EndEdit(false);
                Application.DoEvents();
                Assert.Equal("Pumps", tree.Find(north).Text);
                Assert.Equal("Pumps", ((Folder)tree.Find(north).Tag).Label);
            });
        }
    }
}
