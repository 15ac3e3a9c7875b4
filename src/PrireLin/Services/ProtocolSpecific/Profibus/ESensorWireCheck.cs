using System.Linq;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>
    /// Enumeration of wire check values from "PROFIBUS PA Profile for Sensors e.g. Analog Input (AI)" spec chapter 4.5 page 24.
    /// </summary>
    public enum ESensorWireCheck
    {
        /// <summary>
        /// Lead breakage enabled and Short circuit detection enabled.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "SensorWireCheck.LBEnabled_SCEnabled", "c0b4ed38-ad20-49cd-801a-c98a091f413e", "Lead breakage enabled / Short circuit detection enabled", ".")]
        LBEnabled_SCEnabled = 0,
        /// <summary>
        /// Lead breakage enabled and Short circuit detection disabled.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "SensorWireCheck.LBEnabled_SCDisabled", "a2b7afc7-071d-4ec3-8d9a-d06031e1384f", "Lead breakage enabled / Short circuit detection disabled", ".")]
        LBEnabled_SCDisabled = 1,
        /// <summary>
        /// Lead breakage disabled and Short circuit detection enabled.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "SensorWireCheck.LBDisabled_SCEnabled", "9f82f6b5-0816-4198-902d-16b6f41319dd", "Lead breakage disabled / Short circuit detection enabled", ".")]
        LBDisabled_SCEnabled = 2,
        /// <summary>
        /// Lead breakage disabled and Short circuit detection disabled.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "SensorWireCheck.LBDisabled_SCDisabled", "cde9bf80-12e7-484b-b143-9909e76598b5", "Lead breakage disabled / Short circuit detection disabled", ".")]
        LBDisabled_SCDisabled = 3
    }
}
