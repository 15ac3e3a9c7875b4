using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The sources of a field device tag import: the one default entry; the sources found (host
    /// interfaces) are appended after it at run time.
    /// </summary>
    public class NodeTagImportSourceEnumList
    {
        public enum NodeTagImportSourceEnum
        {
            [EnumEntryLabel]
            NotAvailable
        }
    }
}
