namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The file formats of the GUIs' open and save dialogs; each has its file pattern and a
    /// standard description (see <see cref="FileDialogFilterGenerator"/>).
    /// </summary>
    public enum FileFormat
    {
        All,
        AllFiles,
        Text,
        Xml,
        Backup,
        Png,
        Jpeg,
        Gif,
        Bmp,
        Bitmap,
        Pdf,
        Rtf,
        Csv,
        CsvFile,
        CharSeparatedValuesFile,
        BinaryFirmwareUpdate
    }
}
