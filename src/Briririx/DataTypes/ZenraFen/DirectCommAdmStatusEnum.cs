using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// Whether the gateway's ADM answers over the direct (Ethernet) communication: not tested yet,
    /// test running, reachable or not, and the connection's state once established.
    /// </summary>
    public enum DirectCommAdmStatusEnum
    {
        [EnumEntryLabel("NOT_TESTED")]
        NOT_TESTED = 0,
        [EnumEntryLabel("IN_PROGRESS")]
        IN_PROGRESS = 1,
        [EnumEntryLabel("REACHABLE")]
        REACHABLE = 2,
        [EnumEntryLabel("NOT_REACHABLE")]
        NOT_REACHABLE = 3,
        [EnumEntryLabel("Disconnected")]
        Disconnected = 4,
        [EnumEntryLabel("Reconnecting")]
        Reconnecting = 5
    }
}
