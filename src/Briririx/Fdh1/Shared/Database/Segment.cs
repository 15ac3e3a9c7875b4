/*
 * A database segment that holds documents, plus a description, a status and a base snapshot.
 * CreateInstance picks the concrete subclass from the UUID. Reads and writes go through the shared
 * SqlDatabase, and the fields cache the last values read. Refresh reloads label, description and
 * status by Id. Add checks count limits and label uniqueness, and only then reparents a document.
 * SetBaseSnapshot refreshes first, so the stored snapshot carries the current label and UUID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Services;
using Briririx.Services.Snapshot;
using BrinoLin.Infrastructure.DesignByContract;
    

namespace Briririx.Fdh1.Shared.Database
{
    public abstract class Segment : Fdh1DataBaseItem
    {
        /// <summary>
        /// Upper bound on label length, in characters.
        /// </summary>
        public const int MaxLabelLength = 32;
        /// <summary>
        /// SetDescription throws when a description exceeds this many characters.
        /// </summary>
        public const int MaxDescriptionLength = 222;

        public static string DefaultSegmentName = "Segment";
        /// <summary>
        /// A suffix format: with argument 2 it yields "_2", giving e.g. "Segment_2".
        /// </summary>
        public static string DefaultIndexedExtension = "_{0}";

        /// <summary>
        /// Fixed for the object's lifetime; Refresh asserts that it stays the same.
        /// </summary>
        private Guid uuid;
        
        private SqlDatabaseDef.Segments.Status_Values status;
        
        private string description;

        internal Segment(int id, string label, string description, Guid uuid, SqlDatabaseDef.Segments.Status_Values status, SqlDatabase database)
            : base(id, label, database)
        {            
            this.uuid = uuid;
            this.status = status;
            this.description = description;
        }

        /// <summary>
        /// Two well-known UUIDs map to their own subclasses; every other UUID yields a UserSegment.
        /// </summary>
        internal static Segment CreateInstance(int id, string label, string description, Guid uuid, SqlDatabaseDef.Segments.Status_Values status, SqlDatabase database)
        {
            if (uuid == Fdh1Const.UnspecificSegmentUuid)
                return new UnspecificSegment(id, label, description, uuid, status, database);
            else if (uuid == Fdh1Const.CustomizedSegmentUuid)
                return new CustomizedSegment(id, label, description, uuid, status, database);
            else
                return new UserSegment(id, label, description, uuid, status, database);
        }
        
        public override string Key
        {
            get
            {
                // Lowercased so that keys compare the same whatever the Guid string's case.
                return Uuid.ToString().ToLower();
            }
        }

        public SqlDatabaseDef.Segments.Status_Values Status
        {
            get
            {
                return status;
            }
        }

        public bool IsCommissioned
        {
            get
            {
                // Both the automatic and the manual commissioned states count as commissioned.
                return (Status == SqlDatabaseDef.Segments.Status_Values.Commissioned) || (Status == SqlDatabaseDef.Segments.Status_Values.CommissionedManual);
            }
        }

        public Guid Uuid
        {
            get { return uuid; }
        }

        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// False here, so Add skips per-type count limits unless a subclass returns true.
        /// </summary>
        public virtual bool CheckDocumentCountConstraints
        {
            get
            {
                return false;
            }
        }

        public override void Refresh()
        {
            // Re-reads the row by Id and copies label, description and status; the UUID must
            // match, or the assertion fails.
            Segment otherSegment = Database.GetSegment(Id);
            DbC.Assert(this, (otherSegment.Uuid == this.Uuid), "UUID must never change during runtime!");
            this.Label = otherSegment.Label;
            this.description = otherSegment.Description;
            this.status = otherSegment.Status;
        }

        internal override bool CanParent(Fdh1DataBaseItem child)
        {
            // Items from another database can never be moved in.
            if (child.Database != Database)
                return false;

            if (child is Document)
            {
                // Refuses a document that is already in this segment; any other document is
                // accepted.
                Segment otherSegment = Database.GetParentSegment(child as Document);
                return !this.Equals(otherSegment);
            }
            return false;
        }

        internal override bool CanParent(Type childType)
        {
            // The type-only check accepts Document and its subclasses; folders and segments are
            // rejected.
            return typeof(Document).IsAssignableFrom(childType);
        }

        internal override void Add(Fdh1DataBaseItem child)
        {
            DbC.RequireParameterNotNull(this, child);
            // Callers must check CanParent first; the contract fails otherwise.
            DbC.Require(this, CanParent(child), "Illegal add operation! Please ensure to test CanParent() before calling Add()!");

            Document document = child as Document;
            if (document != null)
            {
                // int.MaxValue means no limit. A SegmentCheckerFile has a limit of 1, so with one
                // already present, count 1 >= 1 throws.
                if (CheckDocumentCountConstraints && document.MaxDocumentsPerSegment != int.MaxValue)
                {   
                    int count = Database.GetDocumentCount(this, document.Type);
                    if (count >= document.MaxDocumentsPerSegment)
                        throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.FileTypeLimitExceeded);
                }
                
                // Uniqueness is tested against labels in this segment before the move, so a clash
                // throws and leaves the document where it was.
                if (!Database.IsDocumentNameUnique(child.Label, this))
                    throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelNotUniqueTarget);


                Database.SetParentFolder(document, this);
            }
        }

        internal virtual bool CanSetDescription()
        {
            // Fixed segments cannot have their description changed.
            return !IsFixed;
        }

        internal virtual void SetDescription(string newDescription)
        {
            DbC.Require(this, CanSetDescription(), "Cannot set description on this element!");

            // Null is stored as an empty string, so null and "" count as the same value.
            if (newDescription == null)
                newDescription = "";

            // An unchanged value returns early and skips the database write.
            if (newDescription == this.Description)
                return;

            // A 223-character description throws; 222 is accepted.
            if (newDescription.Length > MaxDescriptionLength)
                throw new Fdh1DataBaseDescriptionTooLongException(MaxDescriptionLength);

            // The cached field is set before the database write, so a failing write leaves the
            // field ahead of the stored value.
            this.description = newDescription;
            Database.SetDescription(this, newDescription);
        }

        protected override IEnumerable GetChildItems()
        {
            // The children are the segment's documents, of every type.
            return Database.GetDocuments(this);
        }

        public IEnumerable<Document> GetDocuments(SqlDatabaseDef.Documents.Type_Values? documentType = null)
        {
            // A null type returns documents of every type.
            return Database.GetDocuments(this, documentType);
        }

        public Document GetMostCurrentDocument(SqlDatabaseDef.Documents.Type_Values? documentType = null)
        {
            // Scans all matching documents and keeps the one with the latest DateAdded.
            IEnumerable<Document> documents = Database.GetDocuments(this, documentType);

            Document mostCurrentDocument = null;
            DateTime mostCurrentDocumentDateStemp = DateTime.MinValue;
            
            foreach (var document in documents)
            {
                // The strict comparison keeps the first document seen on a tie. An empty set, or
                // dates all equal to DateTime.MinValue, return null.
                if (document.DateAdded > mostCurrentDocumentDateStemp)
                {
                    mostCurrentDocumentDateStemp = document.DateAdded;
                    mostCurrentDocument = document;
                }
            }

            return mostCurrentDocument;

        }

        public bool IsDescendantOf(Folder folder)
        {
            return Database.IsAncestorFolder(this, folder);
        }
        
        public uint GetBaseSnapshotRevision()
        {
            return Database.GetSegmentBaseSnapshotRevision(Id);
        }

        public void GetBaseSnapshot(out string baseSnapshot, out uint baseSnapshotRevision)
        {
            Database.GetSegmentBaseSnapshot(Id, out baseSnapshot, out baseSnapshotRevision);
            // Asserts that a base snapshot exists; null or empty fails.
            DbC.Assert(this, !string.IsNullOrEmpty(baseSnapshot), "BaseSnapshot must not be empty!");
        }

        internal string SetBaseSnapshot(string baseSnapshot, uint baseSnapshotRevision)
        {
            // Refreshes first, so the Label written into the snapshot is the one stored now.
            Refresh();
            SnapshotDataStore ds = Fdh1SnapshotHelper.DeserializeSnapshotStore(baseSnapshot);
            // Overwrites the snapshot's segment tag and Id with this segment's label and UUID
            // before storing it.
            ds.Segment.TAG = Label;
            ds.Segment.Id = Uuid;
            baseSnapshot = Fdh1SnapshotHelper.SerializeSnapshotStore(ds);
            Database.SetSegmentsBaseSnapshot(Id, baseSnapshot, baseSnapshotRevision);
            // Returns the rewritten string, which can differ from the input.
            return baseSnapshot;
        }

        internal virtual void SetCommissionedStatus(SqlDatabaseDef.Segments.Status_Values status)
        {
            // The database is written first, so the cached status changes only if the write does
            // not throw.
            Database.SetSegmentStatus(Id, status);
            this.status = status;
        }
    }
}
