/*
 * Builds the Filter string of a file dialog from FilterItem entries. Generate writes one
 * "description (pattern)|pattern" pair per item and joins the pairs with '|'. When an item has no
 * description, Generate looks one up in the common strings through the resource manager, using
 * GetDefaultDescription's English text as the fallback. GetPattern maps a FileFormat to its
 * wildcard pattern, and FilterItem calls it when an item is made from a format. Formats not
 * listed, such as All and AllFiles, fall to "*.*" and "All files".
 */
using System.Text;
using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Builds the Filter text of a file dialog from its items: "Description (*.ext)|*.ext|..."; the
    /// pattern is added to each description. A format's standard description is looked up in the
    /// common strings (PrireLin.CommonStrings, "FileFormat.&lt;format&gt;", which stands in the UUID's place too).
    /// </summary>
    public static class FileDialogFilterGenerator
    {
        /// <summary>
        /// Items are written in the order given, and an empty items array yields "". Example: Text
        /// and Xml items with no resource manager give "Text files (*.txt)|*.txt|XML files
        /// (*.xml)|*.xml".
        /// </summary>
        public static string Generate(IResourceManager resourceManager, params FilterItem[] items)
        {
            StringBuilder filter = new StringBuilder();
            foreach (FilterItem item in items)
            {
                string description = item.Description;
                if (description == null)
                {
                    string defaultText = GetDefaultDescription(item.Format.Value);
                    // Without a resource manager the built-in English text stands as it is.
                    // Otherwise the localized text is looked up, with that English text as its
                    // default.
                    description = resourceManager == null
                        ? defaultText
                        : resourceManager.GetString("PrireLin.CommonStrings", "FileFormat." + item.Format.Value, "FileFormat." + item.Format.Value, defaultText,
                                                    "Description of a file format in the file type list of open and save dialogs");
                }
                // The separator goes only between entries, so the result has no leading or
                // trailing '|'.
                if (filter.Length > 0)
                {
                    filter.Append('|');
                }
                // The pattern is written twice: once in brackets, as the visible part of the
                // label, and once after the bar, as the filter the dialog applies.
                filter.Append(description).Append(" (").Append(item.Pattern).Append(")|").Append(item.Pattern);
            }
            return filter.ToString();
        }

        internal static string GetPattern(FileFormat format)
        {
            switch (format)
            {
                case FileFormat.Text: return "*.txt";
                case FileFormat.Xml: return "*.xml";
                case FileFormat.Backup: return "*.bak";
                case FileFormat.Png: return "*.png";
                // Two patterns joined by ';' count as one filter entry in a file dialog.
                case FileFormat.Jpeg: return "*.jpg;*.jpeg";
                case FileFormat.Gif: return "*.gif";
                case FileFormat.Bmp:
                case FileFormat.Bitmap: return "*.bmp";
                case FileFormat.Pdf: return "*.pdf";
                case FileFormat.Rtf: return "*.rtf";
                case FileFormat.Csv:
                case FileFormat.CsvFile:
                case FileFormat.CharSeparatedValuesFile: return "*.csv";
                case FileFormat.BinaryFirmwareUpdate: return "*.bin";
                default: return "*.*";
            }
        }

        /// <summary>
        /// The cases group exactly as in GetPattern, so each pattern gets a matching description.
        /// </summary>
        private static string GetDefaultDescription(FileFormat format)
        {
            switch (format)
            {
                case FileFormat.Text: return "Text files";
                case FileFormat.Xml: return "XML files";
                case FileFormat.Backup: return "Backup files";
                case FileFormat.Png: return "PNG images";
                case FileFormat.Jpeg: return "JPEG images";
                case FileFormat.Gif: return "GIF images";
                case FileFormat.Bmp:
                case FileFormat.Bitmap: return "Bitmap images";
                case FileFormat.Pdf: return "PDF documents";
                case FileFormat.Rtf: return "Rich text documents";
                case FileFormat.Csv:
                case FileFormat.CsvFile:
                case FileFormat.CharSeparatedValuesFile: return "Character separated values";
                case FileFormat.BinaryFirmwareUpdate: return "Firmware files";
                default: return "All files";
            }
        }
    }
}
