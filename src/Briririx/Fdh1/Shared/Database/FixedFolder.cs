namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// A folder that adds nothing to the base class; it only gives the type a name of its own.
    /// </summary>
    public class FixedFolder : Folder
    {
        /// <summary>Label and description a new project gives its plant folder (localized by the host form).</summary>
        public static string DefaultLabel = "Plant";

        public static string DefaultDescription = "This is the root folder for all custom segments.";

        internal FixedFolder(int id, string label, string description, SqlDatabase database) : base(id, label, description, database)
        {
        }
    }
}
