namespace Briririx.DataTypes
{
    /// <summary>
    /// The formats a snapshot is exported in.
    /// </summary>
    public enum SnapshotExportTypeEnum
    {
        Native,
        Csv,
        XmlDmaLogging,
        SnapshotManagementFormat
    }
}
