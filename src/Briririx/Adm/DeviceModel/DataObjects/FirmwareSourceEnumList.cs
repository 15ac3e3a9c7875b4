/*
 * Lists the two sources of firmware, the one supplied with the DTM or a file from disk, and gives
 * each a localizable label and help text.
 */
namespace Briririx.Adm.DeviceModel.DataObjects
{
    using PrireLin.Infrastructure.Helper;

    public class FirmwareSourceEnumList
    {
        /// <summary>
        /// The values are fixed at 0 and 1, so their integer forms stay the same if the entries are
        /// reordered.
        /// </summary>
        public enum FirmwareSourceEnum
        {
            [EnumEntryLabel ("Briririx.Adm.DeviceModel", "FirmwareSourceEnum.Internal.Label", "9a1483dd-d8c9-408d-985c-3226dded4421",
                "Use firmware provided with this DTM", "Enum Value")]
            [EnumEntryHelp("Briririx.Adm.DeviceModel", "FirmwareSourceEnum.Internal.Help", "51ecaf42-f614-48d8-b98e-837bbef44947",
                "Load firmware file from DTM", "Enum Value")]
            Internal = 0,

            [EnumEntryLabel("Briririx.Adm.DeviceModel", "FirmwareSourceEnum.FromFile.Label", "f646ac09-0164-4da7-ab31-933e9a5a7e4b",
                "Use firmware file from disk", "Enum Value")]
            [EnumEntryHelp("Briririx.Adm.DeviceModel", "FirmwareSourceEnum.FromFile.Help", "4e20e460-420b-4cec-a44b-3c3c45f6d04f",
                "Load an external firmware file from disk", "Enum Value")]
            FromFile = 1,
        }
    }
}
