namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// Whether the gateway's ADM answers over the direct (Ethernet) communication: not tested yet,
    /// test running, reachable or not, and the connection's state once established.
    /// </summary>
    public enum DirectCommAdmStatusEnum
    {
        NOT_TESTED = 0,
        IN_PROGRESS = 1,
        REACHABLE = 2,
        NOT_REACHABLE = 3,
        Disconnected = 4,
        Reconnecting = 5
    }
}
