/*
 * Keeps static lookup tables from enumeration entry keys to display text, with one dictionary per
 * nested class. A key is the enumeration name and the entry joined by a dot, and a second key with
 * a ".Help" suffix gives the help text. In the entries shown here, both texts are equal. Texts
 * ending in {0} are composite format strings that take the entry's number.
 */
using System.Collections.Generic;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// The generated string tables of the device model's enumerations (EnumEntryLabel/EnumEntryHelp
    /// name a table by its class and a text by its id): each text is the entry's name (with its number
    /// where the entry names one).
    /// </summary>
    public static class StringHelp
    {
        /// <summary>
        /// Each text here is a fixed literal set when the class is first used, and nothing in this
        /// class fills in the {0} placeholder.
        /// </summary>
        public static class TBIO
        {
            /// <summary>
            /// Default Dictionary comparison is ordinal and case-sensitive, so a key must match
            /// exactly, as "OutputSourceSettingsEnum.FdMr" does. Formatting "BINARY_INPUT {0}" with
            /// 3 gives "BINARY_INPUT 3". OnOffSettingsOptionsBitEnum.Invert is the only key in this
            /// table without a .Help partner, so the indexer throws KeyNotFoundException for its
            /// help key.
            /// </summary>
            public static readonly IDictionary<string, string> Strings = new Dictionary<string, string>
            {
                { "OnOffSettingsInputEnum.FREQ_INPUT", "FREQ_INPUT {0}" },
                { "OnOffSettingsInputEnum.FREQ_INPUT.Help", "FREQ_INPUT {0}" },
                { "OnOffSettingsInputEnum.HUMIDITY_INPUT", "HUMIDITY_INPUT" },
                { "OnOffSettingsInputEnum.HUMIDITY_INPUT.Help", "HUMIDITY_INPUT" },
                { "OnOffSettingsInputEnum.TEMP_INPUT", "TEMP_INPUT {0}" },
                { "OnOffSettingsInputEnum.TEMP_INPUT.Help", "TEMP_INPUT {0}" },
                { "OnOffSettingsInputEnum.TEMP_INPUT_DIFF", "TEMP_INPUT_DIFF" },
                { "OnOffSettingsInputEnum.TEMP_INPUT_DIFF.Help", "TEMP_INPUT_DIFF" },
                { "OnOffSettingsInputEnum.TEMP_INPUT_INT", "TEMP_INPUT_INT" },
                { "OnOffSettingsInputEnum.TEMP_INPUT_INT.Help", "TEMP_INPUT_INT" },
                { "OnOffSettingsOptionsBitEnum.Invert", "Invert" },
                { "OutputSourceSettingsEnum.BINARY_INPUT", "BINARY_INPUT {0}" },
                { "OutputSourceSettingsEnum.BINARY_INPUT.Help", "BINARY_INPUT {0}" },
                { "OutputSourceSettingsEnum.FFChannel", "FFChannel" },
                { "OutputSourceSettingsEnum.FFChannel.Help", "FFChannel" },
                { "OutputSourceSettingsEnum.FdCheck", "FdCheck" },
                { "OutputSourceSettingsEnum.FdCheck.Help", "FdCheck" },
                { "OutputSourceSettingsEnum.FdCheckInvert", "FdCheckInvert" },
                { "OutputSourceSettingsEnum.FdCheckInvert.Help", "FdCheckInvert" },
                { "OutputSourceSettingsEnum.FdFail", "FdFail" },
                { "OutputSourceSettingsEnum.FdFail.Help", "FdFail" },
                { "OutputSourceSettingsEnum.FdFailInvert", "FdFailInvert" },
                { "OutputSourceSettingsEnum.FdFailInvert.Help", "FdFailInvert" },
                { "OutputSourceSettingsEnum.FdMr", "FdMr" },
                { "OutputSourceSettingsEnum.FdMr.Help", "FdMr" },
                { "OutputSourceSettingsEnum.FdMrInvert", "FdMrInvert" },
                { "OutputSourceSettingsEnum.FdMrInvert.Help", "FdMrInvert" },
                { "OutputSourceSettingsEnum.FdOos", "FdOos" },
                { "OutputSourceSettingsEnum.FdOos.Help", "FdOos" },
                { "OutputSourceSettingsEnum.FdOosInvert", "FdOosInvert" },
                { "OutputSourceSettingsEnum.FdOosInvert.Help", "FdOosInvert" },
                { "OutputSourceSettingsEnum.NotConnected", "NotConnected" },
                { "OutputSourceSettingsEnum.NotConnected.Help", "NotConnected" },
                { "OutputSourceSettingsEnum.ON_OFF_CONT", "ON_OFF_CONT {0}" },
                { "OutputSourceSettingsEnum.ON_OFF_CONT.Help", "ON_OFF_CONT {0}" },
            };
        }

        /// <summary>
        /// Inside StringHelp, the simple name ZenraFen binds to this nested class rather than to
        /// the namespace segment of the same name.
        /// </summary>
        public static class ZenraFen
        {
            /// <summary>
            /// Unlike the TBIO entry of the same name, BINARY_INPUT here has no {0} placeholder, so
            /// the text is used as it stands.
            /// </summary>
            public static readonly IDictionary<string, string> Strings = new Dictionary<string, string>
            {
                { "FdBinaryMapEnum.BINARY_INPUT", "BINARY_INPUT" },
                { "FdBinaryMapEnum.BINARY_INPUT.Help", "BINARY_INPUT" },
            };
        }
    }
}
