/*
 * Keeps a project's folders, segments, attached documents, device transaction revisions and
 * key/value settings in one encrypted SQL Server Compact file, reached through a single
 * connection. CreateNew builds the schema, seeds predefined segments, a fixed folder and the
 * format version, and returns a closed instance; Open must be called before any other member, and
 * it rejects files with an older stored version. Read methods turn rows into Folder, Segment and
 * Document objects through the CreateXInstanceFromRecord helpers. Write methods update rows and,
 * for segments, documents and devices, raise change events that a shared counter can suspend.
 * Snapshot and document payloads are compressed before storage and decompressed on read, and most
 * commands go through the nested wrapper that adds every native error to the exception text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using Briririx.Services;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Components.GUI.Xceed;
using Xceed.Compression;

namespace Briririx.Fdh1.Shared.Database {
	internal class SqlDatabase : IDisposable {
		internal const int SSCE_M_FILESHAREVIOLATION = 25035;

		/// <summary>
		/// Encrypt=True with a password encrypts the file. File Mode=Exclusive lets only one
		/// connection hold the file at a time, which is why CreateNew closes its schema connection
		/// before the seeding instance opens. Max Database Size is given in megabytes.
		/// </summary>
		private const string SqlConnectionStringTemplate = @"Data Source={0}; Max Database Size=2000; Persist Security Info=False; File Mode=Exclusive; Password={1}; Encrypt=True";
		/// <summary>
		/// Format version that CreateNew writes into ProjectSettings. Open rejects files whose
		/// stored version is lower: 1.4.0 fails, while 1.5.0, 2.0 or no stored value pass.
		/// </summary>
		private static readonly Version DatabaseVersion = new Version(1, 5, 0);
		public readonly string Filename;
		private SqlCeConnection _connection;
		/// <summary>
		/// Nesting counter for SuspendEvents/ResumeEvents. The On* methods raise events only while
		/// it is zero; events raised during suspension are dropped, not queued.
		/// </summary>
		private int eventsSuspended;

		/// <summary>
		/// Only records the path and sets the compression library's licence key, which must be in
		/// place before any Compress or Decompress call; no connection exists until Open.
		/// </summary>
		public SqlDatabase(string filename) {
			Licenser.LicenseKey = Licenses.GetLicense(typeof(Licenser));
			Filename = filename;
		}

		/// <summary>
		/// Builds a display string of at most 32 characters: the path root, an ellipsis, as much of
		/// the directory tail as fits, then a backslash and the file name.
		/// </summary>
		public string DatabaseIdentString {
			get {
				if (string.IsNullOrEmpty(Filename)) return "";

				try {
					var rootPath = Path.GetPathRoot(Filename);
					const string ellip = "...";
					var fn = @"\" + Path.GetFileName(Filename);
					// Example: C:\data\projects\site\config\plant.sdf (38 characters) has root
					// length 3, ellipsis 3 and fn "\plant.sdf" of 10, so reqLength is 32-3-3-10 =
					// 16. Substring(38-10-16, 16) takes "ects\site\config", giving
					// C:\...ects\site\config\plant.sdf, exactly 32 characters.
					var reqLength = 32 - rootPath.Length - ellip.Length - fn.Length;
					if (reqLength > 0)
						return rootPath + ellip + Filename.Substring(Filename.Length - fn.Length - reqLength, reqLength) + fn;
					return rootPath + ellip + fn.Substring(0, 32 - rootPath.Length + ellip.Length);
				} catch {
					// Reached when Substring gets a negative start, as for short paths: C:\a.sdf
					// gives reqLength 20 and start 8-6-20 = -18, so this fallback returns the
					// whole path. Longer paths keep only their last 32 characters here.
					return Filename.Substring(Math.Max(0, Filename.Length - 32), Math.Min(Filename.Length, 32));
				}
			}
		}

		/// <summary>
		/// Calls nest: two SuspendEvents need two ResumeEvents before events flow again.
		/// </summary>
		public void SuspendEvents() {
			eventsSuspended++;
		}

		public void ResumeEvents() {
			// Clamped at zero, so an extra ResumeEvents cannot leave the counter negative. From a
			// negative value, a later SuspendEvents would only bring it back to zero and suppress
			// nothing.
			eventsSuspended = Math.Max(0, eventsSuspended - 1);
		}

		public event EventHandler<SqlDatabaseItemModifedEventArgs> SegmentDataChanged;
		public event EventHandler<EventArgs> DeviceDataChanged;
		public event EventHandler<SqlDatabaseDocumentEventArgs> DocumentAdded;

		/// <summary>
		/// Each On* method checks the suspension counter and the handler list before invoking.
		/// Overrides need the same check to keep suspension working.
		/// </summary>
		protected virtual void OnSegmentDataChanged(SqlDatabaseItemModifedEventArgs e) {
			if (eventsSuspended == 0 && SegmentDataChanged != null) SegmentDataChanged(this, e);
		}

		protected virtual void OnDeviceDataChanged(EventArgs e) {
			if (eventsSuspended == 0 && DeviceDataChanged != null) DeviceDataChanged(this, e);
		}

		protected virtual void OnDocumentAdded(SqlDatabaseDocumentEventArgs e) {
			if (eventsSuspended == 0 && DocumentAdded != null) DocumentAdded(this, e);
		}

		private static string GetConnectionString(string filename) {
			return string.Format(SqlConnectionStringTemplate, filename, "YOUR_DATABASE_PASSWORD");
		}

		/// <summary>
		/// Runs schema creation on a raw connection and closes it. It then seeds data through a
		/// SqlDatabase instance so the ordinary insert methods are reused. The returned instance is
		/// closed and needs Open before use.
		/// </summary>
		public static SqlDatabase CreateNew(string filename) {
			var connectionString = GetConnectionString(filename);

			var db = new SqlCeEngine(connectionString);
			db.CreateDatabase();

			var conn = new SqlCeConnection(connectionString);
			conn.Open();

			// Create tables
			var scmd = conn.CreateCommand();
			scmd.CommandText = @"CREATE TABLE ProjectSettings(Property nvarchar(100) PRIMARY KEY, Value nvarchar(100) NOT NULL)";
			scmd.ExecuteNonQuery();

			scmd = conn.CreateCommand();
			scmd.CommandText = @"CREATE TABLE Devices(SerialNumber nvarchar(32) PRIMARY KEY, TransactionRevision bigint NOT NULL)";
			scmd.ExecuteNonQuery();

			scmd = conn.CreateCommand();
			// Folders reference their parent without a cascade rule, so DeleteSubFolder removes
			// children before parents. Top-level folders have ParentId NULL.
			scmd.CommandText = @"CREATE TABLE Folders(FolderId int IDENTITY PRIMARY KEY, Label nvarchar(32) NOT NULL, Description nvarchar(222), Type int NOT NULL, ParentId int REFERENCES Folders(FolderId))";
			scmd.ExecuteNonQuery();

			scmd = conn.CreateCommand();
			// A label must be unique among a parent's folders. IsFolderNameUnique runs the same
			// test as a query.
			scmd.CommandText = @"CREATE UNIQUE INDEX idxFolder ON Folders(ParentId, Label)";
			scmd.ExecuteNonQuery();

			scmd = conn.CreateCommand();
			// Deleting or renumbering a folder cascades to its segments. BaseSnapshotRevision is
			// NOT NULL, so CreateSegment inserts 0, and BaseSnapshot holds compressed UTF-8 text.
			scmd.CommandText = @"CREATE TABLE Segments(SegmentId int IDENTITY PRIMARY KEY, UUID uniqueidentifier UNIQUE NOT NULL, Label nvarchar(32) NOT NULL, Description nvarchar(222), Status int NOT NULL, FolderId int REFERENCES Folders(FolderId) ON DELETE CASCADE ON UPDATE CASCADE, BaseSnapshotRevision bigint NOT NULL, BaseSnapshot image)";
			scmd.ExecuteNonQuery();

			scmd = conn.CreateCommand();
			// Segment labels are unique per folder; IsSegmentNameUnique checks the same pair.
			scmd.CommandText = @"CREATE UNIQUE INDEX idxSegment ON Segments(FolderId, Label)";
			scmd.ExecuteNonQuery();

			scmd = conn.CreateCommand();
			// Documents cascade from their segment. Data holds the compressed payload, and
			// FileName stays NULL for documents added without one.
			scmd.CommandText = @"CREATE TABLE Documents(DocumentId int IDENTITY PRIMARY KEY, Type int NOT NULL, Label nvarchar(260) NOT NULL, FileName nvarchar(260), SegmentId int REFERENCES Segments(SegmentId) ON DELETE CASCADE ON UPDATE CASCADE, DateAdded datetime NOT NULL, Data image NOT NULL, Tag nvarchar(100))";
			scmd.ExecuteNonQuery();

			scmd = conn.CreateCommand();
			// Document labels are unique per segment; IsDocumentNameUnique checks the same pair.
			scmd.CommandText = @"CREATE UNIQUE INDEX idxDocument ON Documents(SegmentId, Label)";
			scmd.ExecuteNonQuery();

			// The schema connection must be released before newDb.Open, because the file is opened
			// in exclusive mode.
			conn.Close();
			conn.Dispose();

			// Create predefined items
			var newDb = new SqlDatabase(filename);
			// No DatabaseVersion row exists yet, so Open's version check reads an empty string and
			// passes.
			newDb.Open();
			newDb.CreateSegment(Fdh1Const.UnspecificSegmentUuid, UnspecificSegment.DefaultLabel, SqlDatabaseDef.Segments.Status_Values.Uncommissioned);
			newDb.SetDescription(newDb.GetSegment(Fdh1Const.UnspecificSegmentUuid), UnspecificSegment.DefaultDescription);
			newDb.CreateSegment(Fdh1Const.CustomizedSegmentUuid, CustomizedSegment.DefaultLabel, SqlDatabaseDef.Segments.Status_Values.CommissionedManual);
			newDb.SetDescription(newDb.GetSegment(Fdh1Const.CustomizedSegmentUuid), CustomizedSegment.DefaultDescription);
			// CreateFolder returns the new identity, which GetFolder turns into a Folder so its
			// description can be set. The fixed folder stays top-level.
			newDb.SetDescription(newDb.GetFolder(newDb.CreateFolder(FixedFolder.DefaultLabel, SqlDatabaseDef.Folders.Type_Values.Fixed)), FixedFolder.DefaultDescription);
			// Written last; from now on Open compares against this value.
			newDb.SetProjectSettings("DatabaseVersion", DatabaseVersion.ToString());

			// fertig
			newDb.Close();
			return newDb;
		}

		/// <summary>
		/// Must run before any query, since every other method uses _connection. An unparseable
		/// stored version makes the Version constructor throw.
		/// </summary>
		public void Open() {
			_connection = new SqlCeConnection(GetConnectionString(Filename));
			_connection.Open();

			// check version
			var version = GetSettings("DatabaseVersion");
			if (!string.IsNullOrEmpty(version) && new Version(version) < DatabaseVersion) throw new Exception("Obsolete database version format: Please create new one!");
		}

		public Fdh1Root GetRoot() {
			return new Fdh1Root(this);
		}

		/// <summary>
		/// Closes the connection but keeps the object; the next Open builds a fresh one, and
		/// Dispose releases it.
		/// </summary>
		public void Close() {
			_connection.Close();
		}

		/// <summary>
		/// Column order must match the SELECT lists that feed it: FolderId, Label, Description,
		/// Type. A NULL description becomes an empty string, and an undefined Type value fails the
		/// assertion before the cast.
		/// </summary>
		private Folder CreateFolderInstanceFromRecord(SqlCeResultSet recordSet) {
			var id = recordSet.GetInt32(0);
			var label = recordSet.GetString(1);
			var description = recordSet.GetSqlString(2);
			var type = recordSet.GetInt32(3);

			DbC.Assert(this, Enum.IsDefined(typeof (SqlDatabaseDef.Folders.Type_Values), type), @"Unknown value in database! Table [Folders], Field [Type], Value " + type);
			return Folder.CreateInstance((SqlDatabaseDef.Folders.Type_Values) type, id, label, description.IsNull ? string.Empty : description.Value, this);
		}

		/// <summary>
		/// Expects SegmentId, UUID, Label, Description, Status in this order. A NULL description
		/// becomes an empty string, and the Status value is checked against the enum.
		/// </summary>
		private Segment CreateSegmentInstanceFromRecord(SqlCeResultSet recordSet) {
			var id = recordSet.GetInt32(0);
			var uuid = recordSet.GetGuid(1);
			var label = recordSet.GetString(2);
			var description = recordSet.GetSqlString(3);
			var status = recordSet.GetInt32(4);

			DbC.Assert(this, Enum.IsDefined(typeof (SqlDatabaseDef.Segments.Status_Values), status), @"Unknown value in database! Table [Segments], Field [Status], Value " + status);
			return Segment.CreateInstance(id, label, description.IsNull ? string.Empty : description.Value, uuid, (SqlDatabaseDef.Segments.Status_Values) status, this);
		}

		/// <summary>
		/// Expects DocumentId, Label, Type, DateAdded, Tag in this order. The Data column is not
		/// read here; GetDocumentData loads it separately. A NULL tag becomes an empty string.
		/// </summary>
		private Document CreateDocumentInstanceFromRecord(SqlCeResultSet recordSet) {
			var id = recordSet.GetInt32(0);
			var label = recordSet.GetString(1);
			var type = recordSet.GetInt32(2);
			var dateAdded = recordSet.GetDateTime(3);
			var tag = recordSet.GetSqlString(4);

			DbC.Assert(this, Enum.IsDefined(typeof (SqlDatabaseDef.Documents.Type_Values), type), @"Unknown value in database! Table [Documents], Field [Type], Value " + type);
			var docType = (SqlDatabaseDef.Documents.Type_Values) type;

			return Document.CreateInstance(id, label, docType, dateAdded, tag.IsNull ? string.Empty : tag.Value, this);
		}

		/// <summary>
		/// Returns an empty string for a missing key and for a NULL value. A null key is bound as
		/// DBNull, and Property=NULL matches no row, so it yields an empty string as well.
		/// </summary>
		public string GetSettings(string key) {
			var commandText = @"SELECT Value FROM ProjectSettings WHERE Property=@prop";

			using (var scmd = new SqlCeCommand(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@prop", (object) key ?? DBNull.Value);
				var result = scmd.ExecuteScalar();
				return result == null || result is DBNull ? string.Empty : result.ToString();
			}
		}

		/// <summary>
		/// Returns false with revision 0 for a null or empty serial number or an unknown device.
		/// </summary>
		public bool GetDeviceTransactionRevision(string serialNumber, out uint transactionRevision) {
			if (!string.IsNullOrEmpty(serialNumber)) {
				// Suche nach Seriennummer
				var commandText = @"SELECT TransactionRevision FROM Devices WHERE SerialNumber=@serial";

				using (var scmd = new SqlCeCommand(commandText, _connection)) {
					scmd.Parameters.AddWithValue(@"@serial", serialNumber);
					var revision = scmd.ExecuteScalar();

					if (null != revision && !(revision is DBNull)) {
						// TransactionRevision is bigint; a stored value outside the uint range
						// makes Convert.ToUInt32 throw OverflowException.
						transactionRevision = Convert.ToUInt32(revision);
						return true;
					}
				}
			}
			transactionRevision = 0;
			return false;
		}

		/// <summary>
		/// A null parent counts top-level folders. Otherwise it counts the direct children of
		/// parent only, not deeper levels.
		/// </summary>
		public int GetSubFolderCount(Folder parent = null) {
			string commandText;
			if (parent != null)
				commandText = "SELECT COUNT (*) FROM Folders WHERE ParentId='" + parent.Id + "'";
			else
				commandText = "SELECT COUNT (*) FROM Folders WHERE ParentId IS NULL";

			using (var scmd = new SqlCeCommand(commandText, _connection)) {
				var count = scmd.ExecuteScalar();
				if (count != null && !(count is DBNull))
					return Convert.ToInt32(count);
			}

			return 0;
		}

		/// <summary>
		/// Returns a new list, empty when nothing matches. A null parent lists top-level folders.
		/// </summary>
		public List<Folder> GetSubFolders(Folder parent = null) {
			var list = new List<Folder>();

			string commandText;
			if (parent != null)
				commandText = "SELECT FolderId, Label, Description, Type FROM Folders WHERE ParentId='" + parent.Id + "'";
			else
				commandText = "SELECT FolderId, Label, Description, Type FROM Folders WHERE ParentId IS NULL";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordSet != null) while (recordSet.Read()) list.Add(CreateFolderInstanceFromRecord(recordSet));
			}

			return list;
		}

		/// <summary>
		/// Returns null when no row has this id.
		/// </summary>
		public Folder GetFolder(int folderId) {
			var commandText = "SELECT FolderId, Label, Description, Type FROM Folders WHERE FolderId=" + folderId;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordSet != null && recordSet.Read()) return CreateFolderInstanceFromRecord(recordSet);
			}

			return null;
		}

		/// <summary>
		/// Uses two queries on one command: it reads ParentId, then reuses the command to load that
		/// folder's row. A top-level folder has a NULL ParentId and yields null.
		/// </summary>
		public Folder GetParentFolder(Folder folder) {
			DbC.RequireParameterNotNull(this, folder);

			var commandText = "SELECT ParentId FROM Folders WHERE FolderId='" + folder.Id + "'";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var parentId = scmd.ExecuteScalar();
				if (parentId != null && !(parentId is DBNull)) {
					var id = Convert.ToInt32(parentId);

					scmd.CommandText = "SELECT FolderId, Label, Description, Type FROM Folders WHERE FolderId='" + id + "'";
					var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
					if (recordSet != null && recordSet.Read()) return CreateFolderInstanceFromRecord(recordSet);
				}
			}

			return null;
		}

		/// <summary>
		/// Walks the ParentId chain upward, one query per level, and compares each parent with the
		/// candidate. A folder is not its own ancestor, because the comparison happens only after
		/// stepping up. Example: C under B under A: IsAncestorFolder(C, A) reads B (no match), then
		/// A (match) and returns true. IsAncestorFolder(A, C) reads NULL and returns false.
		/// </summary>
		public bool IsAncestorFolder(Folder folder, Folder possibleAncestorFolder) {
			DbC.RequireParameterNotNull(this, folder);
			DbC.RequireParameterNotNull(this, possibleAncestorFolder);

			using (var scmd = new SqlCeCommandEx(string.Empty, _connection)) {
				var currentFolderId = folder.Id;
				while (true) {
					// The loop ends only at a NULL ParentId or a match, so it relies on the
					// ParentId links forming a tree.
					scmd.CommandText = "SELECT ParentId FROM Folders WHERE FolderId='" + currentFolderId + "'";
					var parentId = scmd.ExecuteScalar();

					if (parentId == null || parentId is DBNull)
						break;

					// Check if next ancestor
					currentFolderId = Convert.ToInt32(parentId);
					if (currentFolderId == possibleAncestorFolder.Id)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A null name is compared as an empty string. A count of 0 means the label is free under
		/// that parent, the same pair idxFolder enforces. The method also returns true when the
		/// count cannot be read.
		/// </summary>
		public bool IsFolderNameUnique(string folderName, Folder parentFolder) {
			string commandText;
			if (parentFolder != null)
				commandText = "SELECT COUNT (*) FROM Folders WHERE ParentId='" + parentFolder.Id + "' AND Label=@label";
			else
				commandText = "SELECT COUNT (*) FROM Folders WHERE ParentId IS NULL AND Label=@label";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", (object) folderName ?? string.Empty);
				var count = scmd.ExecuteScalar();
				if (count != null && !(count is DBNull))
					return Convert.ToInt32(count) == 0;
			}

			return true;
		}

		/// <summary>
		/// A null parent counts segments with no folder, which is where CreateNew and CreateSegment
		/// place them.
		/// </summary>
		public int GetSegmentCount(Folder parent = null) {
			string commandText;
			if (parent != null)
				commandText = "SELECT COUNT (*) FROM Segments WHERE FolderId='" + parent.Id + "'";
			else
				commandText = "SELECT COUNT (*) FROM Segments WHERE FolderId IS NULL";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var count = scmd.ExecuteScalar();
				if (count != null && !(count is DBNull))
					return Convert.ToInt32(count);
			}

			return 0;
		}

		/// <summary>
		/// A null parent lists folder-less segments; otherwise it lists only the segments directly
		/// in parent.
		/// </summary>
		public List<Segment> GetSegments(Folder parent = null) {
			var list = new List<Segment>();

			string commandText;
			if (parent != null)
				commandText = "SELECT SegmentId, UUID, Label, Description, Status FROM Segments WHERE FolderId='" + parent.Id + "'";
			else
				commandText = "SELECT SegmentId, UUID, Label, Description, Status FROM Segments WHERE FolderId IS NULL";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordSet != null) while (recordSet.Read()) list.Add(CreateSegmentInstanceFromRecord(recordSet));
			}

			return list;
		}

		public Segment GetSegment(int segmentId) {
			var commandText = "SELECT SegmentId, UUID, Label, Description, Status FROM Segments WHERE SegmentId=" + segmentId;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordSet != null && recordSet.Read()) return CreateSegmentInstanceFromRecord(recordSet);
			}

			return null;
		}

		/// <summary>
		/// Returns null when no segment carries this UUID.
		/// </summary>
		public Segment GetSegment(Guid segmentUuid) {
			var commandText = "SELECT SegmentId, UUID, Label, Description, Status FROM Segments WHERE UUID='" + segmentUuid.ToString() + "'";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordSet != null && recordSet.Read()) return CreateSegmentInstanceFromRecord(recordSet);
			}

			return null;
		}

		/// <summary>
		/// Uses the same two-step lookup as GetParentFolder(Folder); a segment with NULL FolderId
		/// yields null.
		/// </summary>
		public Folder GetParentFolder(Segment segment) {
			DbC.RequireParameterNotNull(this, segment);

			var commandText = "SELECT FolderId FROM Segments WHERE SegmentId='" + segment.Id + "'";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var parentId = scmd.ExecuteScalar();
				if (parentId != null && !(parentId is DBNull)) {
					var id = Convert.ToInt32(parentId);

					scmd.CommandText = "SELECT FolderId, Label, Description, Type FROM Folders WHERE FolderId='" + id + "'";
					var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
					if (recordSet != null && recordSet.Read()) return CreateFolderInstanceFromRecord(recordSet);
				}
			}

			return null;
		}

		/// <summary>
		/// Checks the segment's own folder first, then hands the rest of the walk to
		/// IsAncestorFolder(Folder, Folder). A segment without a folder has no ancestors.
		/// </summary>
		public bool IsAncestorFolder(Segment segment, Folder possibleAncestorFolder) {
			DbC.RequireParameterNotNull(this, segment);
			DbC.RequireParameterNotNull(this, possibleAncestorFolder);

			var parentFolder = GetParentFolder(segment);
			if (parentFolder != null) {
				if (parentFolder.Id == possibleAncestorFolder.Id)
					return true;

				return IsAncestorFolder(parentFolder, possibleAncestorFolder);
			}

			return false;
		}

		/// <summary>
		/// A null name is compared as an empty string; true means no segment in that folder, or
		/// among folder-less ones, has the label.
		/// </summary>
		public bool IsSegmentNameUnique(string segmentName, Folder parentFolder) {
			string commandText;
			if (parentFolder != null)
				commandText = "SELECT COUNT (*) FROM Segments WHERE FolderId='" + parentFolder.Id + "' AND Label=@label";
			else
				commandText = "SELECT COUNT (*) FROM Segments WHERE FolderId IS NULL AND Label=@label";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", (object) segmentName ?? string.Empty);
				var count = scmd.ExecuteScalar();
				if (count != null && !(count is DBNull))
					return Convert.ToInt32(count) == 0;
			}

			return true;
		}

		/// <summary>
		/// Returns uint.MaxValue when the UUID is not found or the value is NULL. This differs from
		/// the 0 that CreateSegment stores for a new segment. The GUID is written lower-case into
		/// the literal.
		/// </summary>
		public uint GetSegmentBaseSnapshotRevision(Guid uuid) {
			var commandText = "SELECT BaseSnapshotRevision FROM Segments WHERE UUID='" + uuid.ToString().ToLower() + "'";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var result = scmd.ExecuteScalar();
				if (result != null && !(result is DBNull))
					return Convert.ToUInt32(scmd.ExecuteScalar());
			}

			return uint.MaxValue;
		}

		/// <summary>
		/// Gives the same result as the UUID overload, keyed by SegmentId.
		/// </summary>
		public uint GetSegmentBaseSnapshotRevision(int segmentId) {
			var commandText = "SELECT BaseSnapshotRevision FROM Segments WHERE SegmentId=" + segmentId;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var result = scmd.ExecuteScalar();
				if (result != null && !(result is DBNull))
					return Convert.ToUInt32(result);
			}

			return uint.MaxValue;
		}

		/// <summary>
		/// The out values start as empty text and uint.MaxValue, and both stay so when no row
		/// matches. A found segment always sets the revision, but the text stays empty while
		/// BaseSnapshot is NULL. A freshly created segment therefore yields (empty, 0).
		/// </summary>
		public void GetSegmentBaseSnapshot(int segmentId, out string baseSnapshot, out uint baseSnapshotRevision) {
			baseSnapshot = string.Empty;
			baseSnapshotRevision = uint.MaxValue;

			var commandText = "SELECT BaseSnapshotRevision, BaseSnapshot FROM Segments WHERE SegmentId=" + segmentId;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordset = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordset.Read()) {
					baseSnapshotRevision = Convert.ToUInt32(recordset.GetInt64(0));
					var configData = recordset.GetValue(1);
					if (configData != null && configData is byte[]) {
						// Reverses SetSegmentsBaseSnapshot: decompress, then decode UTF-8.
						var decompressedBinData = QuickCompression.Decompress(((byte[]) configData));
						baseSnapshot = Encoding.UTF8.GetString(decompressedBinData);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the document is not attached to a segment. Otherwise it loads the
		/// segment row with a second query on the same command.
		/// </summary>
		public Segment GetParentSegment(Document document) {
			DbC.RequireParameterNotNull(this, document);

			var commandText = "SELECT SegmentId FROM Documents WHERE DocumentId='" + document.Id + "'";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var parentId = scmd.ExecuteScalar();
				if (parentId != null && !(parentId is DBNull)) {
					var id = Convert.ToInt32(parentId);

					scmd.CommandText = "SELECT SegmentId, UUID, Label, Description, Status FROM Segments WHERE SegmentId='" + id + "'";
					var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
					if (recordSet != null && recordSet.Read()) return CreateSegmentInstanceFromRecord(recordSet);
				}
			}

			return null;
		}

		/// <summary>
		/// A null segment counts unattached documents, which is where CreateDocument leaves new
		/// ones. The optional type filter adds an AND clause; for segment 7 and a type whose value
		/// is 2, the query ends WHERE SegmentId='7' AND Type=2.
		/// </summary>
		public int GetDocumentCount(Segment segment = null, SqlDatabaseDef.Documents.Type_Values? documentType = null) {
			string commandText;
			if (segment != null)
				commandText = "SELECT COUNT (*) FROM Documents WHERE SegmentId='" + segment.Id + "'";
			else
				commandText = "SELECT COUNT (*) FROM Documents WHERE SegmentId IS NULL";

			if (documentType != null)
				commandText += " AND Type=" + (int) documentType.Value;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var count = scmd.ExecuteScalar();
				if (count != null && !(count is DBNull))
					return Convert.ToInt32(count);
			}

			return 0;
		}

		/// <summary>
		/// segment must not be null, since segment.Id is read to build the query; the type filter
		/// works as in GetDocumentCount.
		/// </summary>
		public List<Document> GetDocuments(Segment segment, SqlDatabaseDef.Documents.Type_Values? documentType = null) {
			var list = new List<Document>();

			var commandText = "SELECT DocumentId, Label, Type, DateAdded, Tag FROM Documents WHERE SegmentId=" + segment.Id;
			if (documentType != null)
				commandText += " AND Type=" + (int) documentType.Value;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordSet != null) while (recordSet.Read()) list.Add(CreateDocumentInstanceFromRecord(recordSet));
			}

			return list;
		}

		public Document GetDocument(int documentId) {
			var commandText = "SELECT DocumentId, Label, Type, DateAdded, Tag FROM Documents WHERE DocumentId=" + documentId;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				var recordSet = scmd.ExecuteResultSet(ResultSetOptions.None);
				if (recordSet != null && recordSet.Read()) return CreateDocumentInstanceFromRecord(recordSet);
			}

			return null;
		}

		/// <summary>
		/// Decompresses the stored payload, the reverse of SetDocumentData and CreateDocument.
		/// Returns null when the id is unknown.
		/// </summary>
		public byte[] GetDocumentData(int documentId) {
			using (var scmd = new SqlCeCommandEx("SELECT Data FROM Documents WHERE DocumentId=" + documentId, _connection)) {
				var data = scmd.ExecuteScalar();
				if (data != null && !(data is DBNull) && data is byte[]) return QuickCompression.Decompress(((byte[]) data));
			}

			return null;
		}

		/// <summary>
		/// Returns null for unknown ids and for documents created without a file name.
		/// </summary>
		public string GetDocumentFileName(int documentId) {
			using (var scmd = new SqlCeCommandEx("SELECT FileName FROM Documents WHERE DocumentId=" + documentId, _connection)) {
				var documentName = scmd.ExecuteScalar();
				if (documentName != null && !(documentName is DBNull)) return documentName.ToString();
			}

			return null;
		}

		/// <summary>
		/// A null name is compared as an empty string; a null segment checks among unattached
		/// documents.
		/// </summary>
		public bool IsDocumentNameUnique(string documentName, Segment parentSegment) {
			string commandText;
			if (parentSegment != null)
				commandText = "SELECT COUNT (*) FROM Documents WHERE SegmentId='" + parentSegment.Id + "' AND Label=@label";
			else
				commandText = "SELECT COUNT (*) FROM Documents WHERE SegmentId IS NULL AND Label=@label";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", (object) documentName ?? string.Empty);
				var count = scmd.ExecuteScalar();
				if (count != null && !(count is DBNull))
					return Convert.ToInt32(count) == 0;
			}

			return true;
		}

		/// <summary>
		/// Builds the chain of containers above an item, root first, by inserting each parent found
		/// at index 0; the item itself is left out. Example: document D in segment S in folder F2
		/// under F1 gives [F1, F2, S]. A document without a segment gives an empty list, and so
		/// does a segment without a folder.
		/// </summary>
		public IEnumerable<Fdh1DataBaseItem> GetParentItems(Fdh1DataBaseItem dataBaseItem) {
			var result = new List<Fdh1DataBaseItem>();

			if (dataBaseItem is Document) {
				dataBaseItem = GetParentSegment(dataBaseItem as Document);
				if (dataBaseItem != null)
					result.Insert(0, dataBaseItem);
				else
					return result;
			}

			// This branch is also entered after the document branch, since dataBaseItem now holds
			// the document's segment.
			if (dataBaseItem is Segment) {
				dataBaseItem = GetParentFolder(dataBaseItem as Segment);
				if (dataBaseItem == null) {
					return result;
				}
				result.Insert(0, dataBaseItem);
			}

			// From here dataBaseItem is a folder, and the loop climbs until a top-level folder's
			// parent comes back null.
			while (dataBaseItem != null) {
				dataBaseItem = GetParentFolder(dataBaseItem as Folder);
				if (dataBaseItem != null)
					result.Insert(0, dataBaseItem);
			}

			return result;
		}

		/// <summary>
		/// Inserts or updates one setting. Both key and value must be non-null and fit the
		/// 100-character columns.
		/// </summary>
		public void SetProjectSettings(string key, string value) {
			DbC.RequireParameterNotNull(this, key, value);
			DbC.Require(this, key.Length <= 100, "Argument out of range");
			DbC.Require(this, value.Length <= 100, "Argument out of range");

			// Prüfe, ob diese Property schon in der DB existiert
			var commandText = "SELECT Property FROM ProjectSettings WHERE Property=@prop";
			bool insert;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@prop", key);
				// ExecuteScalar returns null when no row matches, so a missing property leads to
				// INSERT and an existing one to UPDATE.
				insert = scmd.ExecuteScalar() == null;
			}

			if (insert) commandText = @"INSERT INTO ProjectSettings (Property, Value) VALUES (@prop,@val)";
			else commandText = @"UPDATE ProjectSettings SET Value=@val WHERE Property=@prop";

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@prop", key);
				scmd.Parameters.AddWithValue(@"@val", value);
				scmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts a row for an unknown device and updates only when the revision differs.
		/// DeviceDataChanged is raised in every case, including when nothing was written. The
		/// 32-character check guards only the insert path.
		/// </summary>
		public void SetDeviceTransactionRevision(string serialNumber, uint transactionRevision) {
			uint oldRevision;
			if (!GetDeviceTransactionRevision(serialNumber, out oldRevision)) {

				DbC.Require(this, serialNumber.Length <= 32, "Argument out of range");
				var commandText = @"INSERT INTO Devices (SerialNumber, TransactionRevision) VALUES(@serial,'" + transactionRevision + @"')";
				using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
					scmd.Parameters.AddWithValue(@"@serial", serialNumber);
					scmd.ExecuteNonQuery();
				}

			} else if (oldRevision != transactionRevision) {
				// Update
				var commandText = @"UPDATE Devices SET TransactionRevision=" + transactionRevision + @" WHERE SerialNumber=@serial";
				using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
					scmd.Parameters.AddWithValue(@"@serial", serialNumber);
					scmd.ExecuteNonQuery();
				}
			}
			OnDeviceDataChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Changing a folder label raises no event and does not refresh the item, unlike
		/// SetLabel(Segment).
		/// </summary>
		public void SetLabel(Folder item, string label) {
			DbC.RequireParameterNotNull(this, label);
			DbC.Require(this, label.Length <= 32, "Argument out of range");

			var commandText = @"UPDATE Folders SET Label=@label WHERE FolderId=" + item.Id;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", label);
				scmd.ExecuteNonQuery();
			}
		}

		public void SetLabel(Segment item, string label) {
			DbC.RequireParameterNotNull(this, label);
			DbC.Require(this, label.Length <= 32, "Argument out of range");

			var commandText = @"UPDATE Segments SET Label=@label WHERE SegmentId=" + item.Id;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", label);
				scmd.ExecuteNonQuery();
			}

			// Refresh runs before the event, and the event names the changed column so handlers
			// can tell which field moved.
			item.Refresh();
			OnSegmentDataChanged(new SqlDatabaseItemModifedEventArgs(item, "Label"));
		}

		/// <summary>
		/// Like the folder overload, it raises no event; 260 matches the Label column width.
		/// </summary>
		public void SetLabel(Document item, string label) {
			DbC.RequireParameterNotNull(this, label);
			DbC.Require(this, label.Length <= 260, "Argument out of range");

			var commandText = @"UPDATE Documents SET Label=@label WHERE DocumentId=" + item.Id;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", label);
				scmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The 222-character limit matches the Description column; no event is raised for folders.
		/// </summary>
		public void SetDescription(Folder item, string description) {
			DbC.RequireParameterNotNull(this, description);
			DbC.Require(this, description.Length <= 222, "Argument out of range");

			var commandText = @"UPDATE Folders SET Description=@description WHERE FolderId=" + item.Id;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@description", description);
				scmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Updates the row, refreshes the segment, then raises SegmentDataChanged naming
		/// Description.
		/// </summary>
		public void SetDescription(Segment item, string description) {
			DbC.RequireParameterNotNull(this, description);
			DbC.Require(this, description.Length <= 222, "Argument out of range");

			var commandText = @"UPDATE Segments SET Description=@description WHERE SegmentId=" + item.Id;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@description", description);
				scmd.ExecuteNonQuery();
			}

			item.Refresh();
			OnSegmentDataChanged(new SqlDatabaseItemModifedEventArgs(item, "Description"));
		}

		/// <summary>
		/// parent must be non-null, since its Id goes into the statement, so these overloads cannot
		/// move an item back to top level. No ancestry check happens here; IsAncestorFolder answers
		/// whether parent lies below folder.
		/// </summary>
		public void SetParentFolder(Folder folder, Folder parent) {
			var commandText = @"UPDATE Folders SET ParentId=" + parent.Id + @" WHERE FolderId=" + folder.Id;
			SqlCeCommandEx.ExecuteNonQuery(commandText, _connection);
		}

		/// <summary>
		/// Only this overload of SetParentFolder raises an event.
		/// </summary>
		public void SetParentFolder(Segment segment, Folder parent) {
			var commandText = @"UPDATE Segments SET FolderId=" + parent.Id + @" WHERE SegmentId=" + segment.Id;
			SqlCeCommandEx.ExecuteNonQuery(commandText, _connection);
			OnSegmentDataChanged(new SqlDatabaseItemModifedEventArgs(segment, "FolderId"));
		}

		/// <summary>
		/// Attaching a document to a segment means it later cascades with that segment's deletion.
		/// </summary>
		public void SetParentFolder(Document document, Segment parent) {
			var commandText = @"UPDATE Documents SET SegmentId=" + parent.Id + @" WHERE DocumentId=" + document.Id;
			SqlCeCommandEx.ExecuteNonQuery(commandText, _connection);
		}

		/// <summary>
		/// The event carries a segment freshly loaded after the update, or null if segmentId
		/// matches no row.
		/// </summary>
		public void SetSegmentStatus(int segmentId, SqlDatabaseDef.Segments.Status_Values status) {
			var commandText = @"UPDATE Segments SET Status=@stat WHERE SegmentId=" + segmentId;

			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@stat", (int) status);
				scmd.ExecuteNonQuery();
			}
			OnSegmentDataChanged(new SqlDatabaseItemModifedEventArgs(GetSegment(segmentId), "Status"));
		}

		/// <summary>
		/// Stores UTF-8 bytes compressed, the inverse of GetSegmentBaseSnapshot. It then raises one
		/// SegmentDataChanged per changed column, both carrying the same reloaded segment.
		/// </summary>
		public void SetSegmentsBaseSnapshot(int segmentId, string baseSnapshot, uint baseSnapshotRevision) {
			var binData = Encoding.UTF8.GetBytes(baseSnapshot);
			binData = QuickCompression.Compress(binData);

			var commandText = @"UPDATE Segments SET BaseSnapshot=@Config, BaseSnapshotRevision=@revision WHERE SegmentId=" + segmentId;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@Config", binData);
				scmd.Parameters.AddWithValue(@"@revision", baseSnapshotRevision);
				scmd.ExecuteNonQuery();
			}
			var segment = GetSegment(segmentId);
			OnSegmentDataChanged(new SqlDatabaseItemModifedEventArgs(segment, "BaseSnapshot"));
			OnSegmentDataChanged(new SqlDatabaseItemModifedEventArgs(segment, "BaseSnapshotRevision"));
		}

		/// <summary>
		/// The compression matches the decompression in GetDocumentData; no event is raised.
		/// </summary>
		public void SetDocumentData(int documentId, byte[] data) {
			var binData = QuickCompression.Compress(data);

			var commandText = @"UPDATE Documents SET Data=@data WHERE DocumentId=" + documentId;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@data", binData);
				scmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Deletes the folder with all its subfolders; their segments, and through them the
		/// documents, go by the cascade rules.
		/// </summary>
		public void Delete(Folder folder) {
			DeleteSubFolder(folder.Id);
		}

		public void Delete(Segment segment) {
			DeleteSegment(segment.Id);
		}

		public void Delete(Document document) {
			DeleteDocument(document.Id);
		}

		/// <summary>
		/// New folders are top-level (ParentId NULL) until SetParentFolder moves them. Returns the
		/// new FolderId.
		/// </summary>
		public int CreateFolder(string label, SqlDatabaseDef.Folders.Type_Values type) {
			DbC.RequireParameterNotNull(this, label, type);
			DbC.Require(this, label.Length <= 32, "Argument out of range");

			var commandText = @"INSERT INTO Folders (Label, Type) VALUES(@label,'" + (int) type + @"')";
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", label);
				return InsertIntoAndReturnIdentity(scmd);
			}
		}

		/// <summary>
		/// New segments start without a folder, with BaseSnapshotRevision 0 and no snapshot, and
		/// the new SegmentId is returned.
		/// </summary>
		public int CreateSegment(Guid uuid, string label, SqlDatabaseDef.Segments.Status_Values status) {
			DbC.RequireParameterNotNull(this, label);
			DbC.Require(this, label.Length <= 32, "Argument out of range");

			var commandText = @"INSERT INTO Segments (UUID, Label, Status, BaseSnapshotRevision) VALUES(@uuid,@label,@status,0)";
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@uuid", uuid);
				scmd.Parameters.AddWithValue(@"@label", label);
				scmd.Parameters.AddWithValue(@"@status", (int) status);
				return InsertIntoAndReturnIdentity(scmd);
			}
		}

		/// <summary>
		/// Reads the whole file into memory and stores it with an empty label and the file's name.
		/// FileShare.ReadWrite lets the open succeed while another process holds the file for
		/// writing.
		/// </summary>
		public int CreateDocument(FileInfo fileInfo, SqlDatabaseDef.Documents.Type_Values documentType) {
			DbC.RequireParameterNotNull(this, fileInfo);

			var data = new byte[fileInfo.Length];
			using (var fileStream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
				fileStream.Read(data, 0, data.Length);
			}
			return CreateDocument(documentType, string.Empty, fileInfo.Name, data);
		}

		/// <summary>
		/// Public entry for data without a file name, so the FileName column stays NULL.
		/// </summary>
		public int CreateDocument(SqlDatabaseDef.Documents.Type_Values documentType, string label, byte[] data, DateTime? dateAdded = null, string tag = null) {
			return CreateDocument(documentType, label, null, data, dateAdded, tag);
		}

		/// <summary>
		/// Compresses the data before the insert. DateAdded defaults to local DateTime.Now, and
		/// DocumentAdded fires with the stored document.
		/// </summary>
		private int CreateDocument(SqlDatabaseDef.Documents.Type_Values documentType, string label, string fileName, byte[] data, DateTime? dateAdded = null, string tag = null) {
			DbC.RequireParameterNotNull(this, label);
			DbC.Require(this, label.Length <= 260, "Argument out of range");
			DbC.Require(this, fileName == null || fileName.Length <= 260, "Argument out of range");
			DbC.RequireParameterNotNull(this, data);

			data = QuickCompression.Compress(data);

			string commandText;
			// An empty fileName or tag picks one of four INSERT forms that leave that column NULL.
			// For example, fileName "a.pdf" with no tag picks the second form.
			if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(tag))
				commandText = @"INSERT INTO Documents (Type, Label, FileName, DateAdded, Data, Tag) VALUES(" + (int) documentType + @",@label,@fileName,@timestamp,@data,@tag)";
			else if (!string.IsNullOrEmpty(fileName))
				commandText = @"INSERT INTO Documents (Type, Label, FileName, DateAdded, Data) VALUES(" + (int) documentType + @",@label,@fileName,@timestamp,@data)";
			else if (!string.IsNullOrEmpty(tag))
				commandText = @"INSERT INTO Documents (Type, Label, DateAdded, Data, Tag) VALUES(" + (int) documentType + @",@label,@timestamp,@data,@tag)";
			else
				commandText = @"INSERT INTO Documents (Type, Label, DateAdded, Data) VALUES(" + (int) documentType + @",@label,@timestamp,@data)";

			int documentId;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				scmd.Parameters.AddWithValue(@"@label", label);
				if (!string.IsNullOrEmpty(fileName)) scmd.Parameters.AddWithValue(@"@fileName", fileName);
				if (!string.IsNullOrEmpty(tag)) scmd.Parameters.AddWithValue(@"@tag", tag);
				scmd.Parameters.AddWithValue(@"@data", data);
				scmd.Parameters.AddWithValue(@"@timestamp", dateAdded ?? DateTime.Now);

				documentId = InsertIntoAndReturnIdentity(scmd);
			}

			// GetDocument runs even while events are suspended, because the argument is built
			// before OnDocumentAdded checks the counter.
			OnDocumentAdded(new SqlDatabaseDocumentEventArgs(GetDocument(documentId)));
			return documentId;
		}

		private int InsertIntoAndReturnIdentity(SqlCeCommandEx insertCommand) {
			insertCommand.ExecuteNonQuery();
			using (var scmd = new SqlCeCommandEx(@"SELECT @@IDENTITY", _connection)) {
				var result = scmd.ExecuteScalar();
				return result != null ? Convert.ToInt32(result) : -1;
			}
		}

		/// <summary>
		/// Deletes depth first. With F3 under F2 under F1, DeleteSubFolder(F1) finds F2 and
		/// recurses, and that call finds F3 and recurses. F3 is removed, then F2, then F1, so no
		/// row is deleted while a child still references it.
		/// </summary>
		private void DeleteSubFolder(int parentFolderId) {
			// Finde alle Unterfolder
			var commandText = @"SELECT FolderId from Folders WHERE ParentId=" + parentFolderId;
			using (var scmd = new SqlCeCommandEx(commandText, _connection)) {
				using (var dataReader = scmd.ExecuteReader()) {
					while (dataReader.Read()) DeleteSubFolder(dataReader.GetInt32(0));
				}
			}

			// Delete all Folders with referencing the folder as Parent
			commandText = @"DELETE FROM Folders WHERE ParentId=" + parentFolderId;
			SqlCeCommandEx.ExecuteNonQuery(commandText, _connection);

			// Delete Folders
			commandText = @"DELETE FROM Folders WHERE FolderId=" + parentFolderId;
			// The folder itself goes last, after every row referencing it is gone, because the
			// REFERENCES rule on ParentId has no cascade.
			SqlCeCommandEx.ExecuteNonQuery(commandText, _connection);
		}

		/// <summary>
		/// The cascade rule on Documents.SegmentId removes the segment's documents with it.
		/// </summary>
		private void DeleteSegment(int segmentId) {
			var commandText = @"DELETE FROM Segments WHERE SegmentId=" + segmentId;
			SqlCeCommandEx.ExecuteNonQuery(commandText, _connection);
		}

		private void DeleteDocument(int documentId) {
			var commandText = @"DELETE FROM Documents WHERE DocumentId=" + documentId;
			SqlCeCommandEx.ExecuteNonQuery(commandText, _connection);
		}

		/// <summary>
		/// A second call finds _connection null and does nothing.
		/// </summary>
		public void Dispose() {
			if (_connection != null) {
				_connection.Close();
				_connection.Dispose();
				_connection = null;
			}
		}

		/// <summary>
		/// Wraps SqlCeCommand so that SqlCeException becomes an Exception whose message lists each
		/// native error. The outer class builds these per query and disposes them with using.
		/// </summary>
		private class SqlCeCommandEx : IDisposable {
			private SqlCeCommand sqlCommand;

			/// <summary>
			/// Creates, runs and disposes a command in one call, for statements without parameters.
			/// </summary>
			public static int ExecuteNonQuery(string commandText, SqlCeConnection connection) {
				using (var sqlCeCmd = new SqlCeCommandEx(commandText, connection)) {
					return sqlCeCmd.ExecuteNonQuery();
				}
			}

			public SqlCeCommandEx(string commandText, SqlCeConnection connection) {
				sqlCommand = new SqlCeCommand(commandText, connection);
			}

			/// <summary>
			/// Keeps the original exception as InnerException and appends one bracketed line per
			/// entry in Errors.
			/// </summary>
			private Exception CreateSignificantException(SqlCeException ex) {
				var exDetails = new StringBuilder(ex.Message);
				for (var i = 0; i < ex.Errors.Count; i++) {
					exDetails.Append(Environment.NewLine);
					exDetails.AppendFormat(@"[ NativeError: {0}; HResult: {1}; Source: {2}; Message: {3} ]",
						ex.Errors[i].NativeError, ex.Errors[i].HResult, ex.Errors[i].Source, ex.Errors[i].Message);
				}
				return new Exception(exDetails.ToString(), ex);
			}

			public string CommandText {
				get { return sqlCommand.CommandText; }
				set { sqlCommand.CommandText = value; }
			}

			public SqlCeParameterCollection Parameters {
				get { return sqlCommand.Parameters; }
			}

			/// <summary>
			/// Each Execute method converts only SqlCeException; any other exception is rethrown
			/// unchanged with its stack trace.
			/// </summary>
			public SqlCeResultSet ExecuteResultSet(ResultSetOptions options) {
				try {
					return sqlCommand.ExecuteResultSet(options);
				} catch (SqlCeException ex) {
					throw CreateSignificantException(ex);
				} catch (Exception) {
					throw;
				}
			}

			public object ExecuteScalar() {
				try {
					return sqlCommand.ExecuteScalar();
				} catch (SqlCeException ex) {
					throw CreateSignificantException(ex);
				} catch (Exception) {
					throw;
				}
			}

			public int ExecuteNonQuery() {
				try {
					return sqlCommand.ExecuteNonQuery();
				} catch (SqlCeException ex) {
					throw CreateSignificantException(ex);
				} catch (Exception) {
					throw;
				}
			}

			public SqlCeDataReader ExecuteReader() {
				try {
					return sqlCommand.ExecuteReader();
				} catch (SqlCeException ex) {
					throw CreateSignificantException(ex);
				} catch (Exception) {
					throw;
				}
			}

			/// <summary>
			/// Nulls the inner command, so a repeated Dispose skips it.
			/// </summary>
			public void Dispose() {
				if (sqlCommand != null)
					sqlCommand.Dispose();
				sqlCommand = null;
			}
		}
	}
}
