/*
 * Checks AccessDatabase's save, load and delete cycle against a fresh folder. The test first
 * creates snapshots.mdb as a SQLite file with a Snapshots table of DTM id and blob columns. It
 * then saves two DTMs, saves one of them again, reads both back and deletes one. Load gives an
 * empty string for a DTM with no snapshot, and Delete gives false when there is nothing to delete.
 */
using System;
using System.IO;
using Briririx.Services.Implementation.Application.SnapshotLocationService;
using Mono.Data.Sqlite;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The snapshot database in the snapshot folder (snapshots.mdb, 003's AccessDatabase): a snapshot
    /// is stored once a DTM, saved again over itself, read back as saved, and deleted only when there.
    /// </summary>
    public class SnapshotDatabaseTests
    {
        [Fact]
        public void ASnapshotIsKeptUnderItsDtmUntilDeleted()
        {
            // A GUID-named folder keeps runs from sharing a database; finally deletes it
            // recursively.
            string folder = Path.Combine(Path.GetTempPath(), "snapshots-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "snapshots.mdb")))
                {
                    connection.Open();
                    using (SqliteCommand command = new SqliteCommand("CREATE TABLE Snapshots (DTM_ID TEXT, Snapshot BLOB)", connection))
                        command.ExecuteNonQuery();
                }

                Assert.Equal(string.Empty, AccessDatabase.Load(folder, "dtm-1"));
                Assert.False(AccessDatabase.Delete(folder, "dtm-1"));

                Assert.True(AccessDatabase.Save(folder, "dtm-1", "<snapshot n=\"1\"/>"));
                Assert.True(AccessDatabase.Save(folder, "dtm-2", "<snapshot n=\"2\"/>"));
                // Saving dtm-1 again replaces its snapshot, so Load gives n=3, not n=1, while
                // dtm-2 stays unchanged.
                Assert.True(AccessDatabase.Save(folder, "dtm-1", "<snapshot n=\"3\"/>"));
                Assert.Equal("<snapshot n=\"3\"/>", AccessDatabase.Load(folder, "dtm-1"));
                Assert.Equal("<snapshot n=\"2\"/>", AccessDatabase.Load(folder, "dtm-2"));

                Assert.True(AccessDatabase.Delete(folder, "dtm-1"));
                Assert.Equal(string.Empty, AccessDatabase.Load(folder, "dtm-1"));
                Assert.Equal("<snapshot n=\"2\"/>", AccessDatabase.Load(folder, "dtm-2"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
