namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// One entry of a file dialog's filter: a description and the file pattern(s) it shows, given
    /// directly or by a <see cref="FileFormat"/> (its pattern, with its standard description
    /// where none is given).
    /// </summary>
    public class FilterItem
    {
        public FilterItem(FileFormat format)
            : this(format, null)
        {
        }

        public FilterItem(FileFormat format, string description)
        {
            this.Format = format;
            this.Description = description;
            this.Pattern = FileDialogFilterGenerator.GetPattern(format);
        }

        public FilterItem(string description, string pattern)
        {
            this.Description = description;
            this.Pattern = pattern;
        }

        /// <summary>The format the item was made of, or null for a description and pattern.</summary>
        internal FileFormat? Format { get; private set; }

        /// <summary>The description; null for a format's standard description.</summary>
        internal string Description { get; private set; }

        internal string Pattern { get; private set; }
    }
}
