/*
 * Stores, loads and deletes snapshot strings in the Snapshots table of a snapshots.mdb file inside
 * a given folder, keyed by an ID and BZip2-compressed, and compacts that file. Every public method
 * holds a lock on the AccessDatabase type object, so calls in this process run one at a time, and
 * each call opens and closes its own connection. Save, Load and Delete all first run the same
 * SELECT by ID to choose between insert, update, read or delete. Failures are logged at debug
 * level and turned into false or an empty string rather than thrown.
 */
extern alias jet;
using System;
using System.IO;
using System.Reflection;
using jet::System.Data.OleDb;
using System.Data;
using BrinoLin.Infrastructure.Logging;
using Briririx.DataTypes;

namespace Briririx.Services.Implementation.Application.SnapshotLocationService
{
    public class AccessDatabase
    {
		/// <summary>
		/// {0} takes the full path of the database file; CompactAccessDB also fills it with the
		/// temporary destination file.
		/// </summary>
		private const string DB_CONNECT = "Provider='Microsoft.Jet.OLEDB.4.0';Data Source='{0}';";
        private const string DB_SELECT = "SELECT DTM_ID, Snapshot FROM Snapshots WHERE DTM_ID=?";
        /// <summary>
        /// OLE DB binds parameters by position, not by name, so the named markers here and the ?
        /// markers elsewhere are filled in the order the parameters are added.
        /// </summary>
        private const string DB_INSERT = "INSERT INTO Snapshots (DTM_ID, Snapshot) Values(@DTM_ID, @Snapshot)";
        private const string DB_UPDATE = "UPDATE Snapshots SET Snapshot=? WHERE DTM_ID=?";
        private const string DB_DELETE = "DELETE FROM Snapshots WHERE DTM_ID=?";

		/// <summary>
		/// A snapshotPath of "snap" gives Data Source='snap\snapshots.mdb'.
		/// </summary>
		private static string GetDBConnectionString(string snapshotPath)
		{
			string databaseName = "snapshots.mdb";
			databaseName = Path.Combine(snapshotPath, databaseName);
			return String.Format(DB_CONNECT, databaseName);
		}

		private static OleDbParameter CreateIDParameter(string uniqueID)
		{
			OleDbParameter idParameter = new OleDbParameter("@DTM_ID", OleDbType.BSTR);
			// A null ID is sent as an empty string, so it matches rows stored with an empty ID.
			idParameter.Value = uniqueID ?? string.Empty;
			return idParameter;
		}

        public static bool Save(string snapshotPath, string uniqueID, string input)
        {
            bool success;
            byte[] snapshotData;

            lock (typeof(AccessDatabase))
            {
                OleDbConnection connection = null;
                OleDbDataReader reader = null;

                // Compression runs before the try block, so an exception from it propagates out of
                // Save without being logged; its null or non-null result also picks the branch
                // below.
                byte[] compressedBytes = DataCompressionHelper.BZip2.Compress(input);

                try
                {
					connection = new OleDbConnection(GetDBConnectionString(snapshotPath));
                    OleDbCommand command = new OleDbCommand(DB_SELECT, connection);
                    command.Parameters.Add(CreateIDParameter(uniqueID));

                    connection.Open();

                    reader = command.ExecuteReader();

                    bool isUpdate = false;

                    // No row and data present: insert, with the ID parameter added first. Row
                    // present: update, even when there is no data. No row and no data: nothing is
                    // written and Save reports success.
                    if (!reader.HasRows && compressedBytes != null)
                    {
                        reader.Close();
                        command = new OleDbCommand(DB_INSERT, connection);

                        OleDbParameter DTM_IDParameter = new OleDbParameter("@DTM_ID", OleDbType.BSTR);
                        DTM_IDParameter.Value = uniqueID;

                        command.Parameters.Add(DTM_IDParameter);
                    }
                    else if (reader.HasRows)
                    {
                        reader.Close();
                        command = new OleDbCommand(DB_UPDATE, connection);
                        isUpdate = true;
                    }
                    else
                    {
                        // Both are closed here because returning from inside the try skips the
                        // cleanup after it.
                        reader.Close();
                        connection.Close();
                        return true;
                    }

                    // A null compression result, reachable only on update, is stored as a single
                    // zero byte; Load later reads length 1 and passes that byte to Decompress.
                    if (compressedBytes == null)
                    {
                        snapshotData = new byte[1];
                        snapshotData[0] = 0;
                    }
                    else
                        snapshotData = compressedBytes;

                    OleDbParameter SnapshotParameter = new OleDbParameter("@Snapshot", OleDbType.VarBinary, snapshotData.Length, ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, snapshotData);
                    command.Parameters.Add(SnapshotParameter);

                    // In DB_UPDATE the snapshot marker comes before the ID marker, so the ID
                    // parameter must be added after the snapshot one.
                    if (isUpdate)
                        command.Parameters.Add(CreateIDParameter(uniqueID));

                    // Success means exactly one row was affected; if two rows share the ID, an
                    // update changes both and still reports false.
                    success = (command.ExecuteNonQuery() == 1);
                }
                catch (Exception e)
                {
                    Log.Debug(typeof(AccessDatabase), "Exception while writing snapshot data to database (path:\"" + snapshotPath + "\")", e);
                    success = false;
                }

                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }

            return (success);
        }

        public static string Load(string snapshotPath, string uniqueID)
        {
            string result;

            lock (typeof(AccessDatabase))
            {
                OleDbConnection connection = null;
                OleDbDataReader reader = null;

                try
                {
					connection = new OleDbConnection(GetDBConnectionString(snapshotPath));
                    OleDbCommand command = new OleDbCommand(DB_SELECT, connection);
                    command.Parameters.Add(CreateIDParameter(uniqueID));
                    connection.Open();

                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        // Only the first matching row is read.
                        reader.Read();

                        // Determine snapshot length (works only for byte[] data types
                        // -> SnapshotParameter.Type = DbType.Binary should be set!)
                        long snapshotLength = reader.GetBytes(
                            1,  // ordinal (2nd column, in our example "Snapshot")
                            0L, // dataIndex, can be anything here
                            null, // buffer, as we do not want the binary content to be read
                            0,  // bufferIndex
                            0); // length, as we do not want the binary content to be read
                        // A length above int.MaxValue throws OverflowException here, which the
                        // catch turns into an empty string.
                        int tempSnapshotLength = Convert.ToInt32(snapshotLength);
                        // An empty result therefore covers a missing row, a zero-length value and
                        // a logged failure alike.
                        if (tempSnapshotLength > 0)
                        {
                            byte[] snapshotBuffer = new byte[tempSnapshotLength];
                            reader.GetBytes(
                                1,  // ordinal (2nd column, in our example "Snapshot")
                                0L, // dataIndex, should be 0 for first call, otherwise use consecutive chunks of buffer/bufferSize
                                snapshotBuffer, // buffer, which should receive the binary data from the DB
                                0,              // bufferIndex, just needed when calling repeatedly with several chunks of a large binary content
                                tempSnapshotLength); // bufferSize, same as number of bytes to read for one chunk; repeat calls until snapshot length is reached

                            result = DataCompressionHelper.BZip2.Decompress(snapshotBuffer);
                        }
                        else
                            result = string.Empty;
                    }
                    else
                        result = string.Empty;
                }
                catch (Exception e)
                {
                    Log.Debug(typeof(AccessDatabase), "Exception while loading snapshot data from database (path:\"" + snapshotPath + "\")", e);
                    result = string.Empty;
                }

                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }

            return (result);
        }

        public static bool Delete(string snapshotPath, string uniqueID)
        {
            bool success;

            lock (typeof(AccessDatabase))
            {
                OleDbConnection connection = null;
                OleDbDataReader reader = null;

                try
                {
					connection = new OleDbConnection(GetDBConnectionString(snapshotPath));
                    OleDbCommand command = new OleDbCommand(DB_SELECT, connection);
                    command.Parameters.Add(CreateIDParameter(uniqueID));
                    connection.Open();

                    reader = command.ExecuteReader();

                    // A missing ID reports false without running DELETE; otherwise the result is
                    // true only when exactly one row is removed.
                    if (reader.HasRows)
                    {
                        reader.Close();
                        command = new OleDbCommand(DB_DELETE, connection);
                        command.Parameters.Add(CreateIDParameter(uniqueID));

                        success = (command.ExecuteNonQuery() == 1);
                    }
                    else
                        success = false;
                }
                catch (Exception e)
                {
                    Log.Debug(typeof(AccessDatabase), "Exception while deleting snapshot data from database (path:\"" + snapshotPath + "\")", e);
                    success = false;
                }

                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }

            return (success);
        }

		public static bool CompactAccessDB(string snapshotPath)
        {
            lock (typeof(AccessDatabase))
            {
                try
                {
					string dbPath = Path.Combine(snapshotPath, "snapshots.mdb");

                    // JRO.JetEngine is created late-bound from its ProgID, and CompactDatabase is
                    // called through reflection with source and destination connection strings.
                    object jro = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                    // GetTempFileName creates an empty file, which is deleted at once because
                    // CompactDatabase writes a new database to a path that must not exist yet.
                    string tempFilePath = Path.GetTempFileName();
                    File.Delete(tempFilePath);

                    object[] dbParams =
                    {
                        String.Format(DB_CONNECT, dbPath),
                        String.Format(DB_CONNECT, tempFilePath)
                    };

                    jro.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, jro, dbParams);

                    // The compacted copy replaces the original only after CompactDatabase returns;
                    // an exception before this point leaves the original file in place.
                    File.Delete(dbPath);
                    File.Move(tempFilePath, dbPath);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(jro);

                    return true;
                }
                catch (Exception e)
                {
                    Log.Debug(typeof(AccessDatabase), "Exception while compacting snapshot database file (path:\"" + snapshotPath + "\")", e);
                    return false;
                }
            }
        }
    }
}
