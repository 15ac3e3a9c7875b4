using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The fieldbus a segment runs: FOUNDATION fieldbus H1 or PROFIBUS PA.
    /// </summary>
    public enum FieldbusTypeEnum
    {
        [EnumEntryLabel("Briririx.DataTypes.Strings", "FieldbusTypeEnum.FF", "6f0b2d3e-5a41-4c8e-9d27-1b8e4f5a6c01", "FOUNDATION fieldbus H1", "Fieldbus type of a segment or project.")]
        FF,
        [EnumEntryLabel("Briririx.DataTypes.Strings", "FieldbusTypeEnum.PA", "0c9e7a54-2f18-4b6d-8e3a-7d5c1f2b9e02", "PROFIBUS PA", "Fieldbus type of a segment or project.")]
        PA,

        /// <summary>No valid fieldbus type (e.g. a project that has none set).</summary>
        [EnumEntryLabel("Briririx.DataTypes.Strings", "FieldbusTypeEnum.Reserved", "3a7d5e19-8c26-4f0b-b1e4-2d9f6a8c7e03", "Reserved", "Fieldbus type of a segment or project.")]
        Reserved,

        /// <summary>PROFIBUS DP (an oscilloscope record's bus); no segment is set to it.</summary>
        [EnumEntryVisible(false)]
        [EnumEntryLabel("Briririx.DataTypes.Strings", "FieldbusTypeEnum.PROFIBUS_DP", "ddd5fe09-7129-4add-a004-a0b9eee839de", "PROFIBUS DP", "Fieldbus type of a segment or project.")]
        PROFIBUS_DP
    }
}
