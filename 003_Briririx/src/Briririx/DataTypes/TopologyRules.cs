namespace Briririx.DataTypes
{
    /// <summary>
    /// Rules of the segment topology settings that decide which diagnostics apply to a segment.
    /// </summary>
    public static class TopologyRules
    {
        /// <summary>
        /// Coupler alarms apply when the topology settings are ignored, or when the segment's field
        /// barrier type (FiBaTypeEnumList.FiBaTypeEnum) supports the coupler diagnostics.
        /// </summary>
        public static bool CouplerAlarmsSupported(bool ignoreTopologySettings, int fieldBarrierType)
        {
            return ignoreTopologySettings || FiBaTypeEnumList.SupportsDiagnostics(fieldBarrierType);
        }
    }
}
