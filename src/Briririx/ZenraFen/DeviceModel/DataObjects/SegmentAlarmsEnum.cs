/*
 * Defines the segment alarm bitmap as a uint flags enum in which each alarm owns one bit, from
 * 0x00000001 up to 0x00400000. A segment's alarm word can be cast to this type and tested bit by
 * bit. Each member carries a label attribute from the Briririx.ZenraFen.DeviceModel.Strings
 * resources whose default text is the member name itself.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.DataObjects
{
    /// <summary>
    /// Values of SegmentAlarms Bitmap
    /// </summary>
    [Flags]
    public enum SegmentAlarmsEnum : uint
    {
        /// <summary>
        /// The 23 members take bits 0 through 22 in order, so all alarms together give 0x007FFFFF
        /// and the upper nine bits of the uint have no member. A value of 0 means no alarm is set.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.PS_A_OOS", "efcfa818-4ed9-4491-8f91-1f613e01018f", "PS_A_OOS", "Enum Value")]
        PS_A_OOS = 0x00000001,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.PS_B_OOS", "18412224-c690-41fc-a544-9a4421ac4953", "PS_B_OOS", "Enum Value")]
        PS_B_OOS = 0x00000002,
        /// <summary>
        /// Each measured quantity is listed from the high side down to the low side: HI OOS, HI MR,
        /// LO MR, then LO OOS, so U_HI_OOS is 0x4 and U_LO_OOS is 0x20. A word of 0x00000014 is
        /// U_HI_OOS | U_LO_MR, that is 0x4 + 0x10.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.U_HI_OOS", "272b1c23-1ff1-4d21-939a-80c79b2ba463", "U_HI_OOS", "Enum Value")]
        U_HI_OOS = 0x00000004,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.U_HI_MR", "ac92db89-ac5c-428c-969b-a98c7b55865f", "U_HI_MR", "Enum Value")]
        U_HI_MR = 0x00000008,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.U_LO_MR", "a61c9205-e5ed-483f-b63b-95566732b12c", "U_LO_MR", "Enum Value")]
        U_LO_MR = 0x00000010,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.U_LO_OOS", "b1eed30d-92c0-4269-b969-f67c5f830f37", "U_LO_OOS", "Enum Value")]
        U_LO_OOS = 0x00000020,
        /// <summary>
        /// Current has only the two MR bits, 0x40 and 0x80, with no OOS bit on either side.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.I_HI_MR", "937f03b5-6c59-4ceb-8760-47daa15299e1", "I_HI_MR", "Enum Value")]
        I_HI_MR = 0x00000040,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.I_LO_MR", "4ddb2f34-4307-48de-985b-00c6820bb2cf", "I_LO_MR", "Enum Value")]
        I_LO_MR = 0x00000080,
        /// <summary>
        /// The unbalance and signal level groups repeat the full four-bit pattern, at 0x100 to
        /// 0x800 and 0x1000 to 0x8000.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.UNBALANCE_HI_OOS", "b6dd834e-1412-4ce6-bab8-514957434d69", "UNBALANCE_HI_OOS", "Enum Value")]
        UNBALANCE_HI_OOS = 0x00000100,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.UNBALANCE_HI_MR", "9923410b-da30-4fd7-b7ce-d44d62f5661a", "UNBALANCE_HI_MR", "Enum Value")]
        UNBALANCE_HI_MR = 0x00000200,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.UNBALANCE_LO_MR", "c8e03a04-904a-4790-af6a-5bb97cbc559a", "UNBALANCE_LO_MR", "Enum Value")]
        UNBALANCE_LO_MR = 0x00000400,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.UNBALANCE_LO_OOS", "f88f8de8-fd28-4a7c-b548-c32bc577a3e6", "UNBALANCE_LO_OOS", "Enum Value")]
        UNBALANCE_LO_OOS = 0x00000800,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.SIGNAL_LEVEL_HI_OOS", "c2534db9-bb8d-4efd-9f26-5001755550dc", "SIGNAL_LEVEL_HI_OOS", "Enum Value")]
        SIGNAL_LEVEL_HI_OOS = 0x00001000,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.SIGNAL_LEVEL_HI_MR", "288f6036-1051-4968-9e98-facbe16026be", "SIGNAL_LEVEL_HI_MR", "Enum Value")]
        SIGNAL_LEVEL_HI_MR = 0x00002000,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.SIGNAL_LEVEL_LO_MR", "75bcf83a-a891-43ff-a101-e735f393973a", "SIGNAL_LEVEL_LO_MR", "Enum Value")]
        SIGNAL_LEVEL_LO_MR = 0x00004000,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.SIGNAL_LEVEL_LO_OOS", "dba55735-d87a-40f6-959d-9546f665e81e", "SIGNAL_LEVEL_LO_OOS", "Enum Value")]
        SIGNAL_LEVEL_LO_OOS = 0x00008000,
        /// <summary>
        /// Noise and jitter have only high-side bits, each an OOS and MR pair with OOS on the lower
        /// bit.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.NOISE_HI_OOS", "55c805f0-4c9d-4ac3-83ab-d214ee5e3457", "NOISE_HI_OOS", "Enum Value")]
        NOISE_HI_OOS = 0x00010000,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.NOISE_HI_MR", "b071a9c9-03e5-40f9-98e6-e1fdcc9f8672", "NOISE_HI_MR", "Enum Value")]
        NOISE_HI_MR = 0x00020000,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.JITTER_HI_OOS", "01ece0ad-d2a1-48fd-b62d-571df21ac95c", "JITTER_HI_OOS", "Enum Value")]
        JITTER_HI_OOS = 0x00040000,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.JITTER_HI_MR", "f8e9d490-2d4c-4f46-8aaf-cc218f385f5c", "JITTER_HI_MR", "Enum Value")]
        JITTER_HI_MR = 0x00080000,
        /// <summary>
        /// Bits 0x00100000 and 0x00200000 concern configured nodes rather than a measured level,
        /// and neither name carries an OOS or MR suffix.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.INACTIVE_CONFIGURED_NODES", "e45b0e76-495c-4cd7-a2f4-cdd6d30a5d10", "INACTIVE_CONFIGURED_NODES", "Enum Value")]
        INACTIVE_CONFIGURED_NODES = 0x00100000,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.ACTIVE_CONFIGURED_NODES", "6b688151-9418-43c4-8c88-e8dd758a4c7e", "ACTIVE_CONFIGURED_NODES", "Enum Value")]
        ACTIVE_CONFIGURED_NODES = 0x00200000,
        /// <summary>
        /// TRUNK_ALARM_OOS at 0x00400000 is the highest defined bit; a new alarm has to take an
        /// unused higher bit so that no existing bit changes meaning.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentAlarmsEnum.TRUNK_ALARM_OOS", "fe5c7f7e-0ee4-42c8-af11-bf4d04922789", "TRUNK_ALARM_OOS", "Enum Value")]
        TRUNK_ALARM_OOS = 0x00400000
    }//EndOfEnum SegmentAlarms
}
