namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The icon a block's overall status shows (BlockOverallStatusIconDependency): the highest
    /// of its BlockOverallStatusBitEnum bits, by the code the dependency gives it.
    /// </summary>
    public enum BlockOverallStatusEnum
    {
        None = 0,
        SingleFail = 1,
        MultiFail = 2,
        PVFD = 3,
        MinPVFD = 4,
        Other = 6,
        SensorFailureDetected = 7,
        OutOfService = 8,
        ConfigError = 9,
        Bit31 = int.MaxValue
    }
}
