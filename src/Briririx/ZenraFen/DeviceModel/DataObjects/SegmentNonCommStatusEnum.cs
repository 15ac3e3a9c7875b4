/*
 * Names single bits of a 32-bit unsigned status word, so several conditions can be held in one
 * value and tested with bitwise operators. The bits come in related groups, mostly an OOS and a
 * GOOD member for one quantity and direction. Each member has a label attribute whose key is the
 * enum name, a dot and the member name, and whose text argument repeats the member name. Nothing
 * in the type stops an OOS bit and its GOOD partner from being set together.
 */
using PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.DataObjects
{
    /// <summary>
    /// With Flags, ToString lists every named bit that is set, so 0x009 prints as "PS_A_OOS,
    /// U_HI_GOOD". A value holding a bit with no member, such as 0x080 or 0x100000, prints as a
    /// plain number instead.
    /// </summary>
    [System.Flags]
    public enum SegmentNonCommStatusEnum : uint
    {
        /// <summary>
        /// PS_A_OOS and PS_B_OOS take the two lowest bits, and neither has a GOOD member.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.PS_A_OOS", 
        "728068f2-26b8-4aea-853c-cc7c38fae338",
        "PS_A_OOS",
        "Enum Value")]
				PS_A_OOS = 0x001,
		
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.PS_B_OOS", 
        "001a321f-c050-4fa7-86e4-54670a7c48c6",
        "PS_B_OOS",
        "Enum Value")]
				PS_B_OOS = 0x002,

        /// <summary>
        /// The U group spans 0x004 to 0x020 in the order HI_OOS, HI_GOOD, LO_GOOD, LO_OOS, so
        /// testing all four needs the mask 0x03C.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.U_HI_OOS", 
        "51836970-eae4-4bbd-9f5f-ddbdb29ad2a4",
        "U_HI_OOS",
        "Enum Value")]
				U_HI_OOS = 0x004,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.U_HI_GOOD", 
        "10c9c435-03c7-4c2a-ac8e-98f44f8f8f7b",
        "U_HI_GOOD",
        "Enum Value")]
        U_HI_GOOD   = 0x008,
        
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.U_LO_GOOD", 
        "55e2c796-6e42-464b-acd4-fd07d35f1d23",
        "U_LO_GOOD",
        "Enum Value")]
				U_LO_GOOD   = 0x010,
        
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.U_LO_OOS", 
        "05ca9a7c-4cb3-4d02-9768-1c86e68e29ce",
        "U_LO_OOS",
        "Enum Value")]
				U_LO_OOS    = 0x020,
		
				/// <summary>
				/// I_HI_GOOD has no OOS partner, and the bit 0x080 after it is unassigned, so the
				/// next group starts on a fresh hex digit at 0x100.
				/// </summary>
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.I_HI_GOOD", 
        "a161a4fb-a006-4ebb-993b-e4e854a8480d",
        "I_HI_GOOD",
        "Enum Value")]
        I_HI_GOOD   = 0x040,
				
        /// <summary>
        /// UNBALANCE repeats the U order within one hex digit: HI_OOS 0x100, HI_GOOD 0x200, LO_GOOD
        /// 0x400, LO_OOS 0x800. The expression value &amp; 0xF00 isolates the group.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.UNBALANCE_HI_OOS", 
        "64ab9fe7-ff47-4820-9841-dc26f76e38b8",
        "UNBALANCE_HI_OOS",
        "Enum Value")]
				UNBALANCE_HI_OOS   = 0x100,
        
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.UNBALANCE_HI_GOOD", 
        "69a75c0f-0ca4-41a8-af33-c99883d904b4",
        "UNBALANCE_HI_GOOD",
        "Enum Value")]
				UNBALANCE_HI_GOOD   = 0x200,
				
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.UNBALANCE_LO_GOOD", 
        "382a9229-8c07-4705-9be0-edb30f570aba",
        "UNBALANCE_LO_GOOD",
        "Enum Value")]
				UNBALANCE_LO_GOOD  = 0x400,
				
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.UNBALANCE_LO_OOS", 
        "44448bd7-b8ae-4957-89e8-08aede097b55",
        "UNBALANCE_LO_OOS",
        "Enum Value")]
				UNBALANCE_LO_OOS   = 0x800,

        /// <summary>
        /// SIGNAL_LEVEL uses the same order one digit higher, from 0x1000 to 0x8000, and value
        /// &amp; 0xF000 isolates it. For example, 0x9000 sets both SIGNAL_LEVEL_HI_OOS and
        /// SIGNAL_LEVEL_LO_OOS.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.SIGNAL_LEVEL_HI_OOS", 
        "ea3f5dd6-f054-4a8c-ad3a-9aa7afc2a9a9",
        "SIGNAL_LEVEL_HI_OOS",
        "Enum Value")]
				SIGNAL_LEVEL_HI_OOS   = 0x1000,
        
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.SIGNAL_LEVEL_HI_GOOD", 
        "48b0e177-9bee-495a-99f5-3b2ee04ce8cb",
        "SIGNAL_LEVEL_HI_GOOD",
        "Enum Value")]
				SIGNAL_LEVEL_HI_GOOD  = 0x2000,
				
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.SIGNAL_LEVEL_LO_GOOD", 
        "ee686d0e-23ac-4e8f-a79f-6e859d33a99d",
        "SIGNAL_LEVEL_LO_GOOD",
        "Enum Value")]
				SIGNAL_LEVEL_LO_GOOD  = 0x4000,
				
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.SIGNAL_LEVEL_LO_OOS", 
        "06336b8b-964e-464a-9aac-79e962af696a",
        "SIGNAL_LEVEL_LO_OOS",
        "Enum Value")]
				SIGNAL_LEVEL_LO_OOS   = 0x8000,
        
				/// <summary>
				/// NOISE and JITTER define only HI bits, OOS first and then GOOD: NOISE at 0x10000
				/// and 0x20000, JITTER at 0x40000 and 0x80000.
				/// </summary>
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.NOISE_HI_OOS", 
        "8e6514ae-656d-47d7-a521-11346d44144d",
        "NOISE_HI_OOS",
        "Enum Value")]
				NOISE_HI_OOS   = 0x10000,
        
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.NOISE_HI_GOOD", 
        "eb37516d-b6bb-41e4-97f5-c1dfb9e9582b",
        "NOISE_HI_GOOD",
        "Enum Value")]
				NOISE_HI_GOOD   = 0x20000,
				
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.JITTER_HI_OOS", 
        "2e4b4a81-90a2-4997-b2f5-a636b7f84e34",
        "JITTER_HI_OOS",
        "Enum Value")]
				JITTER_HI_OOS  = 0x40000,
        
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.JITTER_HI_GOOD", 
        "d4743987-1941-44a1-a438-8ee0286356e9",
        "JITTER_HI_GOOD",
        "Enum Value")]
        JITTER_HI_GOOD  = 0x80000,
				
				/// <summary>
				/// TRUNK_ALARM_GOOD is bit 22; bits 20 and 21, which lie between it and
				/// JITTER_HI_GOOD, have no member.
				/// </summary>
				[EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
        "SegmentNonCommStatusEnum.TRUNK_ALARM_GOOD", 
        "464a03e2-4841-491d-9be7-a53506549c4c",
        "TRUNK_ALARM_GOOD",
        "Enum Value")]
				TRUNK_ALARM_GOOD = 0x400000,
    } 
}
