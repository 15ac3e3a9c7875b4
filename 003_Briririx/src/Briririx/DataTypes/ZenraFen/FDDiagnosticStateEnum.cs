namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The field diagnostic state of the gateway's resource block: the most severe NAMUR category
    /// with active conditions (FDDiagnosticStateDependency), or the physical-layer fault the block
    /// error combines with it (BlockErrorAndFDStateDependency).
    /// </summary>
    public enum FDDiagnosticStateEnum
    {
        NOT_SUPPORTED = 0,
        AVAILABLE = 1,
        ADVISORY = 2,
        MAINTENANCE = 3,
        FAILED = 4,
        SingleFail = 5,
        MultiFail = 6,
        PVFD = 7,
        MinPVFD = 8
    }
}
