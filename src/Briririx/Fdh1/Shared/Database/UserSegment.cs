/*
 * User-defined segment created with a fresh Guid and Uncommissioned status. Create allocates the
 * row, renames the segment and checks uniqueness in the target folder before attaching it, and
 * deletes the row on any failure. Rename accepts 1 to 32 characters drawn from letters, digits,
 * parentheses, underscore, hyphen and dollar.
 */
using System;
using System.Text.RegularExpressions;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// User defined segment
    /// </summary>
    public class UserSegment : Segment
    {
        internal UserSegment(int id, string label, string description, Guid uuid, SqlDatabaseDef.Segments.Status_Values status, SqlDatabase database) : base(id, label, description, uuid, status, database)
        {
        }

        #region Methods

        internal static UserSegment Create(Folder folder, string label = null)
        {
            DbC.RequireParameterNotNull(typeof(UserSegment), folder);

            Guid uuid = Guid.NewGuid();
            if (string.IsNullOrEmpty(label))
                label = folder.GetUniqueChildLabel(DefaultSegmentName, 32, DefaultIndexedExtension);

            folder.Database.SuspendEvents();
            UserSegment segment = new UserSegment(folder.Database.CreateSegment(uuid, "", SqlDatabaseDef.Segments.Status_Values.Uncommissioned), "", "", uuid,
                SqlDatabaseDef.Segments.Status_Values.Uncommissioned, folder.Database);
            try
            {
                segment.Rename(label);
                // Checks uniqueness against the target folder explicitly, since Rename only checks
                // against a parent found through GetParentFolder.
                if (!folder.Database.IsSegmentNameUnique(label, folder))
                    throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelNotUnique);
                folder.Add(segment);
            }
            catch
            {
                folder.Database.Delete(segment);
                throw;
            }
            finally
            {
                folder.Database.ResumeEvents();
            }

            return segment;
        }

        #endregion Methods

        #region Properties

        public override bool IsFixed
        {
            get { return false; }
        }
        
        /// <summary>
        /// User segments report true here.
        /// </summary>
        public override bool CheckDocumentCountConstraints
        {
            get { return true; }
        }

        #endregion Properties

        #region Internal Methods

        internal override void Rename(string newLabel)
        {
            // Null is treated as empty, so it fails the minimum-length check unless the current
            // label is also empty.
            if (newLabel == null)
                newLabel = "";
            if (newLabel == Label)
                return; // nothing to do

            if (newLabel.Length < 1)
                throw new Fdh1DataBaseLabelTooShortException(1);
            if (newLabel.Length > 32)
                throw new Fdh1DataBaseLabelTooLongException(32);

            // The pattern can match zero characters, so the first match starts at index 0 and the
            // length test requires every character to be allowed. Example: "Seg_1" matches all 5
            // characters and passes; "Seg 1" matches only "Seg" (3 of 5) and is rejected.
            Match m = new Regex("[A-Za-z0-9()_\\-$]*").Match(newLabel);
            if (!m.Success || m.Length != newLabel.Length)
                throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelInvalidCharacters);

            Folder parent = Database.GetParentFolder(this);
            if (parent != null && !Database.IsSegmentNameUnique(newLabel, parent))
                throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelNotUnique);

            this.Label = newLabel;
            Database.SetLabel(this, newLabel);
        }

        internal override void Delete()
        {
            Database.Delete(this);
        }

        #endregion Internal Methods
    }
}
