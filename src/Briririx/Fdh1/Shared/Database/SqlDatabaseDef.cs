using System;
using System.IO;
using System.Data.SqlServerCe;


using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.Infrastructure;




namespace Briririx.Fdh1.Shared.Database
{
	/// <summary>
	/// FDH1 database.
	/// </summary>
	public abstract class SqlDatabaseDef
	{
		/// <summary>
		/// Documents table.
		/// </summary>
		public abstract class Documents
		{
			/// <summary>
			/// Default SELECT query.
			/// </summary>
			public const string DefaultQuery = "SELECT DocumentId, Label, Type, DateAdded, Tag FROM Documents";

			/// <summary>
			/// Document ID column name.
			/// </summary>
			public const string DocumentId = "DocumentId";

			/// <summary>
			/// Document type column name.
			/// </summary>
			public const string Type = "Type";
			/// <summary>
			/// Types.
			/// </summary>
			public enum Type_Values
			{
				/// <summary>
				/// Oscilloscope.
				/// </summary>
				Oscilloscope = 0, 
				/// <summary>
				/// History recording.
				/// </summary>
				HistoryRecording = 1, 
				/// <summary>
				/// Note
				/// </summary>
				Note = 2, 
				/// <summary>
				/// Failure reliability margin report
				/// </summary>
				FailureMarginReport = 3,
				/// <summary>
				/// Commissioning wizard report
				/// </summary>
				CommissioningWizardReport = 4,
        /// <summary>
        /// Snapshot report
        /// </summary>
        SnapshotReport = 5,
        /// <summary>
        /// Segment checker file
        /// </summary>
        SegmentChecker = 6,
				/// <summary>
				/// Other
				/// </summary>
				External = 255
			}
			/// <summary>
			/// Document label column name.
			/// </summary>
			public const string Label = "Label";

			/// <summary>
			/// File name column name.
			/// </summary>
			public const string FileName = "FileName";
			/// <summary>
			/// Label maximum length in characters.
			/// </summary>
			public const uint Label_Size = 260;
			/// <summary>
			/// File name maximum length in characters.
			/// </summary>
			public const uint FileName_Size = 260; // MAX_PATH length - see http://msdn2.microsoft.com/en-us/library/aa365247.aspx

			/// <summary>
			/// Segment ID column name.
			/// </summary>
			public const string SegmentId = "SegmentId";
			/// <summary>
			/// Date added column name.
			/// </summary>
			public const string DateAdded = "DateAdded";
			/// <summary>
			/// Data column name.
			/// </summary>
			public const string Data = "Data";
			/// <summary>
			/// Tag column name.
			/// </summary>
			public const string Tag = "Tag";
			/// <summary>
			/// Tag maximum length in characters.
			/// </summary>
			public const uint Tag_Size = 100;
		}
		/// <summary>
		/// Segments table.
		/// </summary>
		public abstract class Segments
		{
			/// <summary>
			/// Default SELECT query.
			/// </summary>
			public const string DefaultQuery = "SELECT SegmentId, UUID, Label, Description, Status FROM Segments";

			/// <summary>
			/// Segment ID column name.
			/// </summary>
			public const string SegmentId = "SegmentId";
			/// <summary>
			/// Device UUID column name.
			/// </summary>
			public const string UUID = "UUID";
			/// <summary>
			/// Label column name.
			/// </summary>
			public const string Label = "Label";
			/// <summary>
			/// Label maximum length in characters.
			/// </summary>
			public const uint Label_Size = 32;
			/// <summary>
			/// Description column name.
			/// </summary>
			public const string Description = "Description";
			/// <summary>
			/// Description maximum length in characters.
			/// </summary>
			public const uint Description_Size = 222;
			/// <summary>
			/// BaseSnapshotRevision column name.
			/// </summary>
			public const string BaseSnapshotRevision = "BaseSnapshotRevision";
			/// <summary>
			/// Status column name.
			/// </summary>
			public const string Status = "Status";
			
			/// <summary>
			/// FolderId column name.
			/// </summary>
			public const string FolderId = "FolderId";
			
			/// <summary>
			/// BaseSnapshot column name.
			/// </summary>
			public const string BaseSnapshot = "BaseSnapshot";
			
			/// <summary>
			/// Status.
			/// </summary>
			public enum Status_Values
			{
				/// <summary>
				/// Uncommissioned.
				/// </summary>
				Uncommissioned, 
				/// <summary>
				/// Commissioned with write to EEPROM.
				/// </summary>
				Commissioned,
				/// <summary>
				/// Commissioned without write to EEPROM (legacy type).
				/// </summary>
				CommissionedManual,
			}
		}
		/// <summary>
		/// Folders table.
		/// </summary>
		public abstract class Folders
		{
			/// <summary>
			/// Default SELECT query.
			/// </summary>
			public const string DefaultQuery = "SELECT FolderId, Label, Description, Type FROM Folders";

			/// <summary>
			/// FolderId column name.
			/// </summary>
			public const string FolderId = "FolderId";

			/// <summary>
			/// Label column name.
			/// </summary>
			public const string Label = "Label";
			/// <summary>
			/// Label maximum length in characters.
			/// </summary>
			public const uint Label_Size = 32;

			/// <summary>
			/// Description column name.
			/// </summary>
			public const string Description = "Description";
			/// <summary>
			/// Description maximum length in characters.
			/// </summary>
			public const uint Description_Size = 222;
			
			/// <summary>
			/// Type.
			/// </summary>
			public const string Type = "Type";
			/// <summary>
			/// Type.
			/// </summary>
			public enum Type_Values
			{
				/// <summary>
				/// Fixed folder.
				/// </summary>
				Fixed,
				/// <summary>
				/// User defined folder.
				/// </summary>
				User
			}
			/// <summary>
			/// ParentId column name.
			/// </summary>
			public const string ParentId = "ParentId";
		}

		/// <summary>
		/// Project setting table.
		/// </summary>
		public abstract class ProjectSettings
		{
			/// <summary>
			/// Property maximum length in characters.
			/// </summary>
			public const uint Property_Size = 100;

			/// <summary>
			/// Value maximum length in characters.
			/// </summary>
			public const uint Value_Size = 100;

			/// <summary>
			/// Property column name.
			/// </summary>
			public const string Property = "Property";
			/// <summary>
			/// Value column name.
			/// </summary>
			public const string Value = "Value";
			/// <summary>
			/// Property for fieldbus type
			/// </summary>
			public const string Property_FieldbusType = "FieldbusType";
		}

		/// <summary>
		/// Devices table.
		/// </summary>
		public abstract class Devices
		{
			/// <summary>
			/// SerialNumber column name.
			/// </summary>
			public const string SerialNumber = "SerialNumber";
			/// <summary>
			/// SerialNumber maximum length in characters.
			/// </summary>
			public const uint SerialNumber_Size = 32;
			/// <summary>
			/// TransactionRevision column name.
			/// </summary>
			public const string TransactionRevision = "TransactionRevision";
		}
	}
}
