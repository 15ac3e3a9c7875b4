namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    /// The bits of a segment's non-commissioned status word (H1_SEGMENT_NONCOMM_STATUS) under the
    /// names the snapshot monitoring reads them by; each takes the bit SegmentNonCommStatusEnum gives
    /// it (an OOB bit is the OOS one, an OOR bit the GOOD one).
    /// </summary>
    [System.Flags]
    public enum NonCommissionedStatus : uint
    {
        PS_MODULE_A_MISSING = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.PS_A_OOS,
        PS_MODULE_B_MISSING = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.PS_B_OOS,
        NC_POWER_SUPPLY_OUTPUT_HIGH_HIGH_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.U_HI_OOS,
        NC_POWER_SUPPLY_OUTPUT_HIGH_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.U_HI_GOOD,
        NC_POWER_SUPPLY_OUTPUT_LOW_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.U_LO_GOOD,
        NC_POWER_SUPPLY_OUTPUT_LOW_LOW_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.U_LO_OOS,
        /// <summary>The word has no low-current bit (only I_HI_GOOD; 0x080 is unassigned): never set.</summary>
        NC_POWER_SUPPLY_OUTPUT_CURRENT_LOW_OOR = 0,
        NC_POWER_SUPPLY_UNBALANCE_HIGH_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.UNBALANCE_HI_OOS,
        NC_POWER_SUPPLY_UNBALANCE_HIGH_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.UNBALANCE_HI_GOOD,
        NC_POWER_SUPPLY_UNBALANCE_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.UNBALANCE_LO_GOOD,
        NC_POWER_SUPPLY_UNBALANCE_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.UNBALANCE_LO_OOS,
        NC_SIGNAL_LEVEL_MAX_HIGH_HIGH_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.SIGNAL_LEVEL_HI_OOS,
        NC_SIGNAL_LEVEL_MAX_HIGH_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.SIGNAL_LEVEL_HI_GOOD,
        NC_SIGNAL_LEVEL_MIN_LOW_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.SIGNAL_LEVEL_LO_GOOD,
        NC_SIGNAL_LEVEL_MIN_LOW_LOW_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.SIGNAL_LEVEL_LO_OOS,
        NC_NOISE_LEVEL_HIGH_HIGH_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.NOISE_HI_OOS,
        NC_NOISE_LEVEL_HIGH_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.NOISE_HI_GOOD,
        NC_JITTER_LEVEL_HIGH_HIGH_OOB = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.JITTER_HI_OOS,
        NC_JITTER_LEVEL_HIGH_OOR = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.JITTER_HI_GOOD,
        TRUNK_ALARM = Briririx.ZenraFen.DeviceModel.DataObjects.SegmentNonCommStatusEnum.TRUNK_ALARM_GOOD
    }
}
