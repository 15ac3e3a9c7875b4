/*
 * A folder node of the project database that parents subfolders and segments. It caches its label
 * and description and sends every change to the database. Moves go through Add, which requires
 * CanParent to hold and the child's label to be unique among same-kind siblings before the parent
 * is changed. Fixed folders cannot be moved or given a new description.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// A folder of the project database: it holds folders and segments. The database's Type of the
    /// folder's row gives its class (fixed folders cannot be altered, user folders can).
    /// </summary>
    public abstract class Folder : Fdh1DataBaseItem
    {
        public const int MaxLabelLength = 32;
        public const int MaxDescriptionLength = 222;

        private const string KeyPrefix = "folder-";

        /// <summary>
        /// The name a new folder gets (localized by the host).
        /// </summary>
        public static string DefaultFolderName = "Folder";

        private string description;

        internal Folder(int id, string label, string description, SqlDatabase database)
            : base(id, label, database)
        {
            this.description = description;
        }

        internal static Folder CreateInstance(SqlDatabaseDef.Folders.Type_Values type, int id, string label, string description, SqlDatabase database)
        {
            // The Fixed row type gives a FixedFolder; any other type gives a UserFolder.
            if (type == SqlDatabaseDef.Folders.Type_Values.Fixed)
                return new FixedFolder(id, label, description, database);
            return new UserFolder(id, label, description, database);
        }

        public override string Key
        {
            // Invariant culture gives the same key for the same folder, e.g. Id 12 gives
            // "folder-12".
            get { return KeyPrefix + Id.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        public string Description
        {
            get { return description; }
        }

        public override void Refresh()
        {
            // The folder is re-read from the database by Id, and its label and description replace
            // the cached ones.
            Folder otherFolder = Database.GetFolder(Id);
            this.Label = otherFolder.Label;
            this.description = otherFolder.Description;
        }

        public List<Folder> GetSubFolders()
        {
            return Database.GetSubFolders(this);
        }

        public List<Segment> GetSegments()
        {
            return Database.GetSegments(this);
        }

        /// <summary>
        /// True when the segment lies in this folder or below it.
        /// </summary>
        public bool IsAncestorOf(Segment segment)
        {
            return Database.IsAncestorFolder(segment, this);
        }

        protected override IEnumerable GetChildItems()
        {
            // Subfolders are listed first, then segments.
            List<Fdh1DataBaseItem> children = new List<Fdh1DataBaseItem>(GetSubFolders());
            children.AddRange(GetSegments());
            return children;
        }

        internal override bool CanParent(Fdh1DataBaseItem child)
        {
            // An item from another database, or the folder itself, can never be a child.
            if (child.Database != Database || child.Equals(this))
                return false;
            Folder folder = child as Folder;
            if (folder != null)
                return !folder.IsFixed && !Equals(Database.GetParentFolder(folder)) && !Database.IsAncestorFolder(this, folder);
            Segment segment = child as Segment;
            // A segment is refused only if it is already directly in this folder.
            if (segment != null)
                return !Equals(Database.GetParentFolder(segment));
            // Any other item type, such as a document, cannot be a folder child.
            return false;
        }

        internal override bool CanParent(Type childType)
        {
            // Checks the type only; the database, move and ancestry rules are in the item
            // overload.
            return typeof(Folder).IsAssignableFrom(childType) || typeof(Segment).IsAssignableFrom(childType);
        }

        /// <summary>
        /// Moves the folder or segment into this folder; its label must be unique here.
        /// </summary>
        internal override void Add(Fdh1DataBaseItem child)
        {
            DbC.RequireParameterNotNull(this, child);
            // Add depends on CanParent, so the cast of a non-folder child to Segment further down
            // holds.
            DbC.Require(this, CanParent(child), "Illegal add operation! Please ensure to test CanParent() before calling Add()!");

            Folder folder = child as Folder;
            if (folder != null)
            {
                // Folder labels are checked with the folder-name check and segment labels with the
                // segment-name check, both against this folder. Nothing moves if the check fails.
                if (!Database.IsFolderNameUnique(child.Label, this))
                    throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelNotUniqueTarget);
                Database.SetParentFolder(folder, this);
                return;
            }
            if (!Database.IsSegmentNameUnique(child.Label, this))
                throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelNotUniqueTarget);
            Database.SetParentFolder((Segment)child, this);
        }

        internal virtual bool CanSetDescription()
        {
            return !IsFixed;
        }

        internal virtual void SetDescription(string newDescription)
        {
            DbC.Require(this, CanSetDescription(), "Cannot set description on this element!");
            // Null is stored as an empty string.
            if (newDescription == null)
                newDescription = "";
            // An unchanged description returns before the length check and the database write.
            if (newDescription == this.Description)
                return;
            // A 222-character description is accepted; 223 throws and leaves the description
            // unchanged.
            if (newDescription.Length > MaxDescriptionLength)
                throw new Fdh1DataBaseDescriptionTooLongException(MaxDescriptionLength);
            // The cached value is set before the database write, so a failing write leaves the
            // object and the database different.
            this.description = newDescription;
            Database.SetDescription(this, newDescription);
        }
    }
}
