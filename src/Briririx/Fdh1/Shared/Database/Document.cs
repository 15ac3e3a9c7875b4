using System;
using System.IO;
using System.Xml;

using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Components.GUI.NativeControls.Oscilloscope;

namespace Briririx.Fdh1.Shared.Database
{
	/// <summary>
	/// FDH1 document.
	/// </summary>
	/// <remarks>
	/// As <c>Documents</c> table is a FDH-fixed table, all instance creation is internal.
	/// <br/>Use <see cref="Create"/> or <see cref="CreateFromFile"/> to create new instances.
	/// </remarks>
	public abstract class Document : Fdh1DataBaseItem
	{
		#region --Constructors--
		/// <summary>
		/// Instances come from CreateInstance so the subclass always matches the stored Type
		/// column.
		/// </summary>
		internal Document(int id, string label, SqlDatabaseDef.Documents.Type_Values type, DateTime dateAdded,
			string tag, SqlDatabase database)
			: base(id, label, database)
		{
			this.type = type;
			this.dateAdded = dateAdded;
			this.tag = tag;
		}
		#endregion

		#region --Properties--
		/// <summary>
		/// String used in <c>Key</c> as prefix of document based key
		/// (note trailing '-').
		/// </summary>
		/// <see cref="Fdh1DataBaseItem.Key"/>
		private const string KeyPrefix = "document-";

		/// <summary>
		/// Maximum label length (and not SqlTables.Devices.Label_Size because Filename).
		/// </summary>
		public const int MaxLabelLength = (int)SqlDatabaseDef.Documents.Label_Size;


		private readonly SqlDatabaseDef.Documents.Type_Values type;

		private DateTime dateAdded;

		private string tag;

		/// <summary>
		/// Returns <c>True</c> because this item can be altered.
		/// </summary>
		public override bool IsFixed
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Returns maximum number of documents per segment.
		/// Override for document type with different limite (like oscilloscope recording).
		/// </summary>
		public virtual int MaxDocumentsPerSegment
		{
			get
			{
				return int.MaxValue;
			}
		}

		/// <summary>
		/// Key used by the GuiApplication. 
		/// </summary>
		/// <see cref="GuiApplication.Contents"/>
		public override string Key
		{
			get
			{
				// Invariant culture keeps the key free of culture-specific digit grouping, so the
				// same document always gets the same key.
				return KeyPrefix + Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Type.
		/// </summary>
		public SqlDatabaseDef.Documents.Type_Values Type
		{
			get
			{
				return type;
			}
		}

		/// <summary>
		/// Date added.
		/// </summary>
		public DateTime DateAdded
		{
			get { return dateAdded; }
		}

		/// <summary>
		/// Tag.
		/// </summary>
		public string Tag
		{
			get { return tag; }
		}

		#endregion

		#region --Methodes--

		/// <summary>
		/// Creates the document instance matching the specified document type.
		/// </summary>
		/// <param name="documentId">Document Id.</param>
		/// <param name="label">Label.</param>
		/// <param name="type">Document type.</param>
		/// <param name="dateAdded">Date added.</param>
		/// <param name="tag">Tag.</param>
		/// <param name="database">Parent database.</param>
		/// <exception cref="Exception">An exception is thrown
		/// if the document type is unknown.</exception>
		internal static Document CreateInstance(int documentId, string label, SqlDatabaseDef.Documents.Type_Values type,
			DateTime dateAdded, string tag, SqlDatabase database)
		{
			switch (type)
			{
				case SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport:
					return new ComWizReport(documentId, label, dateAdded, tag, database);

				case SqlDatabaseDef.Documents.Type_Values.HistoryRecording:
					return new HistoryRecording(documentId, label, dateAdded, tag, database);

				case SqlDatabaseDef.Documents.Type_Values.SnapshotReport:
					return new SnapshotReport(documentId, label, dateAdded, tag, database);

				case SqlDatabaseDef.Documents.Type_Values.FailureMarginReport:
					return new FailureMarginReport(documentId, label, dateAdded, tag, database);

				case SqlDatabaseDef.Documents.Type_Values.Note:
					return new Note(documentId, label, dateAdded, tag, database);

				case SqlDatabaseDef.Documents.Type_Values.Oscilloscope:
					return new OscilloscopeRecording(documentId, label, dateAdded, tag, database);

                case SqlDatabaseDef.Documents.Type_Values.SegmentChecker:
                    return new SegmentCheckerFile(documentId, label, dateAdded, tag, database);

				case SqlDatabaseDef.Documents.Type_Values.External:
					return new ExternalDocument(documentId, label, dateAdded, tag, database);

				default:
					throw new Exception("Cannot create instance for unknown DocumentType "+type.ToString());
			}
		}

		/// <summary>
		/// Creates a new instance from specified file.
		/// </summary>
		/// <param name="file">File</param>
		/// <param name="segment">Segment owning the document.</param>
		/// <param name="label">Label.</param>
		/// <exception cref="DbCException">An exception is thrown
		/// (and no document added or database update) when <c>file</c> or <c>segment</c> parameter is null.</exception>
		/// <exception cref="ArgumentException">An exception is thrown (and no document added or database update)
		/// when parent segment already contain a document with the same label.</exception>
		/// <exception cref="Fdh1DataBaseFileSizeExceededException">An exception is thrown
		/// (and no document added or database update)
		/// when file is too big to be added without defragmentation.</exception>
		internal static Document CreateFromFile(FileInfo file, Segment segment, string label = null)
		{
			// Check params:
			DbC.RequireParameterNotNull(typeof(Document), file);
			DbC.RequireParameterNotNull(typeof(Document), segment);

			// Files above 10,000,000 bytes are rejected before anything is written to the
			// database.
			int MaxFileLength = 10000000;		// bytes

			// As the file has to be transfered to MemorzUnit's PC, its size is limited at "maxFileLength".
			if (file.Length > MaxFileLength)
				throw new Fdh1DataBaseFileSizeExceededException(MaxFileLength);

            SqlDatabaseDef.Documents.Type_Values type = SqlDatabaseDef.Documents.Type_Values.External;
            // Extension comparison is exact and case-sensitive, so "PFP" stays External.
            string fileExtension = file.Extension.TrimStart(new char[] { '.' });
            if (fileExtension == "pfp")
                type = SqlDatabaseDef.Documents.Type_Values.SegmentChecker;
            else if (fileExtension == OscilloscopeData.DefaultFileExtension)
            {
                // An oscilloscope extension alone is not enough: the file must load as XML and
                // parse as OscilloscopeData, otherwise it silently stays External.
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(file.FullName);
                    new OscilloscopeData(xmlDocument);
                    type = SqlDatabaseDef.Documents.Type_Values.Oscilloscope;
                }
                catch
                {
                }
            }

			// Only a generated label is made unique; a caller-supplied label is checked in Rename
			// and throws if it clashes.
			if (string.IsNullOrEmpty(label))
				label = segment.GetUniqueChildLabel(file.Name, MaxLabelLength, null);

			// Create file document.
			Document newDocument = CreateInstance(segment.Database.CreateDocument(file, type), "",
				type, DateTime.Now, "", segment.Database);

			// Rename or Add can fail after the row exists, so the row is deleted and the original
			// exception rethrown to leave no orphan document.
			try
			{
				// Setup label.
				newDocument.Rename(label);

				// Add document to segment.
				segment.Add(newDocument);
			}
			catch
			{
				// Delete datas from segment.
				segment.Database.Delete(newDocument);
				throw;
			}

			return newDocument;
		}

		/// <summary>
		/// Creates a new instance from provided segment.
		/// </summary>
		/// <param name="documentType">Document type</param>
		/// <param name="label">Label.</param>
		/// <param name="segment">Segment.</param>
		/// <param name="data">Data.</param>
		/// <param name="dateAdded">Date added; current date when null.</param>
		/// <param name="tag">Tag.</param>
		internal static Document Create(SqlDatabaseDef.Documents.Type_Values documentType, string label,
			Segment segment, byte[] data, DateTime? dateAdded = null, string tag = null)
		{
			// Uniqueness is resolved before insertion, so Rename below should not reject the label
			// for a clash within this segment.
			label = segment.GetUniqueChildLabel(label, MaxLabelLength, null);
			dateAdded = (dateAdded != null) ? dateAdded.Value : DateTime.Now;

			// Events stay suspended while the row has an empty label and no parent; finally
			// resumes them even when creation fails.
			segment.Database.SuspendEvents();
			Document newDocument = null;
			try
			{
				newDocument = CreateInstance(segment.Database.CreateDocument(documentType, "", data, dateAdded, tag), "",
					documentType, dateAdded.Value, tag, segment.Database);
				newDocument.Rename(label);
				segment.Add(newDocument);
			}
			catch
			{
				if (newDocument != null)
					segment.Database.Delete(newDocument);
				throw;
			}
			finally
			{
				segment.Database.ResumeEvents();
			}
			return newDocument;
		}

		/// <summary>
		/// Refresh
		/// </summary>
		public override void Refresh()
		{
			Document currentInstance = this.Database.GetDocument(Id);
			Label = currentInstance.Label;
			dateAdded = currentInstance.DateAdded;
		}

		internal override void Rename(string newLabel)
		{
			// Returning on an unchanged label skips the uniqueness check, which would otherwise
			// find the document itself.
			if (newLabel == Label)
				return;

			if (string.IsNullOrEmpty(newLabel))
				throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelEmpty);

			if (newLabel.Length > MaxLabelLength)
				throw new Fdh1DataBaseLabelTooLongException(MaxLabelLength);

			// Does the parent segment already contain a document with the same name?
			Segment parentSegment = this.Database.GetParentSegment(this);
			// A document not yet attached to a segment has no siblings to clash with.
			if (parentSegment != null)
			{
				if (!this.Database.IsDocumentNameUnique(newLabel, parentSegment))
					throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelNotUnique);
			}


			// In-memory label changes before the database write; a failing SetLabel leaves the two
			// out of step.
			Label = newLabel;

			this.Database.SetLabel(this, newLabel);
		}

		internal override void Delete()
		{
			this.Database.Delete(this);
		}

		/// <summary>
		/// Returns parent Segment.
		/// </summary>
		public Segment GetParent()
		{
			return this.Database.GetParentSegment(this);
		}

		/// <summary>
		/// Returns data as a byte array.
		/// </summary>
		public byte[] GetData()
		{
			return this.Database.GetDocumentData(Id);
		}

		internal void SetData(byte[] data)
		{
			this.Database.SetDocumentData(Id, data);
		}

		public delegate void PersistenceChangedDelegate(byte[] changedData);
		#endregion
	}
}
