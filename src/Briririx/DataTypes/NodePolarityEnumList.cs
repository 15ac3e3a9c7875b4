using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the polarity of a node on the fieldbus.
    /// </summary>
    public class NodePolarityEnumList
    {
        public enum NodePolarityEnum
        {
            [EnumEntryLabel]
            NORMAL,
            [EnumEntryLabel]
            INVERSE
        }
    }
}
