using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A text box for a path: while typing it suggests the folders (and, with ShowFilenames, the
    /// files) of the file system that the text begins.
    /// </summary>
    public class FileTextbox : TextBox
    {
        private bool _showFilenames = true;

        public FileTextbox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.FileSystem;
        }

        /// <summary>Whether files are suggested too (else folders only).</summary>
        public bool ShowFilenames
        {
            get { return _showFilenames; }
            set
            {
                _showFilenames = value;
                AutoCompleteSource = value ? AutoCompleteSource.FileSystem : AutoCompleteSource.FileSystemDirectories;
            }
        }
    }
}
