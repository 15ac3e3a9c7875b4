namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// A folder that adds nothing to the base class; it only gives the type a name of its own.
    /// </summary>
    public class FixedFolder : Folder
    {
        internal FixedFolder(int id, string label, string description, SqlDatabase database) : base(id, label, description, database)
        {
        }
    }
}
