using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The states of a field device tag import during commissioning.
    /// </summary>
    public enum TagImportStateEnum
    {
        [EnumEntryLabel]
        Idle,
        [EnumEntryLabel]
        Initializing,
        [EnumEntryLabel]
        ProcessingNode,
        [EnumEntryLabel]
        ProcessTags,
        [EnumEntryLabel]
        TagIdentTimedOut,
        [EnumEntryLabel]
        TagListIncomplete,
        [EnumEntryLabel]
        NoCommunication,
        [EnumEntryLabel]
        Completed
    }
}
