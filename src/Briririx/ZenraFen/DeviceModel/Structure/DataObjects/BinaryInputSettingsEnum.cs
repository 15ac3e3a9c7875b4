/*
 * Defines two flags enums over uint for binary input settings. One holds the LB and SC detection
 * bits at 0x0001 and 0x0002; the other holds four option bits from 0x0010 to 0x0080, which its
 * descriptions call bits 4-7. Their labels use TBIO. keys rather than keys built from the enum
 * name.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    /// Enumeration Binär Eingang
    /// </summary>
    [Flags]
    public enum BinaryInputSettingsEnum : uint
    {
        /// <summary>
        /// LBDetection and SCDetection have the same values as BINARY_INPUT_1_LB and
        /// BINARY_INPUT_1_SC, but because the types are separate they can only be compared after a
        /// cast.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.LBDetection",
            "f285a3dc-1626-4431-8d9a-0487107f5704",
            "LB detection enabled",
            "Enum Label for BINARY_INPUT SETTINGS")]
        LBDetection = 0x0001,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
           "TBIO.SCDetection",
           "02f1aec8-e8bc-4183-8494-082a5ecf44eb",
           "SC detection enabled",
           "Enum Label for BINARY_INPUT SETTINGS")]
        SCDetection = 0x0002
    }

    /// <summary>
    /// Enumeration Binär Eingang
    /// </summary>
    [Flags]
    public enum BinaryInputSettingsBinaryEnum : uint
    {
        /// <summary>
        /// Bits 0 to 3 have no member here, and value &amp; 0xF0 keeps only the options, so 0x35
        /// gives Invert | UseFaultState.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
			"TBIO.Invert",
			"5f330df2-8161-472d-b86b-35ce4308b374",
			"Invert",
			"Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
		Invert = 0x0010,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
			"TBIO.UseFaultState",
			"de8d6c03-1f9c-4399-90f0-ecf49b6a536e",
			"Use Fault state",
			"Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
        UseFaultState = 0x0020,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
			"TBIO.FaultStateToValue",
			"af4710d8-7fee-4171-afd8-1c752427ff0f",
			"Fault state to value",
			"Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
        FaultStateToValue = 0x0040,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
			"TBIO.FaultState",
			"800492d6-509b-4f60-a14c-fb11dda8df61",
			"Fault state",
			"Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
        FaultState = 0x0080,
    }
}
