/*
 * Two-state enable switch for a cycle test command, labelled through the Profibus Strings
 * resources.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{

    public enum ECycleTestCmd : int
    {
        /// <summary>
        /// Disabled is 0, so an unset field of this type reads as Disabled.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "CycleTestCmd.Disabled", "6cac6dd8-989f-418b-9dce-69782f842f73", "Disabled", ".")]
        Disabled = 0,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "CycleTestCmd.Enabled", "3b8c8b50-c734-414c-bce6-c6cad81b3f21", "Enabled", ".")]
        Enabled = 1,    
    }
}
