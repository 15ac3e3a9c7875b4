using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>
    /// Enuemration of value limits and flags based on "Profibus PA Profile for Sensors e.g. Analog Input (AI)" V 3.02.
    /// </summary>
    /// <remarks>
    /// It's stored in projections bit 4 and 5, moved by 4 bits to left.
    /// </remarks>
    public enum EValueLimits
    {
        //Constants from profile directly
        [EnumEntryLabel(typeof(Strings), "Status.Limit.Ok", "6fcc8a12-8a36-4724-b348-7e6bbad474fd", "Ok", ".")]
        [EnumEntryHelp(typeof(Strings), "Status.Limit.Ok.Help", "6e5c9772-8ebd-4fd4-b2e9-f72f54adb542", "The value is free to move.", "from PA profile spec.")]
        Ok = 0x00,
        /// <summary>
        /// Values are the two-bit limit field before shifting. For example, LowLimited 0x01
        /// &lt;&lt; 4 gives 0x10, and HighLimited 0x02 &lt;&lt; 4 gives 0x20.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Limit.LowLimited", "79df8d57-f8cc-478f-ad06-03689160b16d", "Low limited", ".")]
        [EnumEntryHelp(typeof(Strings), "Status.Limit.LowLimited.Help", "911142fc-7839-4fb5-ba6f-6fcf45a87807", "The value has exceeded its low limits.", "from PA profile spec.")]
        LowLimited = 0x01,
        [EnumEntryLabel(typeof(Strings), "Status.Limit.HighLimited", "75272d57-8f2e-443e-aa6d-07711a9faade", "High limited", ".")]
        [EnumEntryHelp(typeof(Strings), "Status.Limit.HighLimited.Help", "a76a6a42-da0f-41e0-b0cd-dc47f51ca097", "The value has exceeded its high limits.", "from PA profile spec.")]
        HighLimited = 0x02,
        /// <summary>
        /// Constant is 0x03, both limit bits set, which gives 0x30 once shifted. It is not a
        /// combination of LowLimited and HighLimited in meaning.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Limit.Constant", "bf8dfd86-42d4-47eb-bf8f-93edfe4c1ec3", "Constant", ".")]
        [EnumEntryHelp(typeof(Strings), "Status.Limit.Constant.Help", "ac5b2e4e-bb6a-4e1a-b931-9fec616bcf7c", "Indicates that the value of this parameter is set by operator or local means and is not following the value provided by the normal block algorithm.", "from PA profile spec.")]
        Constant = 0x03,
    }
}
