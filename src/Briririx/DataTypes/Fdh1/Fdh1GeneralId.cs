namespace Briririx.DataTypes.Fdh1
{
    /// <summary>
    /// Names the FDH-1 device model communicates by (the context keys of its requests stand in
    /// Fdh1CommunicationContext).
    /// </summary>
    public static class Fdh1GeneralId
    {
        public static class ParameterNames
        {
            public static class Read
            {
                /// <summary>The device parameter a snapshot is read by (system, segment, expert messages and nodes, as the context asks).</summary>
                public const string Snapshot = "SNAPSHOT";
            }
        }
    }
}
