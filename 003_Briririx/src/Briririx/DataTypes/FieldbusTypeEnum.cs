namespace Briririx.DataTypes
{
    /// <summary>
    /// The fieldbus a segment runs: FOUNDATION fieldbus H1 or PROFIBUS PA.
    /// </summary>
    public enum FieldbusTypeEnum
    {
        FF,
        PA,

        /// <summary>No valid fieldbus type (e.g. a project that has none set).</summary>
        Reserved
    }
}
