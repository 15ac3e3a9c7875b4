/*
 * User-created folder. Create allocates a database row, names the folder and attaches it to the
 * parent, and deletes the row if either step fails. Rename requires a non-empty label of at most
 * 32 characters that is unique among the parent's folders before storing it.
 */
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Fdh1.Shared.Database
{
    public class UserFolder : Folder
    {
        internal UserFolder(int id, string label, string description, SqlDatabase database) : base(id, label, description, database)
        {
        }

        #region Methods

        internal static UserFolder Create(Folder parent, string label = null)
        {
            DbC.RequireParameterNotNull(typeof(UserFolder), parent);

            // The generated default is capped at 32 characters, matching the limit Rename
            // enforces.
            if (string.IsNullOrEmpty(label))
                label = parent.GetUniqueChildLabel(DefaultFolderName, 32, null);

            // Events stay suspended while the row exists with an empty label; once the row is
            // created, the finally block resumes them on both success and failure.
            parent.Database.SuspendEvents();
            UserFolder folder = new UserFolder(parent.Database.CreateFolder("", SqlDatabaseDef.Folders.Type_Values.User), "", "", parent.Database);
            try
            {
                folder.Rename(label);
                parent.Add(folder);
            }
            catch
            {
                // Removes the half-created row so a failed rename or add leaves no nameless folder
                // behind, then rethrows the original error.
                parent.Database.Delete(folder);
                throw;
            }
            finally
            {
                parent.Database.ResumeEvents();
            }

            return folder;
        }

        #endregion Methods

        #region Properties

        public override bool IsFixed
        {
            get { return false; }
        }
 
        #endregion Properties

        #region Internal Methods

        internal override void Rename(string newLabel)
        {
            if (newLabel == Label)
                return; // nothing to do

            if (string.IsNullOrEmpty(newLabel))
                throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelEmpty);
            if (newLabel.Length > 32)
                throw new Fdh1DataBaseLabelTooLongException(32);

            // When the folder has no parent, the uniqueness check is skipped.
            Folder parent = Database.GetParentFolder(this);
            if (parent != null && !Database.IsFolderNameUnique(newLabel, parent))
                throw new Fdh1DataBaseException(Fdh1DataBaseErrorCode.LabelNotUnique);

            // The in-memory label is updated before the database write.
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
