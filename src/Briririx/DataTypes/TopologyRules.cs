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

        /// <summary>
        /// Whether an ADM's board can detect a trunk (surge protector) alarm: every board but a
        /// Dart and a standalone (SAA2006) one (as DataObjectNotApplicableOnDartAndStandaloneBoard).
        /// </summary>
        public static bool BoardTypeSupportsTrunkAlarm(BoardTypeEnumList.BoardTypeEnum boardType)
        {
            return boardType != BoardTypeEnumList.BoardTypeEnum.SAA2006 && boardType != BoardTypeEnumList.BoardTypeEnum.Dart;
        }

        /// <summary>
        /// The same for a combined board type (board type in the high byte, redundancy in the low byte).
        /// </summary>
        public static bool BoardTypeSupportsTrunkAlarm(BoardCombinedTypeEnumList.BoardTypeEnum combinedBoardType)
        {
            return BoardTypeSupportsTrunkAlarm((BoardTypeEnumList.BoardTypeEnum)(((int)combinedBoardType >> 8) & 0xFF));
        }

        /// <summary>
        /// Trunk alarms apply on a board that detects them when the topology settings are ignored or a
        /// surge protector is attached (TopologyOptionsEnum.SurgeProtectorAttached in the topology options).
        /// </summary>
        public static bool TrunkAlarmSupported(bool ignoreTopologySettings, uint topologyOptions, BoardCombinedTypeEnumList.BoardTypeEnum combinedBoardType)
        {
            return BoardTypeSupportsTrunkAlarm(combinedBoardType)
                && (ignoreTopologySettings || (topologyOptions & (uint)TopologyOptionsEnum.SurgeProtectorAttached) != 0);
        }
    }
}
