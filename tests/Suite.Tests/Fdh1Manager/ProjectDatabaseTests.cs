/*
 * Exercises the SqlDatabase project file directly. Each test creates a new file under the temp
 * directory, opens it, changes or inspects the folder and segment tree, and closes it. It then
 * reopens the same path with a new SqlDatabase to check what persisted, and deletes the file in a
 * finally. A connection must be closed before the file is reopened or deleted, because an open one
 * holds the file alone, as the first test checks. The tree rules covered are fixed root items,
 * unique labels among siblings, and segment label characters and length.
 */
using System;
using System.IO;
using System.Linq;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    public class ProjectDatabaseTests
    {
        private static string NewFile()
        {
            // A GUID in the name keeps repeated or parallel runs from sharing a file; only the
            // path is made here, and CreateNew creates the file.
            return Path.Combine(Path.GetTempPath(), "fdh1-" + Guid.NewGuid().ToString("N") + ".sdf");
        }

        [Fact]
        public void ANewProjectHoldsThePlantFolderAndTheFixedSegmentsAndKeepsWhatIsAdded()
        {
            string file = NewFile();
            try
            {
                SqlDatabase database = SqlDatabase.CreateNew(file);
                database.Open();
                try
                {
                    Fdh1Root root = database.GetRoot();
                    // A new project has exactly one subfolder under the root; Single throws if
                    // there are none or several.
                    Folder plant = root.GetSubFolders().Single();
                    Assert.Equal("Plant", plant.Label);
                    Assert.True(plant.IsFixed);
                    Assert.NotNull(root.GetSegment(Fdh1Const.UnspecificSegmentUuid));
                    Assert.IsType<CustomizedSegment>(root.GetSegment(Fdh1Const.CustomizedSegmentUuid));

                    UserFolder area = UserFolder.Create(plant, "Area 1");
                    UserSegment segment = UserSegment.Create(area);
                    Assert.Equal("Segment", segment.Label);
                    Assert.True(area.IsAncestorOf(segment));
                    Assert.True(plant.IsAncestorOf(segment));
                    // A second folder with the same label under the same parent is refused, even
                    // though the first one was created moments earlier in this session.
                    Assert.Throws<Fdh1DataBaseException>(() => UserFolder.Create(plant, "Area 1"));
                }
                finally
                {
                    database.Close();
                }

                // opened again: the tree is kept in the file
                database = new SqlDatabase(file);
                database.Open();
                try
                {
                    Folder area = database.GetRoot().GetSubFolders().Single().GetSubFolders().Single();
                    Assert.Equal("Area 1", area.Label);
                    Assert.Equal("Segment", area.GetSegments().Single().Label);
                    // one connection holds the file at a time
                    Exception second = Assert.ThrowsAny<Exception>(() => new SqlDatabase(file).Open());
                    // NativeError tells the share violation apart from other reasons Open can
                    // fail.
                    Assert.Equal(SqlDatabase.SSCE_M_FILESHAREVIOLATION, ((System.Data.SqlServerCe.SqlCeException)second).NativeError);
                }
                finally
                {
                    database.Close();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TreeItemsAreRenamedMovedAndDeletedWithinTheRulesOfTheTree()
        {
            string file = NewFile();
            try
            {
                SqlDatabase database = SqlDatabase.CreateNew(file);
                database.Open();
                try
                {
                    Folder plant = database.GetRoot().GetSubFolders().Single();
                    UserFolder north = UserFolder.Create(plant, "North");
                    UserFolder south = UserFolder.Create(plant, "South");
                    UserSegment segment = UserSegment.Create(north);
                    UserSegment.Create(south);

                    Assert.Throws<Fdh1DataBaseException>(() => north.Rename("South"));
                    // segment labels take letters, digits and ()_-$ only
                    Assert.Throws<Fdh1DataBaseException>(() => segment.Rename("Segment A"));
                    // A label of 33 characters raises the specific too-long exception rather than
                    // the general database exception.
                    Assert.Throws<Fdh1DataBaseLabelTooLongException>(() => north.Rename(new string('x', 33)));
                    Assert.False(plant.CanBeRenamed() || plant.CanBeMoved() || plant.CanBeDeleted());
                    // a segment of the same label is in the target already
                    Assert.Throws<Fdh1DataBaseException>(() => south.Add(segment));

                    segment.Rename("Segment_A");
                    // After the rename to Segment_A the label no longer clashes with the Segment
                    // already in south, so the Add refused above now succeeds.
                    south.Add(segment);
                    // North is empty once its segment has moved, and after deletion the reopened
                    // file shows only south under plant.
                    north.Delete();
                }
                finally
                {
                    database.Close();
                }

                database = new SqlDatabase(file);
                database.Open();
                try
                {
                    Folder south = database.GetRoot().GetSubFolders().Single().GetSubFolders().Single();
                    Assert.Equal("South", south.Label);
                    // Labels are sorted before comparison, so the order GetSegments returns them
                    // in does not matter.
                    Assert.Equal(new[] { "Segment", "Segment_A" }, south.GetSegments().Select(s => s.Label).OrderBy(l => l).ToArray());
                }
                finally
                {
                    database.Close();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFileThatIsNoProjectIsRefusedWhenOpened()
        {
            string file = NewFile();
            // Any exception type passes: the test only requires that Open fails on content that is
            // not a database.
            File.WriteAllText(file, "not a project database, just some text that fills more than one page of the file header");
            try
            {
                Assert.ThrowsAny<Exception>(() => new SqlDatabase(file).Open());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
